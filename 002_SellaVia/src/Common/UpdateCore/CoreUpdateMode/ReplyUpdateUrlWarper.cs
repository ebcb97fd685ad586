/*
 * Plain data holders: a reply with result, rows and msg strings; a download source with its
 * protocol, host, port, login, url, passive flag, version and codes; and a path marked as a file
 * or folder, with a DoFirst flag.
 */
namespace SellaVia.Common.UpdateCore.CoreUpdateMode
{
     public class ReplyUpdateUrlWarper
    {
         public string result { get; set; }
         public string rows { get; set; }
         public string msg { get; set;}
    }


    public class ReplyUpdateUrlMode
    {

        public string description { get; set; }
        public string protocol { get; set; }
        public string port { get; set; }
        public string user { get; set; }

        public string passwd { get; set; }

        public string url { get; set; }

        public bool passive { get; set; }

        public string version_name { get; set; }

        public string version { get; set; }

        public string host { get; set; }

        public string soft_code { get; set; }

        public string speed_code { get; set; }
    }

    public class FileFolderItemMode
    {
        public bool IsFile { get; set; }
        public bool DoFirst { get; set; }
        public string Path { get; set; }
    }
}
