using System;

namespace SellaVia.Cszs.Mode.MyShortcut
{
    /// <summary>
    /// Request data that pairs the shortcut MyShortcut with a Skpbh value and a FileIco value.
    /// </summary>
    public class RequesDownWebIcoMode
    {

        public String Skpbh
        {
            get;set;
        }

        public MyShortcutMode MyShortcut
        {
            get;set;
        }

        public string FileIco
        {
            get;set;
        }



    }
}
