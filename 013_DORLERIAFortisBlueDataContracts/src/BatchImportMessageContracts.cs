/*
 * Message contracts for creating, deleting, reading, listing, updating and running batch import
 * tasks. Each operation pairs a request class derived from RequestBase with a response class
 * derived from RespondBase. Requests carry either a whole BatchImportInfo or a Guid key. Responses
 * add only their own payload to what RespondBase holds: one BatchImportInfo, an array of them, or
 * a count of imported documents. Because every class is marked DataContract, only properties
 * marked DataMember are serialized, so a new property without that attribute is silently left out
 * of the message.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using DORLERIA.FortisBlue.DataContracts;
using System;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region Create Batch Import Task

	/// <summary>
	/// Create request: the whole BatchImportInfo travels in the message, and nothing in this class
	/// rejects a null value.
	/// </summary>
	[DataContract]
    public class BatchImportTaskCreateRequest : RequestBase
	{
        private BatchImportInfo batchImport;

        [DataMember]
        public BatchImportInfo BatchImportInfo
        {
            get { return batchImport; }
            set { batchImport = value; }
        }
    }

    [DataContract]
    public class BatchImportTaskCreateResponse : RespondBase
    {
        /// <summary>
        /// The parameterless constructor leaves user and result data to RespondBase's own
        /// parameterless constructor. The other two pass their arguments straight through, and
        /// every response in this file repeats the same three forms.
        /// </summary>
        public BatchImportTaskCreateResponse() { }
        public BatchImportTaskCreateResponse(UserInfo userInfo) : base(userInfo) { }
        public BatchImportTaskCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

	#endregion
	
	#region Delete Batch Import Task

	[DataContract]
    public class BatchImportTaskDeleteRequest : RequestBase
    {
        /// <summary>
        /// An unset Guid is Guid.Empty, so a request whose TaskID is never assigned sends
        /// Guid.Empty as its key.
        /// </summary>
        private Guid taskID;

        [DataMember]
        public Guid TaskID
        {
            get { return taskID; }
            set { taskID = value; }
        }
    }
    
    [DataContract]
    public class BatchImportTaskDeleteResponse : RespondBase
    {
        public BatchImportTaskDeleteResponse() { }
        public BatchImportTaskDeleteResponse(UserInfo userInfo) : base(userInfo) { }
        public BatchImportTaskDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

	#endregion
	
	#region Get Batch Import Task

	[DataContract]
    public class BatchImportTaskGetRequest : RequestBase
    {
        private Guid taskID;

        [DataMember]
        public Guid TaskID
        {
            get { return taskID; }
            set { taskID = value; }
        }
    }

    [DataContract]
    public class BatchImportTaskGetResponse : RespondBase
    {
        /// <summary>
        /// Null until the handler assigns it, so a caller should check it before reading task
        /// details.
        /// </summary>
        private BatchImportInfo batchImportInfo;

        public BatchImportTaskGetResponse() { }
        public BatchImportTaskGetResponse(UserInfo userInfo) : base(userInfo) { }
        public BatchImportTaskGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public BatchImportInfo BatchImportInfo
        {
            get { return batchImportInfo; }
            set { batchImportInfo = value; }
        }
    }

	#endregion
	
	#region Get List of Batch Import Tasks

	/// <summary>
	/// Filters the list by database and type; an unset filter goes out as Guid.Empty, which these
	/// classes treat like any other value.
	/// </summary>
	[DataContract]
    public class BatchImportTaskGetListRequest : RequestBase
    {
        private Guid databaseId;
        private Guid typeId;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid TypeID
        {
            get { return typeId; }
            set { typeId = value; }
        }
    }

    [DataContract]
    public class BatchImportTaskGetListResponse : RespondBase
    {
        /// <summary>
        /// Null and an empty array serialize differently, so code reading the list should handle
        /// both.
        /// </summary>
        private BatchImportInfo[] batchImportInfo;

        public BatchImportTaskGetListResponse() { }
        public BatchImportTaskGetListResponse(UserInfo userInfo) : base(userInfo) { }
        public BatchImportTaskGetListResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public BatchImportInfo[] BatchImportInfo
        {
            get { return batchImportInfo; }
            set { batchImportInfo = value; }
        }
    }

	#endregion

	#region Update Batch Import Task

	/// <summary>
	/// Update request sends a whole BatchImportInfo, the same shape as the create request.
	/// </summary>
	[DataContract]
    public class BatchImportTaskUpdateRequest : RequestBase
	{
        private BatchImportInfo batchImport;

        [DataMember]
        public BatchImportInfo BatchImportInfo
        {
            get { return batchImport; }
            set { batchImport = value; }
        }
    }

    [DataContract]
    public class BatchImportTaskUpdateResponse : RespondBase
    {
        public BatchImportTaskUpdateResponse() { }
        public BatchImportTaskUpdateResponse(UserInfo userInfo) : base(userInfo) { }
        public BatchImportTaskUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

	#endregion
	
	#region Run Batch Import Task

	/// <summary>
	/// Run request also sends the full BatchImportInfo rather than only a task Guid.
	/// </summary>
	[DataContract]
    public class BatchImportTaskRunRequest : RequestBase
	{
        private BatchImportInfo batchImport;

        [DataMember]
        public BatchImportInfo BatchImportInfo
        {
            get { return batchImport; }
            set { batchImport = value; }
        }
    }

    [DataContract]
    public class BatchImportTaskRunResponse : RespondBase
    {
        /// <summary>
        /// Defaults to 0, so a response built by any of its constructors reports 0 imported
        /// documents until the value is assigned.
        /// </summary>
        private int numDocsImported;

        [DataMember]
        public int NumDocsImported
        {
            get { return numDocsImported; }
            set { numDocsImported = value; }
        }

        public BatchImportTaskRunResponse() { }
        public BatchImportTaskRunResponse(UserInfo userInfo) : base(userInfo) { }
        public BatchImportTaskRunResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

	#endregion
}
