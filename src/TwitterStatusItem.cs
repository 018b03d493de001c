/*
 * Holds one tweet's raw created_at text, its text and its profile image URL.
 */
namespace CyleZa
{
    public class TwitterStatusItem
    {
        public TwitterStatusItem()
        {
        }

        public string CreatedAt { get; set; }
        public string Text { get; set; }
        public string Image { get; set; }
    }
}
