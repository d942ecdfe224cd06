namespace UserClient.AdminWCFService {
    using DORLERIA.FortisBlue.DataContracts;
    using GetInitialTaskListToMonitorJSONGenericRequest = DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.GetInitialTaskListToMonitorJSONGenericRequest;
    using GetInitialTaskListToMonitorJSONGenericResponse = DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.GetInitialTaskListToMonitorJSONGenericResponse;

    /// <summary>
    /// Administration service proxy implementation.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AdministrationServiceClient : System.ServiceModel.ClientBase<UserClient.AdminWCFService.IAdministrationService>, UserClient.AdminWCFService.IAdministrationService {
        /// <summary>
        /// Default Constructor - no initialization of service.
        /// </summary>
        public AdministrationServiceClient() {
        }
        /// <summary>
        /// Used to initialize the Service
        /// </summary>
        /// <param name="endpointConfigurationName"></param>
        public AdministrationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        /// <summary>
        /// Used to Initialize the service (second)
        /// </summary>
        /// <param name="endpointConfigurationName">configuration</param>
        /// <param name="remoteAddress">address</param>
        public AdministrationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        /// <summary>
        /// Used to Initialize the service (third)
        /// </summary>
        /// <param name="endpointConfigurationName">configuration</param>
        /// <param name="remoteAddress">endpoint address</param>
        public AdministrationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        /// <summary>
        /// Used to Initialize the service (fourth)
        /// </summary>
        /// <param name="binding">binding used</param>
        /// <param name="remoteAddress">endpoint address</param>
        public AdministrationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Gets the tasks to monitor
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitor(GetInitialTaskListToMonitorJSONGenericRequest request) {
            return base.Channel.GetInitialTaskListToMonitor(request);
        }
        
        /// <summary>
        /// Gets the tasks to monitor in Json format.
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitorJSON(GetInitialTaskListToMonitorJSONGenericRequest request) {
            return base.Channel.GetInitialTaskListToMonitorJSON(request);
        }

        /// <summary>
        /// Used to delete a user
        /// </summary>
        /// <param name="request">request for delete</param>
        /// <returns>the response</returns>
        public UserDeleteResponse UserDelete(UserDeleteRequest request) {
            return base.Channel.UserDelete(request);
        }

        /// <summary>
        /// Used to delete a user
        /// </summary>
        /// <param name="request">user delete request</param>
        /// <returns>user delete response</returns>
        public UserDeleteResponse UserDeleteJSON(UserDeleteRequest request) {
            return base.Channel.UserDeleteJSON(request);
        }
        
        /// <summary>
        /// Used to delete a group
        /// </summary>
        /// <param name="request">delete request</param>
        /// <returns>response</returns>
        public GroupDeleteResponse GroupDelete(GroupDeleteRequest request) {
            return base.Channel.GroupDelete(request);
        }
        
        /// <summary>
        /// Used to delete a group
        /// </summary>
        /// <param name="request">delete request</param>
        /// <returns>response</returns>
        public GroupDeleteResponse GroupDeleteJSON(GroupDeleteRequest request) {
            return base.Channel.GroupDeleteJSON(request);
        }
        
        /// <summary>
        /// Gets deleted users
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DeletedUsersGetResponse DeletedUsersGet(DeletedUsersGetRequest request) {
            return base.Channel.DeletedUsersGet(request);
        }
        
        /// <summary>
        /// Gets 
        /// deleted users
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>repsonse</returns>
        public DeletedUsersGetResponse DeletedUsersGetJSON(DeletedUsersGetRequest request) {
            return base.Channel.DeletedUsersGetJSON(request);
        }
        
        /// <summary>
        /// Undeletes a user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public UserUnDeleteResponse UserUnDelete(UserUnDeleteRequest request) {
            return base.Channel.UserUnDelete(request);
        }
        
        /// <summary>
        /// Undeletes 
        /// a user
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public UserUnDeleteResponse UserUnDeleteJSON(UserUnDeleteRequest request) {
            return base.Channel.UserUnDeleteJSON(request);
        }
        
        /// <summary>
        /// Used to get tables
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>response</returns>
        public DatabaseLookupTablesGetResponse DatabaseLookupTablesGet(DatabaseLookupTablesGetRequest request) {
            return base.Channel.DatabaseLookupTablesGet(request);
        }
        
        /// <summary>
        /// Used to get tables
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public DatabaseLookupTablesGetResponse DatabaseLookupTablesGetJSON(DatabaseLookupTablesGetRequest request) {
            return base.Channel.DatabaseLookupTablesGetJSON(request);
        }
        
        /// <summary>
        /// Gets lookup columns
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public DatabaseLookupColumnsResponse DatabaseLookupColumnsGet(DatabaseLookupColumnsGetRequest request) {
            return base.Channel.DatabaseLookupColumnsGet(request);
        }
        
        /// <summary>
        /// Gets lookup columns
        /// </summary>
        /// <param name="request">requet</param>
        /// <returns>response</returns>
        public DatabaseLookupColumnsResponse DatabaseLookupColumnsGetJSON(DatabaseLookupColumnsGetRequest request) {
            return base.Channel.DatabaseLookupColumnsGetJSON(request);
        }
        
        /// <summary>
        /// Deletes a queue error
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public QueueErrorDeleteResponse QueueErrorDelete(QueueErrorDeleteRequest request) {
            return base.Channel.QueueErrorDelete(request);
        }
        
        /// <summary>
        /// Deletes a queue error
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public QueueErrorDeleteResponse QueueErrorDeleteJSON(QueueErrorDeleteRequest request) {
            return base.Channel.QueueErrorDeleteJSON(request);
        }
        
        /// <summary>
        /// Gets queue errors
        /// </summary>
        /// <param name="request">a request</param>
        /// <returns>response</returns>
        public QueueErrorGetListResponse QueueErrorGetList(QueueErrorGetListRequest request) {
            return base.Channel.QueueErrorGetList(request);
        }
        
        /// <summary>
        /// Gets queue errors
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public QueueErrorGetListResponse QueueErrorGetListJSON(QueueErrorGetListRequest request) {
            return base.Channel.QueueErrorGetListJSON(request);
        }
        
        /// <summary>
        /// Retries a Queue error
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public QueueErrorRetryResponse QueueErrorRetry(QueueErrorRetryRequest request) {
            return base.Channel.QueueErrorRetry(request);
        }
        
        /// <summary>
        /// Retries a Queue error
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public QueueErrorRetryResponse QueueErrorRetryJSON(QueueErrorRetryRequest request) {
            return base.Channel.QueueErrorRetryJSON(request);
        }
        
        /// <summary>
        /// Retries all queue errors
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>response</returns>
        public QueueErrorRetryAllResponse QueueErrorRetryAll(QueueErrorRetryAllRequest request) {
            return base.Channel.QueueErrorRetryAll(request);
        }
        
        /// <summary>
        /// Retries all queue errors
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public QueueErrorRetryAllResponse QueueErrorRetryAllJSON(QueueErrorRetryAllRequest request) {
            return base.Channel.QueueErrorRetryAllJSON(request);
        }
        
        /// <summary>
        /// Deletes all
        /// queue errors
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public QueueErrorDeleteAllResponse QueueErrorDeleteAll(QueueErrorDeleteAllRequest request) {
            return base.Channel.QueueErrorDeleteAll(request);
        }
        
        /// <summary>
        /// Deletes all queue
        /// errors
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public QueueErrorDeleteAllResponse QueueErrorDeleteAllJSON(QueueErrorDeleteAllRequest request) {
            return base.Channel.QueueErrorDeleteAllJSON(request);
        }
        
        /// <summary>
        /// Creates a workflow history entry
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreate(WorkflowRunHistoryEntryCreateRequest request) {
            return base.Channel.WorkflowRunHistoryEntryCreate(request);
        }
        
        /// <summary>
        /// Creates a workflow history entry
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreateJSON(WorkflowRunHistoryEntryCreateRequest request) {
            return base.Channel.WorkflowRunHistoryEntryCreateJSON(request);
        }
        
        /// <summary>
        /// Updates a workflow history entry
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdate(WorkflowRunHistoryEntryUpdateRequest request) {
            return base.Channel.WorkflowRunHistoryEntryUpdate(request);
        }
        
        /// <summary>
        /// Updates a workflow history entry
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdateJSON(WorkflowRunHistoryEntryUpdateRequest request) {
            return base.Channel.WorkflowRunHistoryEntryUpdateJSON(request);
        }
        
        /// <summary>
        /// Gets the 
        /// workflow history entries
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public WorkflowRunHistoryGetResponse WorkflowRunHistoryGet(WorkflowRunHistoryGetRequest request) {
            return base.Channel.WorkflowRunHistoryGet(request);
        }
        
        /// <summary>
        /// Gets the 
        /// workflow history entries
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public WorkflowRunHistoryGetResponse WorkflowRunHistoryGetJSON(WorkflowRunHistoryGetRequest request) {
            return base.Channel.WorkflowRunHistoryGetJSON(request);
        }
        
        /// <summary>
        /// Deletes the workflow history entry
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDelete(WorkflowRunHistoryEntryDeleteRequest request) {
            return base.Channel.WorkflowRunHistoryEntryDelete(request);
        }
        
        /// <summary>
        /// Deletes the workflow history entry
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDeleteJSON(WorkflowRunHistoryEntryDeleteRequest request) {
            return base.Channel.WorkflowRunHistoryEntryDeleteJSON(request);
        }
        
        /// <summary>
        /// Creates a workflow-specific
        /// audit event
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public WorkflowAuditEventCreateResponse WorkflowAuditEventCreate(WorkflowAuditEventCreateRequest request) {
            return base.Channel.WorkflowAuditEventCreate(request);
        }
        
        /// <summary>
        /// Creates a workflow-specific
        /// audit event
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public WorkflowAuditEventCreateResponse WorkflowAuditEventCreateJSON(WorkflowAuditEventCreateRequest request) {
            return base.Channel.WorkflowAuditEventCreateJSON(request);
        }
        
        /// <summary>
        /// Checks the authorization of a
        /// SharePoint server
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointServerAuthorizedResponse SharePointServerAuthorized(SharePointServerAuthorizedRequest request) {
            return base.Channel.SharePointServerAuthorized(request);
        }
        
        /// <summary>
        /// Checks the authorization of a
        /// SharePoint server
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointServerAuthorizedResponse SharePointServerAuthorizedJSON(SharePointServerAuthorizedRequest request) {
            return base.Channel.SharePointServerAuthorizedJSON(request);
        }
        
        /// <summary>
        /// Runs the full text reindex job
        /// </summary>
        /// <param name="request">the request</param>
        public void FullTextReIndex(FTReIndexTaskRunRequest request) {
            base.Channel.FullTextReIndex(request);
        }
        
        /// <summary>
        /// Runs a full text reindex task (JSON)
        /// </summary>
        /// <param name="request">the request</param>
        public void FullTextReIndexJSON(FTReIndexTaskRunRequest request) {
            base.Channel.FullTextReIndexJSON(request);
        }
        
        /// <summary>
        /// Adds a full text reindex task.
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FTReIndexTaskCreateResponse FTReIndexTaskCreate(FTReIndexTaskCreateRequest request) {
            return base.Channel.FTReIndexTaskCreate(request);
        }
        
        /// <summary>
        /// Adds
        /// a full text reindex task.
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FTReIndexTaskCreateResponse FTReIndexTaskCreateJSON(FTReIndexTaskCreateRequest request) {
            return base.Channel.FTReIndexTaskCreateJSON(request);
        }
        
        /// <summary>
        /// Deletes a full text reindex task
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public FTReIndexTaskDeleteResponse FTReIndexTaskDelete(FTReIndexTaskDeleteRequest request) {
            return base.Channel.FTReIndexTaskDelete(request);
        }
        
        /// <summary>
        /// Deletes a full 
        /// text reindex task
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public FTReIndexTaskDeleteResponse FTReIndexTaskDeleteJSON(FTReIndexTaskDeleteRequest request) {
            return base.Channel.FTReIndexTaskDeleteJSON(request);
        }
        
        /// <summary>
        /// Gets a full text reindex task
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FTReIndexTaskGetResponse FTReIndexTaskGet(FTReIndexTaskGetRequest request) {
            return base.Channel.FTReIndexTaskGet(request);
        }
        
        /// <summary>
        /// Gets a full 
        /// text reindex task
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FTReIndexTaskGetResponse FTReIndexTaskGetJSON(FTReIndexTaskGetRequest request) {
            return base.Channel.FTReIndexTaskGetJSON(request);
        }
        
        /// <summary>
        /// Gets a list of full text reindex tasks
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FTReIndexTaskGetListResponse FTReIndexTaskGetList(FTReIndexTaskGetListRequest request) {
            return base.Channel.FTReIndexTaskGetList(request);
        }
        
        /// <summary>
        /// Gets a list of 
        /// full text reindex tasks (JSON)
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FTReIndexTaskGetListResponse FTReIndexTaskGetListJSON(FTReIndexTaskGetListRequest request) {
            return base.Channel.FTReIndexTaskGetListJSON(request);
        }
        
        /// <summary>
        /// Updates a full text reindex task.
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public FTReIndexTaskUpdateResponse FTReIndexTaskUpdate(FTReIndexTaskUpdateRequest request) {
            return base.Channel.FTReIndexTaskUpdate(request);
        }
        
        /// <summary>
        /// Updates a full 
        /// text reindex task.
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public FTReIndexTaskUpdateResponse FTReIndexTaskUpdateJSON(FTReIndexTaskUpdateRequest request) {
            return base.Channel.FTReIndexTaskUpdateJSON(request);
        }

        /// <summary>
        /// Gets a list of activities.
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>response</returns>
        public ActivitiesGetListResponse ActivitiesGetList(ActivitiesGetListRequest request) {
            return base.Channel.ActivitiesGetList(request);
        }

        /// <summary>
        /// Gets a list of activities (JSON)
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public ActivitiesGetListResponse ActivitiesGetListJSON(ActivitiesGetListRequest request) {
            return base.Channel.ActivitiesGetListJSON(request);
        }
        
        /// <summary>
        /// Gets the server folder tree for dialog list selection.
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>response</returns>
        public ServerFolderGetListResponse GetServerFolderStructure(ServerFolderGetListRequest request) {
            return base.Channel.GetServerFolderStructure(request);
        }
        
        /// <summary>
        /// Gets the server folder tree for dialog list selection (JSON)
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public ServerFolderGetListResponse GetServerFolderStructureJSON(ServerFolderGetListRequest request) {
            return base.Channel.GetServerFolderStructureJSON(request);
        }
        
        /// <summary>
        /// Creates a new server folder
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public ServerFolderCreateResponse CreateServerFolder(ServerFolderCreateRequest request) {
            return base.Channel.CreateServerFolder(request);
        }
        
        /// <summary>
        /// Creates a new server folder
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public ServerFolderCreateResponse CreateServerFolderJSON(ServerFolderCreateRequest request) {
            return base.Channel.CreateServerFolderJSON(request);
        }
        
        /// <summary>
        /// Creates a new user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public UserCreateResponse UserCreate(UserCreateRequest request) {
            return base.Channel.UserCreate(request);
        }
        
        /// <summary>
        /// Creates a new user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public UserCreateResponse UserCreateJSON(UserCreateRequest request) {
            return base.Channel.UserCreateJSON(request);
        }
        
        /// <summary>
        /// Updates a user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public UserUpdateResponse UserUpdate(UserUpdateRequest request) {
            return base.Channel.UserUpdate(request);
        }
        
        /// <summary>
        /// Updates a user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public UserUpdateResponse UserUpdateJSON(UserUpdateRequest request) {
            return base.Channel.UserUpdateJSON(request);
        }
        
        /// <summary>
        /// Gets a user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public UserGetResponse UserGet(UserGetRequest request) {
            return base.Channel.UserGet(request);
        }
        
        /// <summary>
        /// Gets a user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public UserGetResponse UserGetJSON(UserGetRequest request) {
            return base.Channel.UserGetJSON(request);
        }
        
        /// <summary>
        /// Creates a group
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupCreateResponse GroupCreate(GroupCreateRequest request) {
            return base.Channel.GroupCreate(request);
        }
        
        /// <summary>
        /// Creates a group
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupCreateResponse GroupCreateJSON(GroupCreateRequest request) {
            return base.Channel.GroupCreateJSON(request);
        }
        
        /// <summary>
        /// Updates a group
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupUpdateResponse GroupUpdate(GroupUpdateRequest request) {
            return base.Channel.GroupUpdate(request);
        }
        
        /// <summary>
        /// Updates a group
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupUpdateResponse GroupUpdateJSON(GroupUpdateRequest request) {
            return base.Channel.GroupUpdateJSON(request);
        }
        
        /// <summary>
        /// Gets a group
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupGetResponse GroupGet(GroupGetRequest request) {
            return base.Channel.GroupGet(request);
        }
        
        /// <summary>
        /// Gets a group
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupGetResponse GroupGetJSON(GroupGetRequest request) {
            return base.Channel.GroupGetJSON(request);
        }
        
        /// <summary>
        /// Gets an inbox
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxGetResponse InboxGet(InboxGetRequest request) {
            return base.Channel.InboxGet(request);
        }
        
        /// <summary>
        /// Gets an inbox
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxGetResponse InboxGetJSON(InboxGetRequest request) {
            return base.Channel.InboxGetJSON(request);
        }
        
        /// <summary>
        /// Gets License Info
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public LicenseInfoGetResponse LicenseInfoGet(LicenseInfoGetRequest request) {
            return base.Channel.LicenseInfoGet(request);
        }
        
        /// <summary>
        /// Gets License Info
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public LicenseInfoGetResponse LicenseInfoGetJSON(LicenseInfoGetRequest request) {
            return base.Channel.LicenseInfoGetJSON(request);
        }
        
        /// <summary>
        /// Sets reserved license number
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ReservedLicensesSetResponse ReservedLicensesSet(ReservedLicensesSetRequest request) {
            return base.Channel.ReservedLicensesSet(request);
        }
        
        /// <summary>
        /// Sets reserved license number
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ReservedLicensesSetResponse ReservedLicensesSetJSON(ReservedLicensesSetRequest request) {
            return base.Channel.ReservedLicensesSetJSON(request);
        }
        
        /// <summary>
        /// Gets
        /// the reserved license number
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public ReservedLicensesGetResponse ReservedLicensesGet(ReservedLicensesGetRequest request) {
            return base.Channel.ReservedLicensesGet(request);
        }
        
        /// <summary>
        /// Gets
        /// the reserved license number
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public ReservedLicensesGetResponse ReservedLicensesGetJSON(ReservedLicensesGetRequest request) {
            return base.Channel.ReservedLicensesGetJSON(request);
        }
        
        /// <summary>
        /// Gets a SharePoint Repository
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointRepositoryGetResponse SharePointRepositoryGet(SharePointRepositoryGetRequest request) {
            return base.Channel.SharePointRepositoryGet(request);
        }
        
        /// <summary>
        /// Gets a SharePoint Repository
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointRepositoryGetResponse SharePointRepositoryGetJSON(SharePointRepositoryGetRequest request) {
            return base.Channel.SharePointRepositoryGetJSON(request);
        }
        
        /// <summary>
        /// Gets a list of SharePoint repositories
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointRepositoryGetListResponse SharePointRepositoryGetList(SharePointRepositoryGetListRequest request) {
            return base.Channel.SharePointRepositoryGetList(request);
        }
        
        /// <summary>
        /// Gets a list of SharePoint repositories
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointRepositoryGetListResponse SharePointRepositoryGetListJSON(SharePointRepositoryGetListRequest request) {
            return base.Channel.SharePointRepositoryGetListJSON(request);
        }
        
        /// <summary>
        /// Sets a SharePoint repository
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointRepositorySetResponse SharePointRepositorySet(SharePointRepositorySetRequest request) {
            return base.Channel.SharePointRepositorySet(request);
        }
        
        /// <summary>
        /// Sets a SharePoint repository
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointRepositorySetResponse SharePointRepositorySetJSON(SharePointRepositorySetRequest request) {
            return base.Channel.SharePointRepositorySetJSON(request);
        }
        
        /// <summary>
        /// Deletes a SharePoint repository
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointRepositoryDeleteResponse SharePointRepositoryDelete(SharePointRepositoryDeleteRequest request) {
            return base.Channel.SharePointRepositoryDelete(request);
        }
        
        /// <summary>
        /// Deletes a SharePoint repository
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointRepositoryDeleteResponse SharePointRepositoryDeleteJSON(SharePointRepositoryDeleteRequest request) {
            return base.Channel.SharePointRepositoryDeleteJSON(request);
        }
        
        /// <summary>
        /// Gets all the fields mappings on the system
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointMappingsGetAllResponse SharePointMappingsGetAll(SharePointMappingsGetAllRequest request) {
            return base.Channel.SharePointMappingsGetAll(request);
        }
        
        /// <summary>
        /// Gets all the fields mappings on the system
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointMappingsGetAllResponse SharePointMappingsGetAllJSON(SharePointMappingsGetAllRequest request) {
            return base.Channel.SharePointMappingsGetAllJSON(request);
        }
        
        /// <summary>
        /// Creates a SharePoint field mapping
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointMappingCreateResponse SharePointMappingCreate(SharePointMappingCreateRequest request) {
            return base.Channel.SharePointMappingCreate(request);
        }
        
        /// <summary>
        /// Creates a SharePoint field mapping
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointMappingCreateResponse SharePointMappingCreateJSON(SharePointMappingCreateRequest request) {
            return base.Channel.SharePointMappingCreateJSON(request);
        }
        
        /// <summary>
        /// Modifies a SharePoint field mapping
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointMappingModifyResponse SharePointMappingModify(SharePointMappingModifyRequest request) {
            return base.Channel.SharePointMappingModify(request);
        }
        
        /// <summary>
        /// Modifies a SharePoint field mapping
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointMappingModifyResponse SharePointMappingModifyJSON(SharePointMappingModifyRequest request) {
            return base.Channel.SharePointMappingModifyJSON(request);
        }
        
        /// <summary>
        /// Deletes a SharePoint field mapping
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointMappingDeleteResponse SharePointMappingDelete(SharePointMappingDeleteRequest request) {
            return base.Channel.SharePointMappingDelete(request);
        }
        
        /// <summary>
        /// Deletes a SharePoint field mapping
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointMappingDeleteResponse SharePointMappingDeleteJSON(SharePointMappingDeleteRequest request) {
            return base.Channel.SharePointMappingDeleteJSON(request);
        }
        
        /// <summary>
        /// Gets a single SharePoint server
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointServerGetResponse SharePointServerGet(SharePointServerGetRequest request) {
            return base.Channel.SharePointServerGet(request);
        }
        
        /// <summary>
        /// Gets a single SharePoint server (JSON)
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointServerGetResponse SharePointServerGetJSON(SharePointServerGetRequest request) {
            return base.Channel.SharePointServerGetJSON(request);
        }
        
        /// <summary>
        /// Gets a list of servers.
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointServerGetListResponse SharePointServerGetList(SharePointServerGetListRequest request) {
            return base.Channel.SharePointServerGetList(request);
        }
        
        /// <summary>
        /// Gets a list of servers.
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointServerGetListResponse SharePointServerGetListJSON(SharePointServerGetListRequest request) {
            return base.Channel.SharePointServerGetListJSON(request);
        }
        
        /// <summary>
        /// Sets a SharePoint server.
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointServerSetResponse SharePointServerSet(SharePointServerSetRequest request) {
            return base.Channel.SharePointServerSet(request);
        }
        
        /// <summary>
        /// Sets a SharePoint server.
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointServerSetResponse SharePointServerSetJSON(SharePointServerSetRequest request) {
            return base.Channel.SharePointServerSetJSON(request);
        }
        
        /// <summary>
        /// Deletes a SharePoint server
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointServerDeleteResponse SharePointServerDelete(SharePointServerDeleteRequest request) {
            return base.Channel.SharePointServerDelete(request);
        }
        
        /// <summary>
        /// Deletes a SharePoint server
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SharePointServerDeleteResponse SharePointServerDeleteJSON(SharePointServerDeleteRequest request) {
            return base.Channel.SharePointServerDeleteJSON(request);
        }
        
        /// <summary>
        /// Gets admin config
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ConfigAdminGetResponse ConfigAdminGet(ConfigAdminGetRequest request) {
            return base.Channel.ConfigAdminGet(request);
        }
        
        /// <summary>
        /// Gets admin config
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ConfigAdminGetResponse ConfigAdminGetJSON(ConfigAdminGetRequest request) {
            return base.Channel.ConfigAdminGetJSON(request);
        }
        
        /// <summary>
        /// Updates admin config
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ConfigAdminUpdateResponse ConfigAdminUpdate(ConfigAdminUpdateRequest request) {
            return base.Channel.ConfigAdminUpdate(request);
        }
        
        /// <summary>
        /// Updates admin config
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ConfigAdminUpdateResponse ConfigAdminUpdateJSON(ConfigAdminUpdateRequest request) {
            return base.Channel.ConfigAdminUpdateJSON(request);
        }
        
        /// <summary>
        /// Gets the system log
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SystemLogGetResponse SystemLogGet(SystemLogGetRequest request) {
            return base.Channel.SystemLogGet(request);
        }
        
        /// <summary>
        /// Gets the system log
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SystemLogGetResponse SystemLogGetJSON(SystemLogGetRequest request) {
            return base.Channel.SystemLogGetJSON(request);
        }
        
        /// <summary>
        /// Deletes the system log
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SystemLogDeleteResponse SystemLogDelete(SystemLogDeleteRequest request) {
            return base.Channel.SystemLogDelete(request);
        }
        
        /// <summary>
        /// Deletes the system log
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SystemLogDeleteResponse SystemLogDeleteJSON(SystemLogDeleteRequest request) {
            return base.Channel.SystemLogDeleteJSON(request);
        }
        
        /// <summary>
        /// Creates an inbox
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxCreateResponse InboxCreate(InboxCreateRequest request) {
            return base.Channel.InboxCreate(request);
        }
        
        /// <summary>
        /// Creates an inbox
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxCreateResponse InboxCreateJSON(InboxCreateRequest request) {
            return base.Channel.InboxCreateJSON(request);
        }
        
        /// <summary>
        /// Updates an inbox
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxUpdateResponse InboxUpdate(InboxUpdateRequest request) {
            return base.Channel.InboxUpdate(request);
        }
        
        /// <summary>
        /// Updates an inbox
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxUpdateResponse InboxUpdateJSON(InboxUpdateRequest request) {
            return base.Channel.InboxUpdateJSON(request);
        }
        
        /// <summary>
        /// Deletes an inbox
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxDeleteResponse InboxDelete(InboxDeleteRequest request) {
            return base.Channel.InboxDelete(request);
        }
        
        /// <summary>
        /// Deletes an inbox
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxDeleteResponse InboxDeleteJSON(InboxDeleteRequest request) {
            return base.Channel.InboxDeleteJSON(request);
        }
        
        /// <summary>
        /// Purges an Inbox
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxPurgeResponse InboxPurge(InboxPurgeRequest request) {
            return base.Channel.InboxPurge(request);
        }
        
        /// <summary>
        /// Purges an Inbox
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxPurgeResponse InboxPurgeJSON(InboxPurgeRequest request) {
            return base.Channel.InboxPurgeJSON(request);
        }
        
        /// <summary>
        /// Gets list of Inboxes
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxesGetListResponse InboxGetList(InboxesGetListRequest request) {
            return base.Channel.InboxGetList(request);
        }
        
        /// <summary>
        /// Gets list of Inboxes
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InboxesGetListResponse InboxGetListJSON(InboxesGetListRequest request) {
            return base.Channel.InboxGetListJSON(request);
        }
        
        /// <summary>
        /// Gets email inbox monitor list
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public EmailInboxMonitorResponse EmailInboxMonitorGetList(EmailInboxMonitorRequest request) {
            return base.Channel.EmailInboxMonitorGetList(request);
        }
        
        /// <summary>
        /// Gets email inbox monitor list
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public EmailInboxMonitorResponse EmailInboxMonitorGetListJSON(EmailInboxMonitorRequest request) {
            return base.Channel.EmailInboxMonitorGetListJSON(request);
        }
        
        /// <summary>
        /// Gets an email inbox monitor
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public EmailInboxMonitorDataResponse EmailInboxMonitorGet(EmailInboxMonitorDataRequest request) {
            return base.Channel.EmailInboxMonitorGet(request);
        }
        
        /// <summary>
        /// Gets an email inbox monitor
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public EmailInboxMonitorDataResponse EmailInboxMonitorGetJSON(EmailInboxMonitorDataRequest request) {
            return base.Channel.EmailInboxMonitorGetJSON(request);
        }
        
        /// <summary>
        /// Updates an email inbox monitor
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public EmailInboxMonitorDataResponse EmailInboxMonitorUpdate(EmailInboxMonitorDataRequest request) {
            return base.Channel.EmailInboxMonitorUpdate(request);
        }
        
        /// <summary>
        /// Updates an email inbox monitor
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public EmailInboxMonitorDataResponse EmailInboxMonitorUpdateJSON(EmailInboxMonitorDataRequest request) {
            return base.Channel.EmailInboxMonitorUpdateJSON(request);
        }
        
        /// <summary>
        /// Deletes an Email Inbox monitor
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public EmailInboxMonitorDeleteResponse EmailInboxMonitorDelete(EmailInboxMonitorDeleteRequest request) {
            return base.Channel.EmailInboxMonitorDelete(request);
        }
        
        /// <summary>
        /// Deletes an Email Inbox monitor
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public EmailInboxMonitorDeleteResponse EmailInboxMonitorDeleteJSON(EmailInboxMonitorDeleteRequest request) {
            return base.Channel.EmailInboxMonitorDeleteJSON(request);
        }
        
        /// <summary>
        /// Executes email inbox monitors
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public EmailInboxMonitorExecuteResponse EmailInboxMonitorExecute(EmailInboxMonitorExecuteRequest request) {
            return base.Channel.EmailInboxMonitorExecute(request);
        }
        
        /// <summary>
        /// Executes email inbox monitors
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public EmailInboxMonitorExecuteResponse EmailInboxMonitorExecuteJSON(EmailInboxMonitorExecuteRequest request) {
            return base.Channel.EmailInboxMonitorExecuteJSON(request);
        }
        
        /// <summary>
        /// Gets the email mail folders
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public EmailInboxMonitorMailFoldersGetResponse EmailInboxMonitorMailFoldersGet(EmailInboxMonitorMailFoldersGetRequest request) {
            return base.Channel.EmailInboxMonitorMailFoldersGet(request);
        }
        
        /// <summary>
        /// Gets the email mail folders
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public EmailInboxMonitorMailFoldersGetResponse EmailInboxMonitorMailFoldersGetJSON(EmailInboxMonitorMailFoldersGetRequest request) {
            return base.Channel.EmailInboxMonitorMailFoldersGetJSON(request);
        }
        
        /// <summary>
        /// Initializes an email inbox monitor
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public EmailInboxMonitorInitResponse EmailInboxMonitorInit(EmailInboxMonitorInitRequest request) {
            return base.Channel.EmailInboxMonitorInit(request);
        }
        
        /// <summary>
        /// Initializes an email inbox monitor
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        public EmailInboxMonitorInitResponse EmailInboxMonitorInitJSON(EmailInboxMonitorInitRequest request) {
            return base.Channel.EmailInboxMonitorInitJSON(request);
        }
        
        /// <summary>
        /// Gets groups and users
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupsAndUsersGetResponse GroupsAndUsersGet(GroupsAndUsersGetRequest request) {
            return base.Channel.GroupsAndUsersGet(request);
        }
        
        /// <summary>
        /// Gets Groups 
        /// and Users
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupsAndUsersGetResponse GroupsAndUsersGetJSON(GroupsAndUsersGetRequest request) {
            return base.Channel.GroupsAndUsersGetJSON(request);
        }
        
        /// <summary>
        /// Gets
        /// a security policy
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPolicyGetResponse SecurityPolicyGet(SecurityPolicyGetRequest request) {
            return base.Channel.SecurityPolicyGet(request);
        }
        
        /// <summary>
        /// Gets
        /// a security policy
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPolicyGetResponse SecurityPolicyGetJSON(SecurityPolicyGetRequest request) {
            return base.Channel.SecurityPolicyGetJSON(request);
        }
        
        /// <summary>
        /// Creates a security policy
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPolicyCreateResponse SecurityPolicyCreate(SecurityPolicyCreateRequest request) {
            return base.Channel.SecurityPolicyCreate(request);
        }
        
        /// <summary>
        /// Creates a security policy
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPolicyCreateResponse SecurityPolicyCreateJSON(SecurityPolicyCreateRequest request) {
            return base.Channel.SecurityPolicyCreateJSON(request);
        }
        
        /// <summary>
        /// Updates a security policy
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPolicyUpdateResponse SecurityPolicyUpdate(SecurityPolicyUpdateRequest request) {
            return base.Channel.SecurityPolicyUpdate(request);
        }
        
        /// <summary>
        /// Updates a security policy
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPolicyUpdateResponse SecurityPolicyUpdateJSON(SecurityPolicyUpdateRequest request) {
            return base.Channel.SecurityPolicyUpdateJSON(request);
        }
        
        /// <summary>
        /// Deletes a security policy
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPolicyDeleteResponse SecurityPolicyDelete(SecurityPolicyDeleteRequest request) {
            return base.Channel.SecurityPolicyDelete(request);
        }
        
        /// <summary>
        /// Deletes a security policy
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPolicyDeleteResponse SecurityPolicyDeleteJSON(SecurityPolicyDeleteRequest request) {
            return base.Channel.SecurityPolicyDeleteJSON(request);
        }
        
        /// <summary>
        /// Gets
        /// a list of security policies
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPoliciesGetResponse SecurityPoliciesAdminGetList(SecurityPoliciesGetRequest request) {
            return base.Channel.SecurityPoliciesAdminGetList(request);
        }
        
        /// <summary>
        /// Gets
        /// a list of security policies
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPoliciesGetResponse SecurityPoliciesAdminGetListJSON(SecurityPoliciesGetRequest request) {
            return base.Channel.SecurityPoliciesAdminGetListJSON(request);
        }
        
        /// <summary>
        /// Gets a list of reason code lists
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ReasonCodeListsGetResponse ReasonCodeListsGet(ReasonCodeListsGetRequest request) {
            return base.Channel.ReasonCodeListsGet(request);
        }
        
        /// <summary>
        /// Gets a list of reason code lists
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ReasonCodeListsGetResponse ReasonCodeListsGetJSON(ReasonCodeListsGetRequest request) {
            return base.Channel.ReasonCodeListsGetJSON(request);
        }
        
        /// <summary>
        /// Gets the audit settings
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuditSettingsGetResponse AuditSettingsGet(AuditSettingsGetRequest request) {
            return base.Channel.AuditSettingsGet(request);
        }
        
        /// <summary>
        /// Gets the audit settings
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuditSettingsGetResponse AuditSettingsGetJSON(AuditSettingsGetRequest request) {
            return base.Channel.AuditSettingsGetJSON(request);
        }
        
        /// <summary>
        /// Gets the audit report
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuditReportGetResponse AuditReportGet(AuditReportGetRequest request) {
            return base.Channel.AuditReportGet(request);
        }
        
        /// <summary>
        /// Gets the audit report
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuditReportGetResponse AuditReportGetJSON(AuditReportGetRequest request) {
            return base.Channel.AuditReportGetJSON(request);
        }
        
        /// <summary>
        /// Gets the audit event attributes
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuditEventAttributesGetResponse AuditEventAttributesGet(AuditEventAttributesGetRequest request) {
            return base.Channel.AuditEventAttributesGet(request);
        }
        
        /// <summary>
        /// Gets the audit event attributes
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuditEventAttributesGetResponse AuditEventAttributesGetJSON(AuditEventAttributesGetRequest request) {
            return base.Channel.AuditEventAttributesGetJSON(request);
        }
        
        /// <summary>
        /// Updates the audit settings
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuditSettingsUpdateResponse AuditSettingsUpdate(AuditSettingsUpdateRequest request) {
            return base.Channel.AuditSettingsUpdate(request);
        }
        
        /// <summary>
        /// Updates the audit settings
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuditSettingsUpdateResponse AuditSettingsUpdateJSON(AuditSettingsUpdateRequest request) {
            return base.Channel.AuditSettingsUpdateJSON(request);
        }
        
        /// <summary>
        /// Archives audit records
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuditRecordsArchiveResponse AuditRecordsArchive(AuditRecordsArchiveRequest request) {
            return base.Channel.AuditRecordsArchive(request);
        }
        
        /// <summary>
        /// Archives audit records
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuditRecordsArchiveResponse AuditRecordsArchiveJSON(AuditRecordsArchiveRequest request) {
            return base.Channel.AuditRecordsArchiveJSON(request);
        }
        
        /// <summary>
        /// Gets a reason code list
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ReasonCodeListGetResponse ReasonCodeListGet(ReasonCodeListGetRequest request) {
            return base.Channel.ReasonCodeListGet(request);
        }
        
        /// <summary>
        /// Gets a reason code list
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ReasonCodeListGetResponse ReasonCodeListGetJSON(ReasonCodeListGetRequest request) {
            return base.Channel.ReasonCodeListGetJSON(request);
        }
        
        /// <summary>
        /// Updates a reason code list
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ReasonCodeListUpdateResponse ReasonCodeListUpdate(ReasonCodeListUpdateRequest request) {
            return base.Channel.ReasonCodeListUpdate(request);
        }
        
        /// <summary>
        /// Updates a reason code list
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ReasonCodeListUpdateResponse ReasonCodeListUpdateJSON(ReasonCodeListUpdateRequest request) {
            return base.Channel.ReasonCodeListUpdateJSON(request);
        }
        
        /// <summary>
        /// Deletes a reason code list
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ReasonCodeListDeleteResponse ReasonCodeListDelete(ReasonCodeListDeleteRequest request) {
            return base.Channel.ReasonCodeListDelete(request);
        }
        
        /// <summary>
        /// Deletes a reason code list
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ReasonCodeListDeleteResponse ReasonCodeListDeleteJSON(ReasonCodeListDeleteRequest request) {
            return base.Channel.ReasonCodeListDeleteJSON(request);
        }
        
        /// <summary>
        /// Gets a list of admin config
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ConfigAdminGetListResponse ConfigAdminGetList(ConfigAdminGetListRequest request) {
            return base.Channel.ConfigAdminGetList(request);
        }
        
        /// <summary>
        /// Gets a list of admin config
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public ConfigAdminGetListResponse ConfigAdminGetListJSON(ConfigAdminGetListRequest request) {
            return base.Channel.ConfigAdminGetListJSON(request);
        }
        
        /// <summary>
        /// Updates a data dictionary field
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionaryFieldUpdateResponse DataDictionaryFieldUpdate(DataDictionaryFieldUpdateRequest request) {
            return base.Channel.DataDictionaryFieldUpdate(request);
        }
        
        /// <summary>
        /// Updates a data dictionary field
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionaryFieldUpdateResponse DataDictionaryFieldUpdateJSON(DataDictionaryFieldUpdateRequest request) {
            return base.Channel.DataDictionaryFieldUpdateJSON(request);
        }
        
        /// <summary>
        /// Deletes a data dictionary field
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionaryFieldDeleteResponse DataDictionaryFieldDelete(DataDictionaryFieldDeleteRequest request) {
            return base.Channel.DataDictionaryFieldDelete(request);
        }
        
        /// <summary>
        /// Deletes a data dictionary field
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionaryFieldDeleteResponse DataDictionaryFieldDeleteJSON(DataDictionaryFieldDeleteRequest request) {
            return base.Channel.DataDictionaryFieldDeleteJSON(request);
        }
        
        /// <summary>
        /// Gets a list of document types
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DocumentTypesGetListResponse DocumentTypesGetList(DocumentTypesGetListRequest request) {
            return base.Channel.DocumentTypesGetList(request);
        }
        
        /// <summary>
        /// Gets a list of document types
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DocumentTypesGetListResponse DocumentTypesGetListJSON(DocumentTypesGetListRequest request) {
            return base.Channel.DocumentTypesGetListJSON(request);
        }
        
        /// <summary>
        /// Gets a specific document type
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DocumentTypeGetResponse DocumentTypeGet(DocumentTypeGetRequest request) {
            return base.Channel.DocumentTypeGet(request);
        }
        
        /// <summary>
        /// Gets a specific document type
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DocumentTypeGetResponse DocumentTypeGetJSON(DocumentTypeGetRequest request) {
            return base.Channel.DocumentTypeGetJSON(request);
        }
        
        /// <summary>
        /// Creates a document type
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DocumentTypeCreateResponse DocumentTypeCreate(DocumentTypeCreateRequest request) {
            return base.Channel.DocumentTypeCreate(request);
        }
        
        /// <summary>
        /// Creates a document type
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DocumentTypeCreateResponse DocumentTypeCreateJSON(DocumentTypeCreateRequest request) {
            return base.Channel.DocumentTypeCreateJSON(request);
        }
        
        /// <summary>
        /// Deletes a document type
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DocumentTypeDeleteResponse DocumentTypeDelete(DocumentTypeDeleteRequest request) {
            return base.Channel.DocumentTypeDelete(request);
        }
        
        /// <summary>
        /// Deletes a document type
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DocumentTypeDeleteResponse DocumentTypeDeleteJSON(DocumentTypeDeleteRequest request) {
            return base.Channel.DocumentTypeDeleteJSON(request);
        }
        
        /// <summary>
        /// Updates a document type
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DocumentTypeUpdateResponse DocumentTypeUpdate(DocumentTypeUpdateRequest request) {
            return base.Channel.DocumentTypeUpdate(request);
        }
        
        /// <summary>
        /// Updates a document type
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DocumentTypeUpdateResponse DocumentTypeUpdateJSON(DocumentTypeUpdateRequest request) {
            return base.Channel.DocumentTypeUpdateJSON(request);
        }
        
        /// <summary>
        /// Creates a database
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseCreateResponse DatabaseCreate(DatabaseCreateRequest request) {
            return base.Channel.DatabaseCreate(request);
        }
        
        /// <summary>
        /// Creates a database
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseCreateResponse DatabaseCreateJSON(DatabaseCreateRequest request) {
            return base.Channel.DatabaseCreateJSON(request);
        }
        
        /// <summary>
        /// Updates a database
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseUpdateResponse DatabaseUpdate(DatabaseUpdateRequest request) {
            return base.Channel.DatabaseUpdate(request);
        }
        
        /// <summary>
        /// Updates a database
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseUpdateResponse DatabaseUpdateJSON(DatabaseUpdateRequest request) {
            return base.Channel.DatabaseUpdateJSON(request);
        }
        
        /// <summary>
        /// Deletes a database
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseDeleteResponse DatabaseDelete(DatabaseDeleteRequest request) {
            return base.Channel.DatabaseDelete(request);
        }
        
        /// <summary>
        /// Deletes a database
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseDeleteResponse DatabaseDeleteJSON(DatabaseDeleteRequest request) {
            return base.Channel.DatabaseDeleteJSON(request);
        }
        
        /// <summary>
        /// Gets a database
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseGetResponse DatabaseGet(DatabaseGetRequest request) {
            return base.Channel.DatabaseGet(request);
        }
        
        /// <summary>
        /// Gets a database
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseGetResponse DatabaseGetJSON(DatabaseGetRequest request) {
            return base.Channel.DatabaseGetJSON(request);
        }
        
        /// <summary>
        /// Gets a list of databases
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseAdminGetListResponse DatabaseAdminGetList(DatabaseAdminGetListRequest request) {
            return base.Channel.DatabaseAdminGetList(request);
        }
        
        /// <summary>
        /// Gets a list of databases
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseAdminGetListResponse DatabaseAdminGetListJSON(DatabaseAdminGetListRequest request) {
            return base.Channel.DatabaseAdminGetListJSON(request);
        }
        
        /// <summary>
        /// Gets a folder tree of a database
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseFolderTreeAdminGetListResponse DatabaseFolderTreeAdminGetList(DatabaseFolderTreeAdminGetListRequest request) {
            return base.Channel.DatabaseFolderTreeAdminGetList(request);
        }
        
        /// <summary>
        /// Gets a folder tree of a database
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DatabaseFolderTreeAdminGetListResponse DatabaseFolderTreeAdminGetListJSON(DatabaseFolderTreeAdminGetListRequest request) {
            return base.Channel.DatabaseFolderTreeAdminGetListJSON(request);
        }
        
        /// <summary>
        /// Gets a list of groups
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupsGetResponse GroupsGet(GroupsGetRequest request) {
            return base.Channel.GroupsGet(request);
        }
        
        /// <summary>
        /// Gets a list of groups
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupsGetResponse GroupsGetJSON(GroupsGetRequest request) {
            return base.Channel.GroupsGetJSON(request);
        }
        
        /// <summary>
        /// Gets group names of a user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupNamesOfUserGetResponse GroupNamesOfUserGet(GroupNamesOfUserGetRequest request) {
            return base.Channel.GroupNamesOfUserGet(request);
        }
        
        /// <summary>
        /// Gets group names of a user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GroupNamesOfUserGetResponse GroupNamesOfUserGetJSON(GroupNamesOfUserGetRequest request) {
            return base.Channel.GroupNamesOfUserGetJSON(request);
        }
        
        /// <summary>
        /// Gets a list of security policies
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPoliciesGetResponse SecurityPoliciesGet(SecurityPoliciesGetRequest request) {
            return base.Channel.SecurityPoliciesGet(request);
        }
        
        /// <summary>
        /// Gets a list of security policies
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public SecurityPoliciesGetResponse SecurityPoliciesGetJSON(SecurityPoliciesGetRequest request) {
            return base.Channel.SecurityPoliciesGetJSON(request);
        }
        
        /// <summary>
        /// Gets a list of picklists
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public PicklistsGetResponse PicklistsGet(PicklistsGetRequest request) {
            return base.Channel.PicklistsGet(request);
        }
        
        /// <summary>
        /// Gets a list of picklists
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public PicklistsGetResponse PicklistsGetJSON(PicklistsGetRequest request) {
            return base.Channel.PicklistsGetJSON(request);
        }
        
        /// <summary>
        /// Gets a picklist
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public PicklistGetByIDResponse PicklistGetByID(PicklistGetByIDRequest request) {
            return base.Channel.PicklistGetByID(request);
        }
        
        /// <summary>
        /// Gets a picklist
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public PicklistGetByIDResponse PicklistGetByIDJSON(PicklistGetByIDRequest request) {
            return base.Channel.PicklistGetByIDJSON(request);
        }
        
        /// <summary>
        /// Updates a picklist
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public PicklistUpdateResponse PicklistUpdate(PicklistUpdateRequest request) {
            return base.Channel.PicklistUpdate(request);
        }
        
        /// <summary>
        /// Updates a picklist
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public PicklistUpdateResponse PicklistUpdateJSON(PicklistUpdateRequest request) {
            return base.Channel.PicklistUpdateJSON(request);
        }
        
        /// <summary>
        /// Deletes a picklist
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public PicklistDeleteResponse PicklistDelete(PicklistDeleteRequest request) {
            return base.Channel.PicklistDelete(request);
        }
        
        /// <summary>
        /// Deletes a picklist
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public PicklistDeleteResponse PicklistDeleteJSON(PicklistDeleteRequest request) {
            return base.Channel.PicklistDeleteJSON(request);
        }
        
        /// <summary>
        /// Gets a list of formats
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FormatsGetResponse FormatsGet(FormatsGetRequest request) {
            return base.Channel.FormatsGet(request);
        }
        
        /// <summary>
        /// Gets a list of formats
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FormatsGetResponse FormatsGetJSON(FormatsGetRequest request) {
            return base.Channel.FormatsGetJSON(request);
        }
        
        /// <summary>
        /// Updates a format
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FormatUpdateResponse FormatUpdate(FormatUpdateRequest request) {
            return base.Channel.FormatUpdate(request);
        }
        
        /// <summary>
        /// Updates a format
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FormatUpdateResponse FormatUpdateJSON(FormatUpdateRequest request) {
            return base.Channel.FormatUpdateJSON(request);
        }
        
        /// <summary>
        /// Deletes a format
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FormatDeleteResponse FormatDelete(FormatDeleteRequest request) {
            return base.Channel.FormatDelete(request);
        }
        
        /// <summary>
        /// Deletes a format
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public FormatDeleteResponse FormatDeleteJSON(FormatDeleteRequest request) {
            return base.Channel.FormatDeleteJSON(request);
        }
        
        /// <summary>
        /// Authenticates an
        /// admin user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuthenticateAdminResponse AuthenticateAdmin(AuthenticateAdminRequest request) {
            return base.Channel.AuthenticateAdmin(request);
        }
        
        /// <summary>
        /// Authenticates
        /// an admin user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuthenticateAdminResponse AuthenticateAdminJSON(AuthenticateAdminRequest request) {
            return base.Channel.AuthenticateAdminJSON(request);
        }
        
        /// <summary>
        /// Logs out an admin user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuthenticateAdminResponse LogoutAdminUser(AuthenticateAdminRequest request) {
            return base.Channel.LogoutAdminUser(request);
        }
        
        /// <summary>
        /// Logs out an admin user
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public AuthenticateAdminResponse LogoutAdminUserJSON(AuthenticateAdminRequest request) {
            return base.Channel.LogoutAdminUserJSON(request);
        }
        
        /// <summary>
        /// Refreshes users
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public RefreshUsersResponse RefreshUsers(RefreshUsersRequest request) {
            return base.Channel.RefreshUsers(request);
        }
        
        /// <summary>
        /// Refreshes users
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public RefreshUsersResponse RefreshUsersJSON(RefreshUsersRequest request) {
            return base.Channel.RefreshUsersJSON(request);
        }
        
        /// <summary>
        /// Gets a list of logged in users
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GetLoggedInUsersResponse GetLoggedInUsers(GetLoggedInUsersRequest request) {
            return base.Channel.GetLoggedInUsers(request);
        }
        
        /// <summary>
        /// Gets a list of logged in users
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public GetLoggedInUsersResponse GetLoggedInUsersJSON(GetLoggedInUsersRequest request) {
            return base.Channel.GetLoggedInUsersJSON(request);
        }
        
        /// <summary>
        /// Invalidates a token
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InvalidateUserTokenResponse InvalidateUserToken(InvalidateUserTokenRequest request) {
            return base.Channel.InvalidateUserToken(request);
        }
        
        /// <summary>
        /// Invalidates a token
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public InvalidateUserTokenResponse InvalidateUserTokenJSON(InvalidateUserTokenRequest request) {
            return base.Channel.InvalidateUserTokenJSON(request);
        }
        
        /// <summary>
        /// Gets DB fields datatypes
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionaryGetFieldDataTypesResponse DataDictionaryGetFieldDataTypesGet(DataDictionaryGetFieldDataTypesRequest request) {
            return base.Channel.DataDictionaryGetFieldDataTypesGet(request);
        }
        
        /// <summary>
        /// Gets DB fields datatypes
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionaryGetFieldDataTypesResponse DataDictionaryGetFieldDataTypesGetJSON(DataDictionaryGetFieldDataTypesRequest request) {
            return base.Channel.DataDictionaryGetFieldDataTypesGetJSON(request);
        }
        
        /// <summary>
        /// Gets a list of data dictionaries
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionariesGetResponse DataDictionariesGet(DataDictionariesGetRequest request) {
            return base.Channel.DataDictionariesGet(request);
        }
        
        /// <summary>
        /// Gets a list of data dictionaries
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionariesGetResponse DataDictionariesGetJSON(DataDictionariesGetRequest request) {
            return base.Channel.DataDictionariesGetJSON(request);
        }
        
        /// <summary>
        /// Gets a data dictionary field
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionaryFieldGetResponse DataDictionaryFieldGet(DataDictionaryFieldGetRequest request) {
            return base.Channel.DataDictionaryFieldGet(request);
        }
        
        /// <summary>
        /// Gets a data dictionary field
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionaryFieldGetResponse DataDictionaryFieldGetJSON(DataDictionaryFieldGetRequest request) {
            return base.Channel.DataDictionaryFieldGetJSON(request);
        }
        
        /// <summary>
        /// Adds a data dictionary field
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionaryFieldAddResponse DataDictionaryFieldAdd(DataDictionaryFieldAddRequest request) {
            return base.Channel.DataDictionaryFieldAdd(request);
        }
        
        /// <summary>
        /// Adds a data dictionary field
        /// </summary>
        /// <param name="request">the request</param>
        /// <returns>the response</returns>
        public DataDictionaryFieldAddResponse DataDictionaryFieldAddJSON(DataDictionaryFieldAddRequest request) {
            return base.Channel.DataDictionaryFieldAddJSON(request);
        }
    }
}
