using System.Collections.Generic;

namespace CyleZa
{
    public class DataHelper
    {
        public DataHelper()
        {
        }

        public List<Vestiging> Vestigingen { get; set; }

        private static DataHelper instance = null;
        /// <summary>
        /// Lazily created shared instance. Vestigingen is null until some caller assigns it.
        /// </summary>
        public static DataHelper I
        {
            get
            {
                if (instance == null)
                {
                    instance = new DataHelper();
                }
                return instance;
            }
        }
    }
}
