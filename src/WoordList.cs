/*
 * Two plain data holders. Woord pairs a title with its content text, and WoordList groups a list
 * of Woord under a section name.
 */
using System.Collections.Generic;

namespace CyleZa
{
    public class WoordList
    {
        public WoordList()
        {
        }

        public List<Woord> List { get; set; }

        public string Section { get; set; }
    }

    public class Woord
    {
        public Woord()
        {
        }

        public string Content { get; set; }

        public string Title { get; set; }
    }
}
