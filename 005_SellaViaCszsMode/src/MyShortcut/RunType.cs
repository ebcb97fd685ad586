namespace SellaVia.Cszs.Mode.MyShortcut
{
    /// <summary>
    /// 执行的类型
    /// </summary>
    public enum RunType
    {
        /// <summary>
        /// 程序启动
        /// </summary>
        AppExe = 0,
        /// <summary>
        /// 后台服务
        /// </summary>
        AppServer = 1,
        /// <summary>
        /// 打开url
        /// </summary>
        OpenUrl = 2,
        /// <summary>
        /// 导入table数据
        /// </summary>
        NavigationToTable = 3,
        /// <summary>
        /// 导航到窗口页面
        /// </summary>
        NavigationWindow = 4,
        /// <summary>
        /// 执行批处理脚本
        /// </summary>
        RunBat = 4,
        app = AppExe, runVistualApp = AppExe, web = OpenUrl, webRun = NavigationToTable, setUp = NavigationWindow
    }
}
