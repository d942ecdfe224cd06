/*
 * Declares the serializable request and response messages for reading page annotations, saving
 * annotations and redactions, and changing page images through rotation angles or enhancement
 * settings. Requests carry database and version identifiers plus single values or per-page item
 * arrays. Responses extend RenderRespond or RespondBase, and each one is built through three
 * constructor overloads that only forward their arguments to the base. Each private field is plain
 * storage behind a [DataMember] property, and the serializer writes only those properties, under
 * their property names.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;



namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Request include information for getting document annotations
    /// </summary>
    [DataContract]
    public class AnnotationsInfoGetRequest : AnnotationsGetRequest
    {
        /// <summary>
        /// Declares no data of its own, so the request carries only what AnnotationsGetRequest
        /// defines, sent under its own contract name.
        /// </summary>
        public AnnotationsInfoGetRequest() : base() { }
    }

    /// <summary>
    /// Return page annotation based on document and versions requested
    /// </summary>
    [DataContract]
    public class AnnotationsInfoGetResponse : RenderRespond
    {
        //** MemberData *****************
        private PageAnnotationsFull[] annotations;


        //** Constructors ***************
        public AnnotationsInfoGetResponse() : base() { }
        /// <summary>
        /// Both overloads only pass userInfo and resultInfo to RenderRespond, so PageAnnotations
        /// stays null until it is assigned.
        /// </summary>
        public AnnotationsInfoGetResponse(UserInfo userInfo) : base(userInfo) { }
        public AnnotationsInfoGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        //** Properties *****************
        [DataMember]
        public PageAnnotationsFull[] PageAnnotations
        {
            // Returns the stored array itself, not a copy, so changes a caller makes to its
            // elements are seen by every other holder of this response.
            get { return annotations; }
            set { annotations = value; }
        }
    }

    /// <summary>
    /// Return page annotation based on document and versions requested
    /// </summary>
    [DataContract]
    public class AnnotationsGetResponse : RenderRespond
    {
        //** MemberData *****************
        private PageAnnotations[] annotations;


        //** Constructors ***************
        public AnnotationsGetResponse() : base() { }
        /// <summary>
        /// Uses the same member name, PageAnnotations, as AnnotationsInfoGetResponse but holds
        /// PageAnnotations elements rather than PageAnnotationsFull, so the two responses are not
        /// interchangeable even though their member names match.
        /// </summary>
        public AnnotationsGetResponse(UserInfo userInfo) : base(userInfo) { }
        public AnnotationsGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        //** Properties *****************
        [DataMember]
        public PageAnnotations[] PageAnnotations
        {
            get { return annotations; }
            set { annotations = value; }
        }
    }




    /// <summary>
    /// Updates and new data for page annotations
    /// </summary>
    [DataContract]
    public class AnnotationsUpdateRequest : DataGetRequest
    {
        /// <summary>
        /// Annotations and redactions travel in two separate arrays of the same element type, and
        /// either may be null when the sender leaves it unset.
        /// </summary>
        private PageAnnotations[] annotations;
        private PageAnnotations[] redactions;

        [DataMember]
        public PageAnnotations[] PageAnnotations
        {
            get { return annotations; }
            set { annotations = value; }
        }

        /// <summary>
        /// Serialized as Redactions, apart from PageAnnotations, so a receiver can tell the two
        /// kinds apart only by which member an entry arrives in.
        /// </summary>
        [DataMember]
        public PageAnnotations[] Redactions
        {
            get { return redactions; }
            set { redactions = value; }
        }
    }

    /// <summary>
    /// Informs of updated annotations or redactions for a page in a version
    /// </summary>
    [DataContract]
    public class AnnotationsUpdateResponse : RespondBase
    {
        //** MemberData *****************
        private PageAnnotations[] annotations;


        //** Constructors ***************
        public AnnotationsUpdateResponse() : base() { }
        /// <summary>
        /// Derives from RespondBase rather than RenderRespond, unlike the two annotation get
        /// responses.
        /// </summary>
        public AnnotationsUpdateResponse(UserInfo userInfo) : base(userInfo) { }
        public AnnotationsUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        //** Properties *****************
        [DataMember]
        public PageAnnotations[] PageAnnotations
        {
            get { return annotations; }
            set { annotations = value; }
        }
    }



    #region Image Edit

    /// <summary>
    /// Changes one page of one version by AddAngle; [DataContract] is not inherited, so each class
    /// here needs its own attribute to be serialized as a contract.
    /// </summary>
    [DataContract]
    public class RotateDocumentPageRequest : RequestBase
    {
        private Guid databaseid;
        private Guid versionid;
        /// <summary>
        /// Both ints keep their default of 0 when a message omits them, because none of these
        /// members sets IsRequired.
        /// </summary>
        private int addAngle;
        private int pageToRotate;

        [DataMember]
        public Guid DatabaseId
        {
            get { return databaseid; }
            set { databaseid = value; }
        }

        [DataMember]
        public Guid VersionId
        {
            get { return versionid; }
            set { versionid = value; }
        }

        [DataMember]
        public int AddAngle
        {
            get { return addAngle; }
            set { addAngle = value; }
        }

        [DataMember]
        public int PageToRotate
        {
            get { return pageToRotate; }
            set { pageToRotate = value; }
        }

    }
    /// <summary>
    /// Holds the same identifiers as RotateDocumentPageRequest but moves the page number and angle
    /// into items, so two pages that need different AddAngle values become two entries in
    /// PageItems.
    /// </summary>
    [DataContract]
    public class RotateDocumentBatchPagesRequest : RequestBase
    {
        private Guid databaseid;
        private Guid versionid;
        private RotateDocumentBatchPagesItem[] pgItems;

        [DataMember]
        public Guid DatabaseId
        {
            get { return databaseid; }
            set { databaseid = value; }
        }

        [DataMember]
        public Guid VersionId
        {
            get { return versionid; }
            set { versionid = value; }
        }

        [DataMember]
        public RotateDocumentBatchPagesItem[] PageItems
        {
            get { return pgItems; }
            set { pgItems = value; }
        }

    }

    [DataContract]
    public class ImageEnhanceDocumentPageRequest : RequestBase
    {
        private Guid databaseid;
        private Guid versionid;
        /// <summary>
        /// The field name differs, but the member is serialized as PageItems, the same name the
        /// batch rotation request uses.
        /// </summary>
        private EnhanceDocumentPagesItem[] imageEnhanceItem;

        [DataMember]
        public Guid DatabaseId
        {
            get { return databaseid; }
            set { databaseid = value; }
        }

        [DataMember]
        public Guid VersionId
        {
            get { return versionid; }
            set { versionid = value; }
        }

        [DataMember]
        public EnhanceDocumentPagesItem[] PageItems
        {
            get { return imageEnhanceItem; }
            set { imageEnhanceItem = value; }
        }

    }

    /// <summary>
    /// Has no base class, so an item carries only its two numbers; the database and version come
    /// from the request that holds the array.
    /// </summary>
    [DataContract]
    public class RotateDocumentBatchPagesItem
    {
        private int addAngle;
        private int pageToRotate;

        [DataMember]
        public int AddAngle
        {
            get { return addAngle; }
            set { addAngle = value; }
        }

        [DataMember]
        public int PageToRotate
        {
            get { return pageToRotate; }
            set { pageToRotate = value; }
        }

    }
    [DataContract]
    public class EnhanceDocumentPagesItem
    {
        /// <summary>
        /// Each item pairs one settings object with one page number, so pages in the same request
        /// can be given different settings.
        /// </summary>
        private ImageEnhancementSettings imageEnhanceSettings;
        private int pageToEnhance;

        [DataMember]
        public ImageEnhancementSettings ImageEnhanceSettings
        {
            get { return imageEnhanceSettings; }
            set { imageEnhanceSettings = value; }
        }

        [DataMember]
        public int PageToEnhance
        {
            get { return pageToEnhance; }
            set { pageToEnhance = value; }
        }

    }
    /// <summary>
    /// Declares no data of its own; any outcome it reports comes from RespondBase through the
    /// forwarded constructor arguments.
    /// </summary>
    [DataContract]
    public class RotateDocumentPageResponse : RespondBase
    {
        //** Constructors ***************
        public RotateDocumentPageResponse() : base() { }
        public RotateDocumentPageResponse(UserInfo userInfo) : base(userInfo) { }
        public RotateDocumentPageResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

    }

    /// <summary>
    /// Like RotateDocumentPageResponse, adds no members to RespondBase and only forwards its
    /// constructor arguments.
    /// </summary>
    [DataContract]
    public class ImageEnhanceDocumentPageResponse : RespondBase
    {
        //** Constructors ***************
        public ImageEnhanceDocumentPageResponse() : base() { }
        public ImageEnhanceDocumentPageResponse(UserInfo userInfo) : base(userInfo) { }
        public ImageEnhanceDocumentPageResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

    }
    #endregion
}
