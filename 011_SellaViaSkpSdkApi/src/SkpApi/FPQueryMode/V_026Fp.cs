namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    // 发票信息
    public class V_026Fp : V_004Fp { }

    // 发票明细
    public class V_026FpMx : V_004Fpmx { }

}
