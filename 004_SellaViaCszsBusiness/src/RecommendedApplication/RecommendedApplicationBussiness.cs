/*
 * Builds image download jobs for the recommended applications and records on each app the local
 * path its image will be saved to. Apps with no image URL get no job and keep their previous
 * ImgPanth; the path is set before any download runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.RecommendedApplication;
using SellaVia.NetSocket.Util.DownMode;

namespace SellaVia.Cszs.Business.RecommendedApplication
{
    public static class RecommendedApplicationBussiness
    {
        /// <summary>
        /// 推荐应用图片的下载任务，ImgPanth 指向下载后的文件
        /// </summary>
        public static List<SingleFileDownMode> GetAppDitalDownModes(List<AppMode> apps)
        {
            List<SingleFileDownMode> downs = new List<SingleFileDownMode>();
            foreach (AppMode app in apps)
            {
                if (string.IsNullOrEmpty(app.imgPanthUrl)) continue;
                SingleFileDownMode down = new SingleFileDownMode();
                down.UrlType = UrlType.OutCustomDownUrl;
                down.IsTempDown = true;
                down.DownFileUrl = app.imgPanthUrl;
                down.SaveFileDir = CszsParamConfig.RecommendedAppDownImagePath + "\\";
                down.SaveFileName = Path.GetFileName(new Uri(app.imgPanthUrl).AbsolutePath);
                down.SaveFilePath = down.SaveFileDir + down.SaveFileName;
                down.BusinessDesc = app.name;
                app.ImgPanth = down.SaveFilePath;
                downs.Add(down);
            }
            return downs;
        }
    }
}
