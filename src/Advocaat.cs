/*
 * Data holder for one entry of a Vestiging's Advocaten list. Every property is a string and is
 * null until assigned; the list adapter fetches FotoKlein as an image URL.
 */
namespace CyleZa
{
    public class Advocaat
    {
        public Advocaat()
        {
        }

        public string Naam { get; set; }
        public string Title { get; set; }
        public string Telefoon { get; set; }
        public string Email { get; set; }
        public string FotoKlein { get; set; }
        public string FotoGroot { get; set; }
        public string Biografie { get; set; }
    }
}
