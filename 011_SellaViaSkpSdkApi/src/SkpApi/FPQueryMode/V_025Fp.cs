namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    // 发票信息
    public class V_025Fp : V_004Fp { }

    // 发票明细
    public class V_025Fpmx : V_004Fpmx { }
}
