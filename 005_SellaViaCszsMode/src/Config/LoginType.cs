namespace SellaVia.Cszs.Mode.Config
{
    /// <summary>
    /// Internal enum; the Config namespace also has a LoginType in MyShortcut, so fully qualify it
    /// when both are imported.
    /// </summary>
    enum LoginType
    {
        /// <summary>
        /// 未知的
        /// </summary>
        UnKnow = 0,
        /// <summary>
        /// 输入登入
        /// </summary>
        InpurtTyep = 1,
        /// <summary>
        /// 插盘登入
        /// </summary>
        InsertDisc = 2
    }
}
