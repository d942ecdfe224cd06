// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll), which runs only
// inside a SharePoint farm. Sites are kept on disk under the folder named by the appSettings key
// SharePointSitesFolder, which stands for the server's root URL: a folder holding a file ".web"
// is a web (the file's text, if any, is its title), the other folders of a web are its document
// libraries, and below them folders and files are kept as they are. The host part of a URL is
// not looked at. Users, permissions and user tokens are not kept: every user may open everything.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.SharePoint
{
    public enum SPBaseType
    {
        GenericList = 0,
        DocumentLibrary = 1
    }

    [Flags]
    public enum SPBasePermissions : ulong
    {
        ViewListItems = 0x1,
        Open = 0x10000
    }

    public class SPUserToken
    {
    }

    public class SPUser
    {
        private readonly string name;

        internal SPUser(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public SPUserToken UserToken
        {
            get { return new SPUserToken(); }
        }
    }

    public class SPUserCollection
    {
        public SPUser this[string loginName]
        {
            get { return new SPUser(loginName); }
        }
    }

    public class SPWebCollection : List<SPWeb>
    {
    }

    /// <summary>
    /// A site collection: the outermost web on the path of the URL it is opened with.
    /// </summary>
    public class SPSite : IDisposable
    {
        private readonly string url;
        private readonly string rootUrl;

        public SPSite(string requestUrl)
        {
            url = SPStore.ServerRelativeUrl(requestUrl);
            rootUrl = SPStore.FindWeb(url, true);
        }

        public SPSite(string requestUrl, SPUserToken userToken) : this(requestUrl)
        {
        }

        /// <summary>
        /// The same ID for the same root web each time.
        /// </summary>
        public Guid ID
        {
            get { return SPStore.IdOf("site:" + rootUrl); }
        }

        public SPWeb RootWeb
        {
            get { return new SPWeb(rootUrl); }
        }

        /// <summary>
        /// The web at the URL the site was opened with: the innermost web on its path.
        /// </summary>
        public SPWeb OpenWeb()
        {
            return new SPWeb(SPStore.FindWeb(url, false));
        }

        public SPWeb OpenWeb(string strUrl)
        {
            string webUrl = SPStore.ServerRelativeUrl(strUrl);
            if (!SPStore.IsWeb(webUrl))
            {
                throw new FileNotFoundException("There is no Web named \"" + webUrl + "\".");
            }
            return new SPWeb(webUrl);
        }

        public void Dispose()
        {
        }
    }

    public class SPWeb : IDisposable
    {
        private readonly string url;

        internal SPWeb(string serverRelativeUrl)
        {
            url = serverRelativeUrl;
        }

        public string ServerRelativeUrl
        {
            get { return url; }
        }

        public string Title
        {
            get
            {
                string title = File.ReadAllText(Path.Combine(SPStore.PathOf(url), SPStore.WebMarker)).Trim();
                return title.Length > 0 ? title : Path.GetFileName(SPStore.PathOf(url));
            }
        }

        public SPWebCollection Webs
        {
            get
            {
                SPWebCollection webs = new SPWebCollection();
                foreach (string child in SPStore.Children(url, true))
                {
                    if (SPStore.IsWeb(child))
                    {
                        webs.Add(new SPWeb(child));
                    }
                }
                return webs;
            }
        }

        public SPListCollection Lists
        {
            get
            {
                SPListCollection lists = new SPListCollection();
                foreach (string child in SPStore.Children(url, true))
                {
                    if (!SPStore.IsWeb(child))
                    {
                        lists.Add(new SPList(this, child));
                    }
                }
                return lists;
            }
        }

        public SPUserCollection AllUsers
        {
            get { return new SPUserCollection(); }
        }

        public SPContentTypeCollection ContentTypes
        {
            get { return new SPContentTypeCollection { SPContentType.Document }; }
        }

        /// <summary>
        /// A folder of one of this web's libraries; one whose Exists is false when there is none.
        /// </summary>
        public SPFolder GetFolder(Guid uniqueId)
        {
            foreach (SPList list in Lists)
            {
                SPFolder folder = FindFolder(list.RootFolder, uniqueId);
                if (folder != null)
                {
                    return folder;
                }
            }
            return new SPFolder(null, url + "/" + uniqueId);
        }

        private static SPFolder FindFolder(SPFolder folder, Guid uniqueId)
        {
            if (folder.UniqueId == uniqueId)
            {
                return folder;
            }
            foreach (SPFolder subFolder in folder.SubFolders)
            {
                SPFolder found = FindFolder(subFolder, uniqueId);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The file at an absolute, server-relative or web-relative URL, whether it exists or not.
        /// </summary>
        public SPFile GetFile(string strUrl)
        {
            if (SPStore.IsAbsolute(strUrl))
            {
                return new SPFile(SPStore.ServerRelativeUrl(strUrl));
            }
            return new SPFile(SPStore.ServerRelativeUrl(url + "/" + strUrl));
        }

        public bool DoesUserHavePermissions(SPBasePermissions permissionMask)
        {
            return true;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Maps server-relative URLs to the folder of the sites.
    /// </summary>
    internal static class SPStore
    {
        internal const string WebMarker = ".web";

        internal static string Root
        {
            get { return Path.GetFullPath(ConfigurationManager.AppSettings["SharePointSitesFolder"]).TrimEnd(Path.DirectorySeparatorChar); }
        }

        internal static bool IsAbsolute(string url)
        {
            return url.StartsWith("/") || url.Contains("://");
        }

        internal static string ServerRelativeUrl(string url)
        {
            if (url.Contains("://"))
            {
                url = new Uri(url).AbsolutePath;
            }
            return "/" + Uri.UnescapeDataString(url).Trim('/');
        }

        internal static string PathOf(string serverRelativeUrl)
        {
            return Path.Combine(Root, serverRelativeUrl.Trim('/').Replace('/', Path.DirectorySeparatorChar));
        }

        internal static string Combine(string serverRelativeUrl, string name)
        {
            return serverRelativeUrl.TrimEnd('/') + "/" + name;
        }

        internal static bool IsWeb(string serverRelativeUrl)
        {
            return File.Exists(Path.Combine(PathOf(serverRelativeUrl), WebMarker));
        }

        /// <summary>
        /// The outermost or the innermost web on the path of a URL.
        /// </summary>
        internal static string FindWeb(string serverRelativeUrl, bool outermost)
        {
            string found = null;
            string current = "/";
            foreach (string part in (serverRelativeUrl.Trim('/') + "/").Split('/'))
            {
                if (IsWeb(current))
                {
                    found = current;
                    if (outermost)
                    {
                        break;
                    }
                }
                current = Combine(current, part);
            }
            if (found == null)
            {
                throw new FileNotFoundException("The Web application at " + serverRelativeUrl + " could not be found.");
            }
            return found;
        }

        /// <summary>
        /// Server-relative URLs of the folders (or files) in a folder, by name; hidden names left out.
        /// </summary>
        internal static List<string> Children(string serverRelativeUrl, bool folders)
        {
            List<string> children = new List<string>();
            string path = PathOf(serverRelativeUrl);
            if (Directory.Exists(path))
            {
                foreach (string child in folders ? Directory.GetDirectories(path) : Directory.GetFiles(path))
                {
                    string name = Path.GetFileName(child);
                    if (!name.StartsWith("."))
                    {
                        children.Add(Combine(serverRelativeUrl, name));
                    }
                }
            }
            children.Sort(StringComparer.Ordinal);
            return children;
        }

        /// <summary>
        /// The same ID for the same URL each time it is asked for.
        /// </summary>
        internal static Guid IdOf(string key)
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(key)));
            }
        }
    }
}
