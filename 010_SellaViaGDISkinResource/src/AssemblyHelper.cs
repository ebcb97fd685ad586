/*
 * Loads images embedded in the executing assembly as manifest resources. The four loaders each
 * build a backslash-separated path, swap backslashes for dots to match manifest resource naming,
 * open that stream and decode it with Image.FromStream. Skin images come from the folder named by
 * the shared static SkinDir, which the one-argument GetImage reads on every call.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;


namespace SellaVia.GDISkin.Resource
{
    public class AssemblyHelper
    {
        /// <summary>
        /// Static and writable, so changing it redirects every later one-argument GetImage call in
        /// the process.
        /// </summary>
        public static String SkinDir = "Default";
        public static Image GetImage(String name)
        {
            return GetImage(name, SkinDir);
        }
        public static Image GetMessageBoxImage(MessageBoxIcon mbi)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string str = "TipInfo";
            // Error and Stop share Hand's value, and Warning shares Exclamation's, so they match
            // too; every other icon falls back to TipInfo.
            if (mbi ==MessageBoxIcon.Hand)
            {
                str = "TipError";
            }
            else if (mbi == MessageBoxIcon.Exclamation)
            {
                str = "TipWarn";
            }
            string name = @"SellaVia.GDISkin.Resource\Control\MessageBox\" + str + ".png";
            // For example, ...\MessageBox\TipWarn.png becomes
            // SellaVia.GDISkin.Resource.Control.MessageBox.TipWarn.png.
            name = name.Replace(@"\", ".");
            Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(name);
            // An unknown resource name gives a null stream, so decoding fails with an exception.
            return Image.FromStream(manifestResourceStream);
        }
        public static Image GetGrideViewBtnImage(String name)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string name1 = @"SellaVia.GDISkin.Resource\Control\GrideViewBtn\" + name + ".png";
            name1 = name1.Replace(@"\", ".");
            Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(name1);
            return Image.FromStream(manifestResourceStream);
        }
        public static Image GetCtlImage(String name)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string name1 = @"SellaVia.GDISkin.Resource\Control\ChatListBox\" + name + ".png";
            name1 = name1.Replace(@"\", ".");
            Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(name1);
            return Image.FromStream(manifestResourceStream);
        }
        public static Image GetImage(String name,String folder)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            // Unlike the other loaders, no .png is appended, so name must carry its extension:
            // folder Default and name bg.png give SellaVia.GDISkin.Resource.Skins.Default.bg.png.
            string name1 = @"SellaVia.GDISkin.Resource.Skins\" + folder + @"\" + name;
            name1 = name1.Replace(@"\", ".");
            Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(name1);
            return Image.FromStream(manifestResourceStream);
        }
    }
}
