using System;
using System.Collections.Generic;

namespace SellaVia.Common.UpdateCore.Core
{
    /// <summary>
    /// Tuples hold each step's result as positional fields; any code that reads them depends on the
    /// order of the fields.
    /// </summary>
    public class SystemLoadVersionWarper
    {
       public  List<Tuple<string, int, bool, string, string, int>> 
            
           SizeNumIsSucessSteps =new  List<Tuple<string, int, bool, string, string, int>>();

       public  List<Tuple<string, int, bool, string, int>> 
            
           PartSizeNumIsSucessSteps =new  List<Tuple<string, int, bool, string, int>>();
    }
}
