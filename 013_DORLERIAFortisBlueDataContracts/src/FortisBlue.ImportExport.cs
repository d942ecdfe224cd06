using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class ImportRequest : RequestBase
    {
        private ImportInfo import;
        /// <summary>
        /// Sent alongside Import but not tied to it by this contract. Either can be null
        /// independently.
        /// </summary>
        private string [] fileInfo;

        [DataMember]
        public string[] FileInfo
        {
            get { return fileInfo; }
            set { fileInfo = value; }
        }

        [DataMember]
        public ImportInfo Import
        {
            get { return import; }
            set { import = value; }
        }



    }
    [DataContract]
    public class ImportResponse : RespondBase
    {
        /// <summary>
        /// Null or empty is possible. The order and count relative to the request are not fixed by
        /// this contract.
        /// </summary>
        private Guid[] versionIDs;


        [DataMember]
        public Guid[] VersionIDs
        {
            get { return versionIDs; }
            set { versionIDs = value; }
        }



        //** Constructors ***************
        public ImportResponse() : base() { }
        public ImportResponse(UserInfo userInfo) : base(userInfo) { }
        public ImportResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
        
    }

    /// <summary>
    /// Uploads a file to the WAT interface.
    /// </summary>
    [DataContractAttribute]
    public class UploadRequest : RequestBase
    {
        private CaptureSource captureSource;
        /// <summary>
        /// The whole file travels as one byte array inside a single message. Its size is bounded by
        /// the binding's maximum received message size and the reader's maximum array length quota.
        /// </summary>
        private byte[] fileBits;
        private Guid destinationFolderID; // used to indicate where the Watchdir is that will receive the file
        private Guid databaseID;     // used to indicate which database this request is associated with
        /// <summary>
        /// Defaults to 0 when absent, which lies outside the 1 through 4 range in the property
        /// comment. Nothing here enforces that range.
        /// </summary>
        private int sequenceNumber;
        /// <summary>
        /// Sent as any string, including null. It is not checked as a file name here.
        /// </summary>
        private string originalFilename;


        /// <summary>
        /// Gets the bytes of the file being uploaded. 
        /// </summary>
        [DataMember]
        public byte[] Bytes
        {
            get { return fileBits; }
            set { fileBits = value; }
        }


        /// <summary>
        /// Indicates where the file came from. In other words it indicates the original authorizing source for the request.
        /// </summary>
        [DataMember]
        public CaptureSource Source
        {
            get { return captureSource; }
            set { captureSource = value; }
        }

        /// <summary>
        /// Used to identify in what order flats are received (1 through 4)
        /// </summary>
        [DataMember]
        public Int32 SequenceNumber
        {
            get { return sequenceNumber; }
            set { sequenceNumber = value; }
        }

        /// <summary>
        /// Used to pass the flat barcode
        /// </summary>
        [DataMember]
        public string OriginalFilename
        {
            get { return originalFilename; }
            set { originalFilename = value; }
        }

        /// <summary>
        /// DestinationFolderID is used to identify the "watch dir"
        /// </summary>
        [DataMember]
        public Guid DestinationFolderID
        {
            // Absent values arrive as the default Guid, not as an error.
            get { return destinationFolderID; }
            set { destinationFolderID = value; }
        }

        /// <summary>
        /// Identifies which database the upload transaction should go to
        /// </summary>
        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseID; }
            set { databaseID = value; }
        }
    }

    /// <summary>
    /// Upload a file to the WAT
    /// Can be used to support sending images from the Sheet feeder to the WAT to storage. 
    /// </summary>
    [DataContract]
    public class UploadResponse : RespondBase
    {
        /// <summary>
        /// The default Guid when the server does not set it. Callers should check the base result
        /// before using this id.
        /// </summary>
        private Guid uploadID;

        /// <summary>
        /// UploadID is used identifies the upload transaction
        /// </summary>
        [DataMember]
        public Guid UploadID
        {
            get { return uploadID; }
            set { uploadID = value; }
        }
        
        public UploadResponse() : base() { }
        public UploadResponse(UserInfo userInfo) : base(userInfo) { }
        public UploadResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

    [DataContract]
    public class ImportDataAndDocsRequest : RequestBase
    {
        /// <summary>
        /// Wire name ImportDDInfo, taken from the property.
        /// </summary>
        private ImportDataAndDocsInfo import;

        [DataMember]
        public ImportDataAndDocsInfo ImportDDInfo
        {
            get { return import; }
            set { import = value; }
        }
    } 

    /// <summary>
    /// Reports only the base result. No ids of imported items come back.
    /// </summary>
    [DataContract]
    public class ImportDataAndDocsResponse : RespondBase
    {
        //** Constructors ***************
        public ImportDataAndDocsResponse() : base() { }
        public ImportDataAndDocsResponse(UserInfo userInfo) : base(userInfo) { }
        public ImportDataAndDocsResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    } 
}
