/*
 * Plain record of one backup's time, folders and file names; Files starts null because nothing
 * initializes the list.
 */
using System.Collections.Generic;

namespace SellaVia.Cszs.Mode.MyShortcut
{
    public class BuckUpFileMode
    {
        public string BuckTime { get; set; }

        public string FileBuckFolder { get; set; }

        public List<string> Files { get; set; }
        public string FolderPath { get; set; }

        public string FileNames { get; set; }
    }
}
