using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    public class PageFileInfo
    {
        public Guid fileID;
        public String docPath;
        public int sequenceNumber;
        public int numOfPages;
        public String nativeType;
        public String fileType;      //convert back to original filetype.
        public String captureFileName;
        /// <summary>
        /// Defaults to false, which means fileType is taken as the file's own type.
        /// </summary>
        public bool renderedFileType = false; //flag when fileType is  a rendered Filetype.
    }
}
