/*
 * Declares two enums whose members have no explicit values, so each numbers from zero.
 */
namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    public enum QueryType
    {
        Fphd,
        Sj,
        Ssfpzh
    }
    public enum QueryCondition
    {
        Fpqsh,  
        FPqszzrq,
        Zwk
    }
}
