/*
 * Describes the files listed in an update manifest and how they are read from JSON. LocalFile
 * holds the serialized fields; DownFile adds download-only fields marked JsonIgnore and builds
 * local paths from them. The converter set on UpdateFileList makes Json.NET create a DownFile for
 * each list item, even though the list is typed as LocalFile.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace SellaVia.Common.UpdateCore.Core
{
    public class BaseDownMode
    {
        /// <summary>
        /// Items read from JSON are DownFile objects, so the download handlers can cast them.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(DownFileCreationConverter))]
        public List<LocalFile> UpdateFileList { get; set; } = new List<LocalFile>();
    }

    public class LocalFile
    {
        /// <summary>
        /// Path below the install root, starting with the app folder, e.g. App\sub\a.dll.
        /// </summary>
        public string RelativePath { get; set; }
        public string FileMd5 { get; set; }
        public string File7zMd5 { get; set; }
        public long File7zSize { get; set; }
    }

    public class DownFile : LocalFile
    {
        [JsonIgnore]
        public string LocalDirectory { get; set; }
        [JsonIgnore]
        public string LocalFilename { get; set; }
        [JsonIgnore]
        public string FtpDownFolder { get; set; }
        [JsonIgnore]
        public string RemoteFilename { get; set; }

        public string LocalTempFilename()
        {
            // Example: with LocalFilename a.dll, the temp name is a.dll followed by the 7z
            // extension and then the download temp extension, both read from UpdateParamConfig.
            return LocalFilename + UpdateParamConfig.Compressor7ZExtesion + UpdateParamConfig.DownTempExtesion;
        }

        public string GetlocalFilePath()
        {
            return LocalDirectory + "\\" + LocalFilename;
        }

        public string GetlocalDownTempFilePath()
        {
            return LocalDirectory + "\\" + LocalTempFilename();
        }
    }

    public class DownFileCreationConverter : CustomCreationConverter<LocalFile>
    {
        public override LocalFile Create(Type objectType)
        {
            return new DownFile();
        }
    }
}
