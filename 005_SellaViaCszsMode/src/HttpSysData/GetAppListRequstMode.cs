/*
 * Request model holding nsrsbh, skpbh and swjgdm strings for the application list request, with no
 * logic.
 */
namespace SellaVia.Cszs.Mode.HttpSysData
{
    /// <summary>
    /// 获取应用列表请求
    /// </summary>
    public class GetAppListRequstMode
    {

        public string nsrsbh { get; set; }

        public string skpbh { get; set; }

        public string swjgdm { get; set; }

    }



}
