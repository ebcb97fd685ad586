/*
 * Holds a notification's title, content and integer duration.
 */
namespace SellaVia.Cszs.Mode.Common
{
    public class NotificationMode
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public int Duration { get; set; }
    }
}
