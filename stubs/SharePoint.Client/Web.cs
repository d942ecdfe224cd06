// Stand-in for the SharePoint client object model (Microsoft.SharePoint.Client): the web, its
// files and content types, read from the site's REST service (see ClientContext.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Client
{
    public class Web : ClientObject
    {
        private readonly ClientContext context;

        internal Web(ClientContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Each read gives a new, empty collection, so the one passed to Load must be the one
        /// enumerated; the client object model gives the same collection on every read.
        /// </summary>
        public ContentTypeCollection ContentTypes
        {
            get { return new ContentTypeCollection(); }
        }

        internal override string Path
        {
            get { return "_api/web"; }
        }

        /// <summary>
        /// Nothing of the web is kept; reading it checks the address and the credentials.
        /// </summary>
        internal override void Fill(XElement json)
        {
        }

        public File GetFileByServerRelativeUrl(string serverRelativeUrl)
        {
            return new File(serverRelativeUrl);
        }

        /// <summary>
        /// The URL of the web that holds a page.
        /// </summary>
        public static Uri WebUrlFromPageUrlDirect(ClientContext context, Uri pageFullUrl)
        {
            XElement json = context.GetJson(context.Url + "/_api/SP.Web.WebUrlFromPageUrl(@v)?@v='" + Uri.EscapeDataString(pageFullUrl.AbsoluteUri) + "'");
            return new Uri(json.Element("value").Value);
        }
    }

    public class File : ClientObject
    {
        private readonly string url;
        private readonly ListItem listItem;

        internal File(string serverRelativeUrl)
        {
            url = serverRelativeUrl;
            listItem = new ListItem(Path);
        }

        public string Name { get; private set; }

        public string ServerRelativeUrl { get; private set; }

        public DateTime TimeLastModified { get; private set; }

        public ListItem ListItemAllFields
        {
            get { return listItem; }
        }

        internal override string Path
        {
            get { return "_api/web/GetFileByServerRelativeUrl('" + Uri.EscapeDataString(url.Replace("'", "''")) + "')"; }
        }

        internal override void Fill(XElement json)
        {
            Name = json.Element("Name").Value;
            ServerRelativeUrl = json.Element("ServerRelativeUrl").Value;
            TimeLastModified = System.Xml.XmlConvert.ToDateTime(json.Element("TimeLastModified").Value, System.Xml.XmlDateTimeSerializationMode.Utc);
        }

        /// <summary>
        /// Reads the file at a server-relative URL of the context's server; a file that is not
        /// there throws the server's WebException (404).
        /// </summary>
        public static FileInformation OpenBinaryDirect(ClientContext context, string serverRelativeUrl)
        {
            Uri server = new Uri(context.Url);
            return new FileInformation(context.Get(server.GetLeftPart(UriPartial.Authority) + serverRelativeUrl).GetResponseStream());
        }
    }

    public class FileInformation
    {
        private readonly Stream stream;

        internal FileInformation(Stream stream)
        {
            this.stream = stream;
        }

        public Stream Stream
        {
            get { return stream; }
        }
    }

    public class ListItem : ClientObject
    {
        private readonly string filePath;
        private readonly Dictionary<string, object> fieldValues = new Dictionary<string, object>();

        internal ListItem(string filePath)
        {
            this.filePath = filePath;
        }

        public Dictionary<string, object> FieldValues
        {
            get { return fieldValues; }
        }

        internal override string Path
        {
            get { return filePath + "/ListItemAllFields?$select=*,UniqueId"; }
        }

        internal override void Fill(XElement json)
        {
            foreach (XElement field in json.Elements())
            {
                // Every field is kept as its text; the client object model gives typed values,
                // such as DateTime.
                fieldValues[field.Name.LocalName] = field.Value;
            }
        }
    }

    public class ContentType
    {
        public string Name { get; internal set; }
    }

    public class ContentTypeCollection : ClientObject, IEnumerable<ContentType>
    {
        private readonly List<ContentType> contentTypes = new List<ContentType>();

        internal override string Path
        {
            get { return "_api/web/contenttypes?$select=Name"; }
        }

        internal override void Fill(XElement json)
        {
            foreach (XElement item in json.Element("value").Elements())
            {
                contentTypes.Add(new ContentType { Name = item.Element("Name").Value });
            }
        }

        public IEnumerator<ContentType> GetEnumerator()
        {
            return contentTypes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
