namespace SellaVia.GDISkin.Helper
{
    /// <summary>
    /// 登录用户相关的皮肤窗体基类
    /// </summary>
    public class UserLoginCloseForm : SellaVia.GDISkin.Forms.GdiForm.BaseForm
    {
    }
}
