// Stand-in for the SharePoint client object model (Microsoft.SharePoint.Client), which no
// registry serves. It asks the site's REST service (_api/site/id) for the site's ID with the
// context's credentials.
using System;
using System.IO;
using System.Linq.Expressions;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Client
{
    public class Site
    {
        public Guid Id { get; internal set; }
    }

    public class ClientContext : IDisposable
    {
        private readonly string url;
        private readonly Site site = new Site();

        public ClientContext(string webFullUrl)
        {
            url = webFullUrl.TrimEnd('/');
        }

        public ICredentials Credentials { get; set; }

        public Site Site
        {
            get { return site; }
        }

        /// <summary>
        /// The site's ID is the only value ExecuteQuery reads, whatever is asked for.
        /// </summary>
        public void Load<T>(T clientObject, params Expression<Func<T, object>>[] retrievals)
        {
        }

        public void ExecuteQuery()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/_api/site/id");
            request.Credentials = Credentials;
            request.Accept = "application/json;odata=nometadata";
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (XmlDictionaryReader reader = JsonReaderWriterFactory.CreateJsonReader(stream, XmlDictionaryReaderQuotas.Max))
            {
                site.Id = new Guid(XElement.Load(reader).Element("value").Value);
            }
        }

        public void Dispose()
        {
        }
    }
}
