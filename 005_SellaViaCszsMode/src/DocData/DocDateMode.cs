/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace SellaVia.Cszs.Mode.DocData
{
    public class DocDateMode
    {
        public DocDateMode()
        {
            
        }
    }
}
