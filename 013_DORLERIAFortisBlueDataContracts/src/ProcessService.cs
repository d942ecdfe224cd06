/*
 * Defines request and response contracts for client process operations: listing, creating,
 * updating, deleting, fetching one process, fetching its queries, running one rule with prompt
 * data, running a set of processes, and running all. Every request names a database by Guid. Most
 * requests also add a process or rule id, a Process object or an id array. Responses return
 * Process data or a Query array, or carry nothing beyond RespondBase. Every response type has the
 * same three constructors, which only pass UserInfo and ResultInfo to the base.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.DataContracts
{
    #region Client.Process

    #region GetList

    /// <summary>
    /// Lists the processes of the database named by DatabaseId. This casing differs from the
    /// DatabaseID used by the other process requests, and each data member takes its property's
    /// name.
    /// </summary>
    [DataContract]
    public class ProcessGetListRequest : RequestBase
    {
        Guid databaseId;

        [DataMember]
        public Guid DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }
    }

    /// <summary>
    /// Processes stays null until assigned, so a receiver should check it before iterating.
    /// </summary>
    [DataContract]
    public class ProcessGetListResponse : RespondBase
    {
        private Process[] processes;

        public ProcessGetListResponse()
        {
        }

        public ProcessGetListResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public ProcessGetListResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public Process[] Processes
        {
            get
            {
                return (processes);
            }
            set
            {
                processes = value;
            }
        }
    }

    #endregion GetList

    #region Create

    /// <summary>
    /// Sends a full Process object together with the database it belongs to.
    /// </summary>
    [DataContract]
    public class ProcessCreateRequest : RequestBase
    {
        Guid databaseId;
        /// <summary>
        /// Unlike the get and delete requests, the process travels here as a whole object rather
        /// than as an id.
        /// </summary>
        Process processInfo;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Process ProcessInfo
        {
            get { return processInfo; }
            set { processInfo = value; }
        }

    }

    /// <summary>
    /// Returns a Process under the member name ProcessInfo, though its field is named process.
    /// </summary>
    [DataContract]
    public class ProcessCreateResponse : RespondBase
    {
        private Process process;

        public ProcessCreateResponse()
        {
        }

        public ProcessCreateResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public ProcessCreateResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public Process ProcessInfo
        {
            get
            {
                return process;
            }
            set
            {
                process = value;
            }
        }
    }

    #endregion Create

    #region Update

    /// <summary>
    /// Has the same members as ProcessCreateRequest but is a distinct type, so the two contracts
    /// can change separately.
    /// </summary>
    [DataContract]
    public class ProcessUpdateRequest : RequestBase
    {
        Guid databaseId;
        Process processInfo;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Process ProcessInfo
        {
            get { return processInfo; }
            set { processInfo = value; }
        }

    }

    /// <summary>
    /// Mirrors ProcessCreateResponse, returning one Process in ProcessInfo.
    /// </summary>
    [DataContract]
    public class ProcessUpdateResponse : RespondBase
    {
        private Process process;

        public ProcessUpdateResponse()
        {
        }

        public ProcessUpdateResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public ProcessUpdateResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public Process ProcessInfo
        {
            get
            {
                return process;
            }
            set
            {
                process = value;
            }
        }
    }

    #endregion Update

    #region Delete

    /// <summary>
    /// Names the process by id only, with no Process object sent.
    /// </summary>
    [DataContract]
    public class ProcessDeleteRequest : RequestBase
    {
        Guid databaseId;
        Guid processID;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid ProcessID
        {
            get { return processID; }
            set { processID = value; }
        }
    }

    /// <summary>
    /// Has no members of its own, so any outcome is reported only through what RespondBase holds.
    /// </summary>
    [DataContract]
    public class ProcessDeleteResponse : RespondBase
    {
        public ProcessDeleteResponse()
        {
        }

        public ProcessDeleteResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public ProcessDeleteResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }

    #endregion Delete

    #region GetInfo

    /// <summary>
    /// Carries the same two ids as ProcessDeleteRequest and is used to fetch one process.
    /// </summary>
    [DataContract]
    public class ProcessGetRequest : RequestBase
    {
        Guid databaseId;
        Guid processID;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid ProcessID
        {
            get { return processID; }
            set { processID = value; }
        }
    }

    /// <summary>
    /// Returns the process in ProcessInfo, the same member name the create and update responses
    /// use.
    /// </summary>
    [DataContract]
    public class ProcessGetResponse : RespondBase
    {
        private Process process;

        public ProcessGetResponse()
        {
        }

        public ProcessGetResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public ProcessGetResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public Process ProcessInfo
        {
            get
            {
                return process;
            }
            set
            {
                process = value;
            }
        }
    }

    #endregion GetInfo

    #region GetQueries

    /// <summary>
    /// Asks for the queries of one process. Its field is processId, unlike processID in the delete
    /// and get requests, but all three map to the ProcessID member.
    /// </summary>
    [DataContract]
    public class ProcessGetQueriesRequest : RequestBase
    {
        Guid databaseId;
        Guid processId;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid ProcessID
        {
            get { return processId; }
            set { processId = value; }
        }
    }

    /// <summary>
    /// Returns a Query array that is null until assigned.
    /// </summary>
    [DataContract]
    public class ProcessGetQueriesResponse : RespondBase
    {
        private Query[] queries;

        public ProcessGetQueriesResponse()
        {
        }

        public ProcessGetQueriesResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public ProcessGetQueriesResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public Query[] Queries
        {
            get
            {
                return (queries);
            }
            set
            {
                queries = value;
            }
        }
    }

    #endregion GetQueries

    #region ProcessRuleRun

    /// <summary>
    /// Runs a single rule named by ProcessRuleID rather than a process id, with QueryPrompts
    /// supplying the prompt values.
    /// </summary>
    [DataContract]
    public class ProcessRuleRunRequest : RequestBase
    {
        Guid databaseId;
        Guid processRuleID;
        QueryPrompts promptData;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid ProcessRuleID
        {
            get { return processRuleID; }
            set { processRuleID = value; }
        }
        
        /// <summary>
        /// QueryGetTypesAndPromptsResponse returns this same QueryPrompts type, so prompts fetched
        /// there fit here. PromptData may be left null, since nothing here requires it.
        /// </summary>
        [DataMember]
        public QueryPrompts PromptData
        {
            get { return promptData; }
            set { promptData = value; }
        }

    }

    /// <summary>
    /// Carries no result data of its own, so the outcome is only in RespondBase.
    /// </summary>
    [DataContract]
    public class ProcessRuleRunResponse : RespondBase
    {
        public ProcessRuleRunResponse()
        {
        }

        public ProcessRuleRunResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public ProcessRuleRunResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }

    #endregion ProcessRuleRun

    #region Run

    /// <summary>
    /// Runs several processes in one call from a Guid array. An empty or null array and duplicate
    /// ids are passed on as given.
    /// </summary>
    [DataContract]
    public class ProcessRunRequest : RequestBase
    {
        Guid databaseId;
        Guid[] processIDs;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid[] ProcessIDs
        {
            // The setter stores the caller's array reference, so later changes to that array show
            // through this property.
            get { return processIDs; }
            set { processIDs = value; }
        }

    }

    /// <summary>
    /// Adds nothing to RespondBase.
    /// </summary>
    [DataContract]
    public class ProcessRunResponse : RespondBase
    {
        public ProcessRunResponse()
        {
        }

        public ProcessRunResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public ProcessRunResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }

    #endregion Run

    #region RunAll

    /// <summary>
    /// Only the database id is sent, so the caller has no member for choosing which processes run.
    /// </summary>
    [DataContract]
    public class ProcessRunAllRequest : RequestBase
    {
        Guid databaseId;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

    }

    /// <summary>
    /// Adds nothing beyond RespondBase, like ProcessRunResponse.
    /// </summary>
    [DataContract]
    public class ProcessRunAllResponse : RespondBase
    {
        public ProcessRunAllResponse()
        {
        }

        public ProcessRunAllResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public ProcessRunAllResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }

    #endregion RunAll

    #endregion
}
