namespace SellaVia.Common.Util.Controls
{
    /// <summary>
    /// Error codes of the tax device replies.
    /// </summary>
    public static class ErrorCommand
    {
        /// <summary>
        /// Business error (e.g. the reply could not be read).
        /// </summary>
        public const string HYEx97 = "HYEx97";
    }
}
