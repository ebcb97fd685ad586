/*
 * Holds one line item of an FPMode's sps list, with every value kept as a string.
 */
namespace SellaVia.XxbglgjLauncher
{
    public class SPMode
    {
        public string spmc { get; set; }
        public string spsl { get; set; }
        public string dj { get; set; }
        public string je { get; set; }
        public string sl { get; set; }
        public string se { get; set; }
    }
}
