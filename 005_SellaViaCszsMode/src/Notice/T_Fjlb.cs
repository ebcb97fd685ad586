/*
 * Record for one attachment: its own Id, an XxId string, file hash, path and name, and the sftb,
 * tbsj and VersionCode values.
 */
using System;

namespace SellaVia.Cszs.Mode.Notice
{
    public class T_Fjlb
    {
        public T_Fjlb()
        {
            // Each new instance gets a fresh GUID string as Id, so separate instances differ
            // unless a caller overwrites Id.
            Id = Guid.NewGuid().ToString();
        }
        public string Id
        {
            get;
            set;
        }
        public string XxId
        {
            get;
            set;
        }
        public string fileHash
        {
            get;
            set;
        }
        public string filePath
        {
            get;
            set;
        }
        public string fileName
        {
            get;
            set;
        }
        public bool sftb
        {
            get;
            set;
        }
        public System.DateTime tbsj
        {
            get;
            set;
        }
        public System.DateTime VersionCode
        {
            get;
            set;
        }
    }
}
