/*
 * Holds one feed item's title, description and pubDate text as strings.
 */
namespace CyleZa
{
    public class NieuwsItem
    {
        public NieuwsItem()
        {
        }

        public string Titel { get; set; }
        public string Inhoud { get; set; }
        public string Datum { get; set; }
    }
}
