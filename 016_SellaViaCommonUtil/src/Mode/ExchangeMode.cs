namespace SellaVia.Common.Util.Mode
{
    /// <summary>
    /// Command codes sent between the programs (FormMsgProtocol.Cmd).
    /// </summary>
    public enum ExchangeMode
    {
        SHOW_MAIN_FORM = 1,
        NOTIFACTION_MODE = 201,
        APP_ABOUT = 202,
        AGRENT_SET = 203,
        SERVICE_START = 204,
        SERVICE_EXIT = 205
    }
}
