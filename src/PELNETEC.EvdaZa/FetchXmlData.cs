/*
 * Holds the HttpWebRequest as async state, so the response callback can end it.
 */
using System.Net;

namespace PELNETEC.EvdaZa
{
    public class FetchXmlData
    {
        public HttpWebRequest Request
        {
            get;
            set;
        }

    }
}
