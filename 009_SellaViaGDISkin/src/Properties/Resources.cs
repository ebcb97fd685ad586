/*
 * Exposes the skin's embedded PNG images as Bitmaps, decoding a new copy from the assembly on
 * every property read.
 */
using System.Drawing;

namespace SellaVia.GDISkin.Properties
{
    /// <summary>
    /// Images of the skin assembly, embedded from Properties/*.png.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Load(string name)
        {
            // Builds the resource name from the namespace prefix, the name and ".png", so Bell
            // resolves to SellaVia.GDISkin.Properties.Bell.png.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("SellaVia.GDISkin.Properties." + name + ".png"));
        }

        internal static Bitmap Bell { get { return Load("Bell"); } }

        internal static Bitmap cszslog { get { return Load("cszslog"); } }
    }
}
