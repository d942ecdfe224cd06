using System;
using System.Runtime.Serialization;
using System.IO;
namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// This represents the file information
    /// properties of a file on disk for a docs
    /// version. It contains attributes
    /// of the file on disk such as the 
    /// filename, size and hash.  The reason there
    /// are multipel possible file attached to
    /// a document version is because it is possible
    /// the original file was multiple files 
    /// such as with a native document.  For
    /// the most part however their will only
    /// be a single entry in each of these 
    /// arrays
    /// </summary>
    [DataContract]
    public class FileInfo
    {
        private string _path;
        private long _size;
        private string captureFileName;
        private Guid fileID;
        private string _SHA1Hash;
        private string _fileType;
        private int _pageCount;
        private bool _isImageType;
        private string rtfText;
        private int dpi;

        public FileInfo()
        {
        }

        /// <summary>
        /// This creates a file info from
        /// the file info returned by the server
        /// </summary>
        /// <param name="fileInfo"></param>
        public FileInfo(Server.DataContracts.FileInfo fileInfo)
        {
            // Each value is copied across one for one; the string fields keep whatever the server
            // sent, including null.
            _path = fileInfo.Path;
            _size = fileInfo.Size;
            captureFileName = fileInfo.CaptureFileName;
            fileID=fileInfo.FileID;
            _SHA1Hash = fileInfo.SHA1Hash;
            _fileType = fileInfo.FileType;
            _pageCount = fileInfo.PageCount;
            _isImageType = fileInfo.IsImageType;
            rtfText = fileInfo.RtfText;
            // Dpi and PageCount default to zero when the server leaves them unset.
            dpi = fileInfo.Dpi;
        }

        #region Properties
        /// <summary>
        /// Gets and sets the file path
        /// </summary>
        [DataMember]
        public string Path
        {
            // Path, Size and SHA1Hash describe the file on disk; the client compares the hash
            // after transfer, so it must match the bytes at Path.
            set { _path = value; }
            get { return _path; }
        }

        /// <summary>
        /// Gets and sets the file size in bytes
        /// </summary>
        [DataMember]
        public long Size
        {
            set { _size = value; }
            get { return _size; }
        }

        /// <summary>
        /// Gets and sets the capture filename
        /// </summary>
        [DataMember]
        public string CaptureFileName
        {
            set { captureFileName = value; }
            get { return captureFileName; }
        }

        /// <summary>
        ///  Gets and sets the file unque ID
        /// </summary>
        [DataMember]
        public Guid FileID
        {
            set { fileID = value; }
            get { return fileID; }
        }

        /// <summary>
        /// Gets and sets the file SHA1 Hash
        /// which is used by the client to 
        /// verify it transferred the file
        /// correctly
        /// </summary>
        [DataMember]
        public string SHA1Hash
        {
            set { _SHA1Hash = value; }
            get { return _SHA1Hash; }
        }

        /// <summary>
        /// Gets and sets the file type as an
        /// extension, such as tif or pdf
        /// </summary>
        [DataMember]
        public string FileType
        {
            set { _fileType = value; }
            get { return _fileType; }
        }

        /// <summary>
        /// Gets and sets the page count
        /// if applicable to non native
        /// documents
        /// </summary>
        [DataMember]
        public int PageCount
        {
            set { _pageCount = value; }
            get { return _pageCount; }
        }

        /// <summary>
        /// Gets or sets the image type.
        /// </summary>
        /// <value>Whether the document type is an image type.</value>
        [DataMember]
        public bool IsImageType
        {
            set { _isImageType = value; }
            get { return _isImageType; }
        }

        /// <summary>
        /// Gets or sets the extracted RTF text.
        /// </summary>
        [DataMember]
        public string RtfText
        {
            set { rtfText = value; }
            get { return rtfText; }
        }

        /// <summary>
        /// Gets or sets the DPI for a file.
        /// </summary>
        [DataMember]
        public int Dpi
        {
            set { dpi = value; }
            get { return dpi; }
        }
        #endregion
    }
}
