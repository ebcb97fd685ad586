/*
 * Plain request model with two string properties, pcGuid and swjgdm, and no behavior.
 */
namespace SellaVia.Cszs.Mode.HttpSysData
{
    public class FollowWxEwmRequestMode
    {

        public string pcGuid { get; set; }

        public string swjgdm { get; set; }
    }
}
