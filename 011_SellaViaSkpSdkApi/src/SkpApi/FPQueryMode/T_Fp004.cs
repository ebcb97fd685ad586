using System;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
    // The 004, 007 and 025 query records carry the same FPCX fields as the 026 ones.
    [Serializable]
    public class T_Fp004 : T_Fp026 { }

    [Serializable]
    public class T_Fp004_mx : T_Fp026_mx { }

    [Serializable]
    public class T_Fp007 : T_Fp026 { }

    [Serializable]
    public class T_Fp007_mx : T_Fp026_mx { }

    [Serializable]
    public class T_Fp025 : T_Fp026 { }
}
