namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    /// <summary>
    /// A row of an invoice detail view (V_004Fpmx and its 025/026 forms).
    /// </summary>
    public interface IBaseVFpMx
    {
    }
}
