namespace SellaVia.GDISkin.Enum
{
    /// <summary>
    /// 提示框相对于控件的位置
    /// </summary>
    public enum DirectionEnum
    {
        None,
        Top,
        Center,
        Right,
        /// <summary>
        /// 底部居中
        /// </summary>
        B2M
    }
}
