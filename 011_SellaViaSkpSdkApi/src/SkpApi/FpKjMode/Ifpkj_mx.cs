namespace SellaVia.SkpSdkApi.SkpApi.FpKjMode
{
    public interface Ifpkj_mx
    {
        string slbs { get; set; }
        string yhzcbs { get; set; }
        string Id { get; set; }
        string fp_Id { get; set; }
        string RequestId { get; set; }
        string dw { get; set; }
        string spsl { get; set; }
        string je { get; set; }
        string sl { get; set; }
        /// <summary>
        /// 含税标志
        /// </summary>
        int hsbz { get; set; }
        string se { get; set; }
        string dj { get; set; }
        string  spbm { get; set; }
        string spmc { get; set; }
        string ggxh { get; set; }
        /// <summary>
        /// A value of 1 marks a discount line, which CommonCheck skips and which JsCheck and the
        /// converters handle separately.
        /// </summary>
        int fphxz { get; set; }
    }
}
