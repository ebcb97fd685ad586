/*
 * Declares an empty class with no members or state.
 */
using SellaVia.GDISkin.Helper;

namespace SellaVia.Cszs.Business.CheckSystem
{
    public class DriverCheckBussiness
    {
    }
}
