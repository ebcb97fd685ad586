/*
 * Holds delivery and print settings that are saved as UTF-8 JSON. LoadFile falls back to a fresh
 * default instance, with DeliveryPrintType "0", when reading or parsing fails or when Vesion is
 * empty.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    public class UserKpDeliverySeting
    {
        public UserKpDeliverySeting()
        {
            DeliveryPrintType = "0";
        }
        public string Vesion { get; set; }
        public bool IsPush026Fp { get; set; }
        public string DeliveryPrintType { get; set; }


        public void SaveFile(string filePath)
        {
            string json = JsonConvert.SerializeObject(this);
            Common.Util.Helpers.FileHelper.WriteAllText(filePath, json, Encoding.UTF8, true);
        }
        public static UserKpDeliverySeting LoadFile(string filePath)
        {
            UserKpDeliverySeting kp = null;
            try
            {
                string json = Common.Util.Helpers.FileHelper.ReadAllText(filePath, Encoding.UTF8);
                kp = JsonConvert.DeserializeObject<UserKpDeliverySeting>(json);
                // An empty file deserializes to null and throws here; the catch swallows it, and
                // the null check below supplies defaults.
                if (string.IsNullOrEmpty(kp.Vesion)) {
                    kp = new UserKpDeliverySeting();
                    
                }
            }
            catch (Exception)
            {

            }
            if (kp == null)
            {
                kp = new UserKpDeliverySeting();
            }
            return kp;
        }
    }
}
