/*
 * Data holder for one location: a photo URL string, a name and its Advocaat list, each null until
 * assigned.
 */
using System.Collections.Generic;

namespace CyleZa
{
    public class Vestiging
    {
        public Vestiging()
        {
        }

        public string Foto { get; set; }
        public string Naam { get; set; }

        public List<Advocaat> Advocaten { get; set; }
    }
}
