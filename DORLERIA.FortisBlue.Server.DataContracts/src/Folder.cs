using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class Folder : Container
    {
        /// <summary>
        /// ChildFolders and Folders are separate arrays; filling one does not fill the other.
        /// </summary>
        public Folder[] ChildFolders { get; set; }
        public bool ClosedFolder { get; set; }
        public Query[] Queries { get; set; }
        public Folder[] Folders { get; set; }
    }
}
