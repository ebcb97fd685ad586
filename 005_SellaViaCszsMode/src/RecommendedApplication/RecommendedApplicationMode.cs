/*
 * Extends MyShortcutMode with a RecommendedScores value kept as a string, not a number.
 */
using SellaVia.Cszs.Mode.MyShortcut;

namespace SellaVia.Cszs.Mode.RecommendedApplication
{
    public class RecommendedApplicationMode : MyShortcutMode
    {
        public string RecommendedScores
        {
            get;
            set;
        }
    }
}
