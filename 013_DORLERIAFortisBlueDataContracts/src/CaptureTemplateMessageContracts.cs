/*
 * Request and response contracts for deleting, updating, creating and running capture templates.
 * Delete is keyed by a template Guid. Update and create send a full CaptureTemplate, and each of
 * their responses carries a CaptureTemplate back. Run sends a template together with database,
 * version and destination Guids, and it receives a DocumentResults object. Every response forwards
 * user and result information to RespondBase through its constructors, and only DataMember
 * properties are serialized.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class CaptureTemplateDeleteRequest : RequestBase
    {
        /// <summary>
        /// When it is left unset this is Guid.Empty, and nothing in the class rejects that key.
        /// </summary>
        private Guid templateID;

        [DataMember]
        public Guid TemplateID { get { return templateID; } set { templateID = value; } }
    }

    [DataContract]
    public class CaptureTemplateDeleteResponse : RespondBase
    {
        public CaptureTemplateDeleteResponse() { }
        public CaptureTemplateDeleteResponse(UserInfo userInfo) : base(userInfo){}
        public CaptureTemplateDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo){}
    }

    [DataContract]
    public class CaptureTemplateUpdateRequest : RequestBase
    {
        private CaptureTemplate templateDefinition;

        [DataMember]
        public CaptureTemplate TemplateDefinition{get{return templateDefinition;}set{templateDefinition = value;}}
    }

    [DataContract]
    public class CaptureTemplateUpdateResponse : RespondBase
    {
        /// <summary>
        /// Null unless the handler assigns it, in which case the caller gets no template back.
        /// </summary>
        private CaptureTemplate templateDefinition;
        public CaptureTemplateUpdateResponse(){}
        public CaptureTemplateUpdateResponse(UserInfo userInfo) : base(userInfo){}
        public CaptureTemplateUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo){}

        [DataMember]
        public CaptureTemplate TemplateDefinition { get { return templateDefinition; } set { templateDefinition = value; } }
    }

    [DataContract]
    public class CaptureTemplateCreateRequest : RequestBase
    {
        private CaptureTemplate templateDefinition;

        [DataMember]
        public CaptureTemplate TemplateDefinition { get { return templateDefinition; } set { templateDefinition = value; } }
    }

    [DataContract]
    public class CaptureTemplateCreateResponse : RespondBase
    {
        /// <summary>
        /// The create response has its own template field, separate from the one in the request,
        /// and it stays null until it is set.
        /// </summary>
        private CaptureTemplate templateDefinition;

        public CaptureTemplateCreateResponse() { }
        public CaptureTemplateCreateResponse(UserInfo userInfo) : base(userInfo){}
        public CaptureTemplateCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo){}

        [DataMember]
        public CaptureTemplate TemplateDefinition { get { return templateDefinition; } set { templateDefinition = value; } }
    }

    [DataContract]
    public class CaptureTemplateRunRequest : RequestBase
    {
        /// <summary>
        /// The template definition is sent inline next to four independent Guids. Because the
        /// source database and the destination database are separate fields, they may hold
        /// different values, and any of them left unset is Guid.Empty.
        /// </summary>
        private CaptureTemplate templateDefinition;
        private Guid databaseId;
        private Guid versionId;
        private Guid destinationTypeId;
        private Guid destinationDatabaseId;

        [DataMember]
        public CaptureTemplate TemplateDefinition { get { return templateDefinition; } set { templateDefinition = value; } }
        [DataMember]
        public Guid DatabaseId { get { return databaseId; } set { databaseId = value; } }
        [DataMember]
        public Guid VersionId { get { return versionId; } set { versionId = value; } }
        [DataMember]
        public Guid DestinationTypeId { get { return destinationTypeId; } set { destinationTypeId = value; } }
        [DataMember]
        public Guid DestinationDatabaseId { get { return destinationDatabaseId; } set { destinationDatabaseId = value; } }
    }

    [DataContract]
    public class CaptureTemplateRunResponse : RespondBase
    {
        /// <summary>
        /// The outcome of the run comes back as a single DocumentResults object, which stays null
        /// until it is assigned.
        /// </summary>
        private DocumentResults document;

        public CaptureTemplateRunResponse() { }
        public CaptureTemplateRunResponse(UserInfo userInfo) : base(userInfo){}
        public CaptureTemplateRunResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo){}

        [DataMember]
        public DocumentResults Document { get { return document; } set { document = value; } }
    }
}
