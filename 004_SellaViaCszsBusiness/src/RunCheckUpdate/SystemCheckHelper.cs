/*
 * Checks that the spreadsheet at KpCbdzFilePath exists, that its named sheet can be read, and that
 * the sheet parses through KpNetSetHelper.LoadKpCbdz.
 */
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.Mode.Config;
using SellaVia.SkpSdkApi.Config;
using System;
using System.IO;

namespace SellaVia.Cszs.Business.RunCheckUpdate
{
    public class SystemCheckHelper
    {
        /// <summary>
        /// 检查是否安装开票
        /// </summary>
        /// <returns></returns>
        public static String CheckIsOk()
        {
            // A missing file or an unreadable sheet throws, while a parse failure comes back as
            // text. Callers must therefore handle both an exception and a non-empty result; an
            // empty string means success.
            if (!System.IO.File.Exists(CszsParamConfig.KpCbdzFilePath))
            {
                throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }
            var dataTable = SellaVia.Common.Util.Helpers.ExcleHelper.ExcelToDataTable(CszsParamConfig.KpCbdzFilePath, "升级版开票软件抄报地址", true);
            if (dataTable == null)
            {
                throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }
            try
            {
                var configModes = KpNetSetHelper.LoadKpCbdz(dataTable);
                if (configModes == null)
                {
                    // A null parse result registers the file path with the bug-report helper under
                    // the key KpCbdzFilePath before the message is returned.
                    BugReport.ApplicationHelper.RegisterExtendFile("KpCbdzFilePath", CszsParamConfig.KpCbdzFilePath);
                    return "文件异常：" + CszsParamConfig.KpCbdzFilePath;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return "";
        }
    }
}
