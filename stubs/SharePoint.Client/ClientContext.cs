// Stand-in for the SharePoint client object model (Microsoft.SharePoint.Client), which no
// registry serves. Objects handed to Load are read from the site's REST service (_api/...) with
// the context's credentials when ExecuteQuery runs: the site's ID, the web, a file and its list
// item's field values, the web's content types. File.OpenBinaryDirect reads the file's URL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Client
{
    /// <summary>
    /// An object that ExecuteQuery reads from the REST resource at its path.
    /// </summary>
    public abstract class ClientObject
    {
        internal abstract string Path { get; }

        internal abstract void Fill(XElement json);
    }

    public class Site : ClientObject
    {
        public Guid Id { get; internal set; }

        internal override string Path
        {
            get { return "_api/site/id"; }
        }

        internal override void Fill(XElement json)
        {
            Id = new Guid(json.Element("value").Value);
        }
    }

    public class ClientContext : IDisposable
    {
        private readonly string url;
        private readonly Site site = new Site();
        private readonly List<ClientObject> queries = new List<ClientObject>();

        public ClientContext(string webFullUrl)
        {
            url = webFullUrl.TrimEnd('/');
        }

        public ClientContext(Uri webFullUrl) : this(webFullUrl.AbsoluteUri)
        {
        }

        public ICredentials Credentials { get; set; }

        public Site Site
        {
            get { return site; }
        }

        public Web Web
        {
            get { return new Web(this); }
        }

        internal string Url
        {
            get { return url; }
        }

        /// <summary>
        /// The whole object is read, whatever retrievals are named.
        /// </summary>
        public void Load<T>(T clientObject, params Expression<Func<T, object>>[] retrievals)
        {
            queries.Add(clientObject as ClientObject);
        }

        public void ExecuteQuery()
        {
            foreach (ClientObject query in queries)
            {
                query.Fill(GetJson(url + "/" + query.Path));
            }
            queries.Clear();
        }

        internal HttpWebResponse Get(string requestUrl)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestUrl);
            request.Credentials = Credentials;
            request.Accept = "application/json;odata=nometadata";
            return (HttpWebResponse)request.GetResponse();
        }

        internal XElement GetJson(string requestUrl)
        {
            using (WebResponse response = Get(requestUrl))
            using (Stream stream = response.GetResponseStream())
            using (XmlDictionaryReader reader = JsonReaderWriterFactory.CreateJsonReader(stream, XmlDictionaryReaderQuotas.Max))
            {
                return XElement.Load(reader);
            }
        }

        public void Dispose()
        {
        }
    }
}
