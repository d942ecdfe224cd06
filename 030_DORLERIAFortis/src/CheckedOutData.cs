using System;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// A document that a user has checked out, with its page files.
    /// </summary>
    public class CheckedOutData
    {
        public string databaseName;
        public Guid databaseID;
        public bool isDBFolder;
        public Guid folderID;
        public Guid versionID;
        public Guid documentID;
        public Guid typeID;
        public string name;
        public string documentName;
        public string typeName;
        public string checkedOutTime;
        public string checkedOutLocation;
        public byte[] timestamp;
        public int majorVersion;
        public int minorVersion;
        public bool master;
        public string distinguishedName;
        public PageInfo[] pageFiles;
    }

    /// <summary>
    /// A page file of a document.
    /// </summary>
    public class PageInfo
    {
        public Guid fileID;
        public string FileName;
        public string CheckedOutLocation;
    }
}
