// Stand-in for the REST service (_api) of SharePoint's sites, with the file URLs of the sites:
// only the reads that the client object model stand-in (stubs/SharePoint.Client) makes, answered
// in its JSON form (odata=nometadata) from the sites that stubs/Microsoft.SharePoint keeps in the
// folder of the key SharePointSitesFolder. The web of a request is the one at the path before
// "/_api/"; a path that is not a web, or a file that is not there, answers 404. The credentials
// are not looked at, since the sites keep no users.
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Linq;
using Microsoft.SharePoint;

namespace SharePointHost
{
    static class SiteService
    {
        private const string Api = "/_api/";
        private const string GetFile = "web/GetFileByServerRelativeUrl('";

        /// <summary>
        /// Answers the listener's requests one after another; never returns.
        /// </summary>
        public static void Serve(HttpListener listener)
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context.Request.RawUrl, context.Response);
                }
                catch (FileNotFoundException)
                {
                    context.Response.StatusCode = 404;
                }
                catch (Exception)
                {
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private static void Answer(string rawUrl, HttpListenerResponse response)
        {
            string path = rawUrl.Split('?')[0];
            string query = rawUrl.Substring(path.Length).TrimStart('?');
            int api = path.IndexOf(Api, StringComparison.OrdinalIgnoreCase);
            if (api < 0)
            {
                // File.OpenBinaryDirect: the file's bytes at its server-relative URL.
                SPFile file = new SPSite(path).RootWeb.GetFile(path);
                if (!file.Exists)
                {
                    throw new FileNotFoundException(path);
                }
                byte[] bytes = file.OpenBinary();
                response.OutputStream.Write(bytes, 0, bytes.Length);
                return;
            }

            string webUrl = path.Substring(0, api);
            SPSite site = new SPSite(webUrl);
            SPWeb web = site.OpenWeb(webUrl);
            string call = path.Substring(api + Api.Length);
            if (call == "site/id")
            {
                Write(response, Value(site.ID.ToString()));
            }
            else if (call == "web")
            {
                // Only Title and ServerRelativeUrl are sent; SharePoint's REST service sends the
                // web's other properties as well.
                Write(response, Json(new XElement("Title", web.Title), new XElement("ServerRelativeUrl", web.ServerRelativeUrl)));
            }
            else if (call.Equals("web/contenttypes", StringComparison.OrdinalIgnoreCase))
            {
                XElement types = new XElement("value", new XAttribute("type", "array"));
                foreach (SPContentType contentType in web.ContentTypes)
                {
                    types.Add(new XElement("item", new XAttribute("type", "object"), new XElement("Name", contentType.Name)));
                }
                Write(response, Json(types));
            }
            else if (call.StartsWith(GetFile, StringComparison.OrdinalIgnoreCase) && call.LastIndexOf("')") > GetFile.Length)
            {
                int end = call.LastIndexOf("')");
                SPFile file = web.GetFile(Uri.UnescapeDataString(call.Substring(GetFile.Length, end - GetFile.Length)).Replace("''", "'"));
                if (!file.Exists)
                {
                    throw new FileNotFoundException(file.ServerRelativeUrl);
                }
                // The query, $select included, is not looked at, so the fields are always UniqueId
                // and those of the item's content type; SharePoint honours $select.
                string rest = call.Substring(end + 2);
                if (rest == "")
                {
                    Write(response, Json(new XElement("Name", file.Name), new XElement("ServerRelativeUrl", file.ServerRelativeUrl),
                        new XElement("TimeLastModified", Text(file.TimeLastModified))));
                }
                else if (rest.Equals("/ListItemAllFields", StringComparison.OrdinalIgnoreCase))
                {
                    XElement fields = Json(new XElement("UniqueId", file.UniqueId.ToString()));
                    foreach (SPField field in file.Item.ContentType.Fields)
                    {
                        fields.Add(new XElement(field.InternalName, Text(file.Item[field.InternalName])));
                    }
                    Write(response, fields);
                }
                else
                {
                    throw new FileNotFoundException(rawUrl);
                }
            }
            else if (call == "SP.Web.WebUrlFromPageUrl(@v)" && query.StartsWith("@v="))
            {
                Uri page = new Uri(Uri.UnescapeDataString(query.Substring(3).Trim('\'')));
                Write(response, Value(page.GetLeftPart(UriPartial.Authority) + new SPSite(page.AbsoluteUri).OpenWeb().ServerRelativeUrl));
            }
            else
            {
                throw new FileNotFoundException(rawUrl);
            }
        }

        private static string Text(object value)
        {
            return value is DateTime ? XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Utc) : Convert.ToString(value);
        }

        private static XElement Json(params XElement[] members)
        {
            return new XElement("root", new XAttribute("type", "object"), members);
        }

        private static XElement Value(string value)
        {
            return Json(new XElement("value", value));
        }

        private static void Write(HttpListenerResponse response, XElement json)
        {
            response.ContentType = "application/json;odata=nometadata";
            using (XmlDictionaryWriter writer = JsonReaderWriterFactory.CreateJsonWriter(response.OutputStream))
            {
                json.WriteTo(writer);
            }
        }
    }
}
