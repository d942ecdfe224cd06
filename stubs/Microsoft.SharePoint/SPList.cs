// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): document
// libraries, folders and files, kept as folders and files on disk (see SPSite.cs). Every file has
// the content type "Document", whose fields are the file's name and modification time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.SharePoint
{
    public class SPListCollection : List<SPList>
    {
    }

    public class SPFolderCollection : List<SPFolder>
    {
    }

    public class SPFileCollection : List<SPFile>
    {
    }

    public class SPContentTypeCollection : List<SPContentType>
    {
    }

    public class SPFieldCollection : List<SPField>
    {
    }

    /// <summary>
    /// A document library: a folder of a web.
    /// </summary>
    public class SPList
    {
        private readonly SPWeb web;
        private readonly string url;

        internal SPList(SPWeb web, string url)
        {
            this.web = web;
            this.url = url;
        }

        internal Guid ID
        {
            get { return SPStore.IdOf("list:" + url); }
        }

        public SPBaseType BaseType
        {
            get { return SPBaseType.DocumentLibrary; }
        }

        /// <summary>
        /// Always false here, where SharePoint gives the list's own Hidden setting.
        /// </summary>
        public bool Hidden
        {
            get { return false; }
        }

        public string Title
        {
            get { return Path.GetFileName(SPStore.PathOf(url)); }
        }

        /// <summary>
        /// The account that keeps the folders of the sites.
        /// </summary>
        public SPUser Author
        {
            get { return new SPUser(Environment.UserName); }
        }

        public DateTime Created
        {
            get { return Directory.GetCreationTime(SPStore.PathOf(url)); }
        }

        public string Description
        {
            // Always empty here, where SharePoint gives the description stored for the list.
            get { return string.Empty; }
        }

        public string Direction
        {
            get { return "none"; }
        }

        public string ImageUrl
        {
            get { return string.Empty; }
        }

        public int ItemCount
        {
            get { return Directory.GetFileSystemEntries(SPStore.PathOf(url), "*", SearchOption.AllDirectories).Length; }
        }

        /// <summary>
        /// Deletions are not kept: the library's creation time.
        /// </summary>
        public DateTime LastItemDeletedDate
        {
            get { return Created; }
        }

        public DateTime LastItemModifiedDate
        {
            get { return Directory.GetLastWriteTime(SPStore.PathOf(url)); }
        }

        public string ParentWebUrl
        {
            get { return web.ServerRelativeUrl; }
        }

        public SPWeb ParentWeb
        {
            get { return web; }
        }

        /// <summary>
        /// Schema changes are not kept.
        /// </summary>
        public int Version
        {
            get { return 0; }
        }

        public SPFolder RootFolder
        {
            get { return new SPFolder(this, url); }
        }
    }

    public class SPFolder
    {
        private readonly SPList list;
        private readonly string url;

        internal SPFolder(SPList list, string url)
        {
            this.list = list;
            this.url = url;
        }

        public Guid ContainingDocumentLibrary
        {
            get { return list == null ? Guid.Empty : list.ID; }
        }

        public bool Exists
        {
            get { return Directory.Exists(SPStore.PathOf(url)); }
        }

        public string Name
        {
            get { return url.Substring(url.LastIndexOf('/') + 1); }
        }

        public Guid ParentListId
        {
            get { return ContainingDocumentLibrary; }
        }

        public string ServerRelativeUrl
        {
            get { return url; }
        }

        public Guid UniqueId
        {
            get { return SPStore.IdOf(url); }
        }

        /// <summary>
        /// The URL relative to the folder's web.
        /// </summary>
        public string Url
        {
            get { return list == null ? url.TrimStart('/') : url.Substring(list.ParentWebUrl.TrimEnd('/').Length + 1); }
        }

        /// <summary>
        /// A library's root folder has its web's folder as parent.
        /// </summary>
        public SPFolder ParentFolder
        {
            get
            {
                string parentUrl = url.Substring(0, Math.Max(url.LastIndexOf('/'), 1));
                return new SPFolder(list != null && list.RootFolder.url != url ? list : null, parentUrl);
            }
        }

        public SPFileCollection Files
        {
            get
            {
                SPFileCollection files = new SPFileCollection();
                foreach (string child in SPStore.Children(url, false))
                {
                    files.Add(new SPFile(child));
                }
                return files;
            }
        }

        /// <summary>
        /// No properties are kept for folders.
        /// </summary>
        public Hashtable Properties
        {
            get { return new Hashtable(); }
        }

        public SPFolderCollection SubFolders
        {
            get
            {
                SPFolderCollection folders = new SPFolderCollection();
                foreach (string child in SPStore.Children(url, true))
                {
                    folders.Add(new SPFolder(list, child));
                }
                return folders;
            }
        }
    }

    public class SPFile
    {
        private readonly string url;

        internal SPFile(string url)
        {
            this.url = url;
        }

        public string Name
        {
            get { return url.Substring(url.LastIndexOf('/') + 1); }
        }

        public string ServerRelativeUrl
        {
            get { return url; }
        }

        public Guid UniqueId
        {
            get { return SPStore.IdOf(url); }
        }

        public bool Exists
        {
            get { return File.Exists(SPStore.PathOf(url)); }
        }

        public DateTime TimeLastModified
        {
            get { return File.GetLastWriteTimeUtc(SPStore.PathOf(url)); }
        }

        public SPListItem Item
        {
            get { return new SPListItem(this); }
        }

        /// <summary>
        /// The file's bytes; a file that is not there throws FileNotFoundException.
        /// </summary>
        public byte[] OpenBinary()
        {
            return File.ReadAllBytes(SPStore.PathOf(url));
        }
    }

    public class SPListItem
    {
        private readonly SPFile file;

        internal SPListItem(SPFile file)
        {
            this.file = file;
        }

        public SPContentType ContentType
        {
            get { return SPContentType.Document; }
        }

        /// <summary>
        /// The value of a field by its internal name; null for fields that are not kept.
        /// </summary>
        public object this[string fieldName]
        {
            // A field other than these two gives null in this stub, where SharePoint's SPListItem
            // throws ArgumentException.
            get
            {
                switch (fieldName)
                {
                    case "FileLeafRef":
                        return file.Name;
                    case "Modified":
                        return file.TimeLastModified;
                    default:
                        return null;
                }
            }
        }
    }

    public class SPContentType
    {
        internal static readonly SPContentType Document = new SPContentType("Document",
            new SPField("Name", "FileLeafRef", "File"), new SPField("Modified", "Modified", "DateTime"));

        private readonly string name;
        private readonly SPFieldCollection fields = new SPFieldCollection();

        private SPContentType(string name, params SPField[] fields)
        {
            this.name = name;
            this.fields.AddRange(fields);
        }

        public string Name
        {
            get { return name; }
        }

        public SPFieldCollection Fields
        {
            get { return fields; }
        }
    }

    public class SPField
    {
        private readonly string title;
        private readonly string internalName;
        private readonly string typeAsString;

        internal SPField(string title, string internalName, string typeAsString)
        {
            this.title = title;
            this.internalName = internalName;
            this.typeAsString = typeAsString;
        }

        public string Title
        {
            get { return title; }
        }

        public string InternalName
        {
            get { return internalName; }
        }

        public string TypeAsString
        {
            get { return typeAsString; }
        }
    }
}
