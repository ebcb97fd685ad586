/*
 * Lists the edit kinds; Delete is an alias with the same value as Del.
 */
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.Mode.MyShortcut
{
    /// <summary>
    /// 编辑快捷过
    /// </summary>
    public enum EditTypeEnum
    {
        Add,
        Update,
        Del,
        AddOrEdit,
        Delete = Del
    }
}
