/*
 * Empty holder for home page business logic; its constructor does nothing.
 */
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.Business.HomePage
{
    public class HomePageManagerBussiness
    {
        public HomePageManagerBussiness()
        {

        }


    }
}
