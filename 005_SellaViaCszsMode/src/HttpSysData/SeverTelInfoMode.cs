/*
 * Request and reply models for the SeverTelInfo exchange. SeverTelInfoReplyWarper decodes its rows
 * string into a single SeverTelInfoReplyMode. It can also write itself to a JSON file and be
 * rebuilt from one with LoadFile.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class SeverTelInfoRequestMode
    {

        public string swjgdm { get; set; }

        public string nsrsbh { get; set; }

        public string skpbh { get; set; }
    }


    public class SeverTelInfoReplyWarper : ReplyWarper
    {
        public SeverTelInfoReplyWarper()
        {
            data = new SeverTelInfoReplyMode();
        }

        [JsonIgnore]
        public SeverTelInfoReplyMode data { set; get; }

        public void DecodeData()
        {
            try
            {
                string json_data = EncryptHelper.HyDecrypt(this.rows);
                data = JsonConvert.DeserializeObject<SeverTelInfoReplyMode>(json_data);
            }
            catch (Exception ex)
            {
                // A decode failure sets data to null, replacing the empty object set by the
                // constructor.
                data = null;
            }
        }

        /// <summary>
        /// Only the base ReplyWarper fields reach the file, because data is marked JsonIgnore.
        /// After LoadFile, data is the constructor's empty object until DecodeData is called again
        /// on the stored rows.
        /// </summary>
        public void SaveFile(string filePath)
        {
            string json_data = JsonConvert.SerializeObject(this);
            FileHelper.WriteAllText(filePath, json_data, System.Text.Encoding.UTF8, true);
        }

        /// <summary>
        /// Returns null when the file cannot be read or parsed, since the exception is swallowed.
        /// </summary>
        public static SeverTelInfoReplyWarper LoadFile(string filePath)
        {
            SeverTelInfoReplyWarper data = null;
            try
            {
                string json_data = FileHelper.ReadAllText(filePath, System.Text.Encoding.UTF8);
                data = JsonConvert.DeserializeObject<SeverTelInfoReplyWarper>(json_data);
            }
            catch (Exception ex)
            {
            }
            return data;
        }

    }


    public class SeverTelInfoReplyMode
    {

        public string qq { get; set; }

        /// <summary>
        /// QQ类型
        ///  null：没有QQ账号
        ///  1：腾讯企业QQ
        ///  2：腾讯个人QQ
        ///   0：无法判断QQ类型
        /// </summary>
        public string qqlx { get; set; }

        public string fwdh { get; set; }

        public string gzsjsm { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string qymc
        {
            set; get;
        }



    }
}
