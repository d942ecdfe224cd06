/*
 * Exposes document check-out, check-in and version operations, plus activity, password, lookup,
 * viewer and friendly-name service calls. Each NOAL-backed operation builds a NOAL object from the
 * caller's UserInfo, makes one main call and an optional audit call on it, and wraps the result in
 * a response. ResultInfo is set to code "0" and "Success" only after the main call returns, so an
 * exception leaves the method before any response exists. Those responses carry the request's
 * UserInfo, with the token taken from the NOAL object and the password blanked. The two viewer
 * operations build HTML and script text without NOAL, and the helpers probe a configured endpoint
 * and convert UserInfo to the scheduler service's type.
 */
using System;
using System.Transactions;
using System.ServiceModel;
using DORLERIA.FortisBlue.DataContracts;
using Type = System.Type;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class ServiceOperations
    {
        #region ActivitiesGetList
        /// <summary>
        /// Convert a DataContract.ActivityInfo to an OAL.ActivityInfo
        /// </summary>
        private Server.DataContracts.ActivityInfo convertToOALActivityInfo(ActivityInfo requestInfo)
        {
            // Copies each field across unchanged. The two enum casts convert by underlying numeric
            // value, not by member name, so ActType and State map correctly only while both enum
            // pairs keep the same numbering.
            Server.DataContracts.ActivityInfo ai = new Server.DataContracts.ActivityInfo()
            {
                ActivityID = requestInfo.ActivityID,
                DatabaseID = requestInfo.DatabaseID,
                Name = requestInfo.Name,
                TimeStamp = requestInfo.TimeStamp,
                ActType = (DORLERIA.FortisBlue.Server.DataContracts.ActivityType)requestInfo.ActType,
                DateCompleted = requestInfo.DateCompleted,
                TotalItems = requestInfo.TotalItems,
                ItemsComplete = requestInfo.ItemsComplete,
                DateLastModified = requestInfo.DateLastModified,
                State = (DORLERIA.FortisBlue.Server.DataContracts.ActivityState)requestInfo.State,
                DateCreated = requestInfo.DateCreated
            };
            return ai;
        }

        /// <summary>
        /// Service API method for getting a list of activities
        /// </summary>
        public ActivitiesGetListResponse ActivitiesGetList(ActivitiesGetListRequest request)
        {
            ActivitiesGetListResponse respond = new ActivitiesGetListResponse();
            ResultInfo result = new ResultInfo();

            // The NOAL object is created for this call alone from the request's UserInfo. Its
            // Token is read back into the response once the work is done.
            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // ActivityType is passed through as a filter. The result is in server data contract
            // types and must be converted before it can go out on this service's contract.
            Server.DataContracts.ActivityInfo[] ai = oal.GetActivities(request.DatabaseID, request.ActivityType);

            //Convert to inline DataContract.ActivityInfo type
            DORLERIA.FortisBlue.DataContracts.ActivityInfo[] ai2 = new ActivityInfo[ai.Length];
            // Converts one element at a time, keeping order and length, so an empty server array
            // gives an empty response array.
            for (int i = 0; i < ai.Length; i++)
            {
                // The per-element mapping is done by the ActivityInfo constructor that takes the
                // server type.
                DORLERIA.FortisBlue.DataContracts.ActivityInfo ai3 = new ActivityInfo(ai[i]);
                ai2[i] = ai3;
            }

            // These success values are reached only if GetActivities did not throw; no path here
            // fills ResultInfo with a failure.
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            // The fresh UserInfo is replaced on the next line, so the response carries the
            // request's user values. The token then comes from the NOAL object, and the password
            // is blanked so it is not sent back to the caller.
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";

            respond.ActivityInfo = ai2;
            respond.ResultInfo = result;

            return respond;
        }
        #endregion ActivitiesGetList

        #region ChangePassword
        /// <summary>
        /// Service API method to change the users password
        /// </summary>
        public ChangePasswordResponse ChangePassword(ChangePasswordRequest request)
        {
            ChangePasswordResponse respond = new ChangePasswordResponse();
            ResultInfo result = new ResultInfo();

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // Any refusal of the old password must surface as an exception, since the code below
            // reports success as soon as this call returns.
            oal.ChangePassword(request.OldPassword, request.NewPassword);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            // Token is read after ChangePassword, so the response returns whatever token the NOAL
            // object holds after the change.
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;

            return respond;
        }
        #endregion ChangePassword

        #region DocumentCheckOut
        /// <summary>
        /// Service API method to check out a document version
        /// </summary>
        public DocumentCheckOutResponse DocumentCheckOut(DocumentCheckOutRequest request)
        {
            DocumentCheckOutResponse respond = new DocumentCheckOutResponse();
            ResultInfo result = new ResultInfo();

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // The returned ID goes back as WorkingVersionID, which is the ID that DocumentCheckIn
            // expects in its request.
            respond.WorkingVersionID = oal.CheckOutDocument(request.DatabaseID, request.VersionID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;

            // The audit runs after the response is filled but before it is returned, and it uses
            // the requested VersionID rather than the working one. If the audit throws,
            // CheckOutDocument has already returned, yet the caller receives no response.
            oal.AuditCheckOutDocument(request.DatabaseID, request.VersionID);

            return respond;
        }
        #endregion DocumentCheckOut

        #region DocumentCheckIn
        /// <summary>
        /// Service API method to check in a document version
        /// </summary>
        public DocumentCheckInResponse DocumentCheckIn(DocumentCheckInRequest request)
        {
            DocumentCheckInResponse respond = new DocumentCheckInResponse();
            ResultInfo result = new ResultInfo();

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // The check-in option is fixed to CheckInOptions.MinorFromWorking, so the request
            // cannot choose another. The returned ID becomes MasterVersionID and is the value the
            // audit below records.
            respond.MasterVersionID = oal.CheckInDocument(request.DatabaseID, request.WorkingVersionID, Fortis.CheckInOptions.MinorFromWorking, request.Comments);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;

            // Audits with the resulting MasterVersionID, not the WorkingVersionID that was sent
            // in.
            oal.AuditCheckInDocument(request.DatabaseID, respond.MasterVersionID);

            return respond;
        }
        #endregion DocumentCheckIn
        #region DocumentUndoCheckOut
        /// <summary>
        /// Service API method to undo a document version check out
        /// </summary>
        public DocumentUndoCheckOutResponse DocumentUndoCheckOut(DocumentUndoCheckOutRequest request)
        {
            DocumentUndoCheckOutResponse respond = new DocumentUndoCheckOutResponse();
            ResultInfo result = new ResultInfo();

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // The returned OriginalVersionID is used both in the response and for the audit below.
            respond.OriginalVersionID = oal.UndoCheckOutDocument(request.DatabaseID, request.VersionID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;

            oal.AuditUndoCheckOutDocument(request.DatabaseID, respond.OriginalVersionID);

            return respond;
        }
        #endregion DocumentUndoCheckOut

        #region DocumentGetVersionHistory
        /// <summary>
        /// Service API method to get a given document's version history
        /// </summary>
        public DocumentGetVersionHistoryResponse DocumentGetVersionHistory(DocumentGetVersionHistoryRequest request)
        {
            DocumentGetVersionHistoryResponse respond = new DocumentGetVersionHistoryResponse();
            ResultInfo result = new ResultInfo();

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // Both DocumentID and VersionID are passed, and the NOAL result is assigned to the
            // response as is, with no conversion step.
            respond.VersionHistory = oal.GetVersionHistory(request.DatabaseID, request.DocumentID, request.VersionID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;

            return respond;
        }
        #endregion DocumentGetVersionHistory

        #region DocumentGetRelatedDocs
        /// <summary>
        /// Service API method to get a given document's version's parent and children versions for the specified database
        /// </summary>
        public DocumentGetRelatedDocsResponse DocumentGetRelatedDocs(DocumentGetRelatedDocsRequest request)
        {
            DocumentGetRelatedDocsResponse respond = new DocumentGetRelatedDocsResponse();
            ResultInfo result = new ResultInfo();

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // Unlike version history, related documents come back as server types. They are
            // wrapped one by one through the RelatedDocument constructor, in the same order.
            Server.DataContracts.RelatedDocument[] related = oal.GetRelatedDocs(request.DatabaseID, request.DocumentID, request.VersionID);

            //Convert to DataContract.RelatedDocument
            respond.RelatedDocuments = new RelatedDocument[related.Length];
            for (int i = 0; i < related.Length; i++)
            {
                respond.RelatedDocuments[i] = new RelatedDocument(related[i]);
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            return respond;
        }
        #endregion DocumentGetRelatedDocs

        #region DocumentSetMasterVersion
        /// <summary>
        /// Service API function to set the specified versionID to be the databases masterversion
        /// </summary>
        public DocumentSetMasterVersionResponse DocumentSetMasterVersion(DocumentSetMasterVersionRequest request)
        {
            DocumentSetMasterVersionResponse respond = new DocumentSetMasterVersionResponse();
            ResultInfo result = new ResultInfo();

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // No return value is used here, so success is reported whenever SetMasterVersion does
            // not throw.
            oal.SetMasterVersion(request.DatabaseID, request.VersionID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;

            return respond;
        }
        #endregion DocumentSetMasterVersion

        #region DocumentGetWorkingVersionId
        /// <summary>
        /// Service API function to get a given document's working version ID
        /// </summary>
        public DocumentGetWorkingVersionIdResponse DocumentGetWorkingVersionId(DocumentGetWorkingVersionIdRequest request)
        {
            DocumentGetWorkingVersionIdResponse respond = new DocumentGetWorkingVersionIdResponse();
            ResultInfo result = new ResultInfo();

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // Only DatabaseID and DocumentID identify the document; no version is given.
            respond.WorkingVersionID = oal.GetWorkingVersionID(request.DatabaseID, request.DocumentID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;

            return respond;
        }
        #endregion DocumentGetWorkingVersionId

        #region DocumentGetMasterVersionId
        /// <summary>
        /// Service API function to get a given document's master version ID
        /// </summary>
        public DocumentGetMasterVersionIdResponse DocumentGetMasterVersionId(DocumentGetMasterVersionIdRequest request)
        {
            DocumentGetMasterVersionIdResponse respond = new DocumentGetMasterVersionIdResponse();
            ResultInfo result = new ResultInfo();

            //get the documents master version ID
            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // The master version ID found here is used again at once to fetch that version's
            // properties.
            respond.MasterVersionID = oal.GetMasterVersionID(request.DatabaseID, request.DocumentID);

            //Populate the major and minor version number respond fields
            Server.DataContracts.DocumentResults document = oal.GetDocumentProperties(request.DatabaseID, respond.MasterVersionID);
            // Reads the first returned document only. An empty Documents array throws
            // IndexOutOfRangeException before any response is returned.
            respond.Version = document.Documents[0].Version;
            // Version is split on dots. For "3.2" the parts are "3" and "2", giving MajorVersion 3
            // and MinorVersion 2. For "4.1.7" the result is 4 and 1, and the rest is ignored. A
            // value with no dot throws IndexOutOfRangeException, and a non-numeric part makes
            // int.Parse throw FormatException.
            string[] version = respond.Version.Split('.');
            respond.MajorVersion = int.Parse(version[0]);
            respond.MinorVersion = int.Parse(version[1]);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;

            return respond;
        }
        #endregion DocumentGetMasterVersionId

        #region DocumentGetUsersCheckedOutDocuments
        /// <summary>
        /// Service API function to get a given user's checked out document list
        /// </summary>
        public DocumentGetUsersCheckedOutDocumentsResponse DocumentGetUsersCheckedOutDocuments(DocumentGetUsersCheckedOutDocumentsRequest request)
        {
            DocumentGetUsersCheckedOutDocumentsResponse respond = new DocumentGetUsersCheckedOutDocumentsResponse();
            ResultInfo result = new ResultInfo();

            //Get the specified user's checked out documents
            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);

            // AllUsers is the only selector passed. Otherwise the user comes only from the
            // UserInfo given to the NOAL constructor.
            respond.CheckedOutDocuments = oal.GetUsersCheckedOutDocuments(request.AllUsers);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;

            return respond;
        }
        #endregion DocumentGetUsersCheckedOutDocuments
        #region DatabaseLookupValuesGet
        /// <summary>
        /// Service API function to get a list of database property lookup values
        /// </summary>
        public DatabaseLookupValuesGetResponse DatabaseLookupValuesGet(DatabaseLookupValuesGetRequest request)
        {
            DatabaseLookupValuesGetResponse respond = new DatabaseLookupValuesGetResponse();
            ResultInfo result = new ResultInfo();

            //Get database lookup values
            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // The whole request, not selected fields, is handed to PerformDatabaseLookup, so every
            // field the lookup needs is read there.
            respond.Records = oal.PerformDatabaseLookup(request);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;

            return respond;
        }
        #endregion DatabaseLookupValuesGet

        #region ViewerIntegrationGetDocumentLinks
        /// <summary>
        /// Service API function to construct document link HTML for direct viewer links mode
        /// </summary>
        public ViewerIntegrationGetDocumentLinksResponse ViewerIntegrationGetDocumentLinks(ViewerIntegrationGetDocumentLinksRequest request)
        {
            // No NOAL object is made, and no ResultInfo or UserInfo is set on this response; it is
            // built purely from the request.
            ViewerIntegrationGetDocumentLinksResponse respond = new ViewerIntegrationGetDocumentLinksResponse();

            //Build links
            string[] links = new string[request.DocumentLinkInfo.Length];
            // Builds one link per DocumentLinkInfo entry, in the same order. An empty array yields
            // no links, and a null array throws NullReferenceException.
            for( int i = 0; i < request.DocumentLinkInfo.Length; i++ )
            {
                // Every ID is rendered with ToString().ToLower(), and VersionId serves as both the
                // anchor's name and its id. LinkText is HTML-encoded, so "A&B" is shown as
                // "A&amp;B". The click handler passes the document, database, version and type
                // IDs, in that order, to Viewer.Load.
                links[i] = "<a href=\"javascript:void(0)\" "
                    + "name=\"" + request.DocumentLinkInfo[i].VersionId.ToString().ToLower() + "\" "
                    + "id=\"" + request.DocumentLinkInfo[i].VersionId.ToString().ToLower() + "\" "
                    + "onclick=\"Viewer.Load( '" + request.DocumentLinkInfo[i].DocumentId.ToString().ToLower() + "', '" + request.DocumentLinkInfo[i].DatabaseId.ToString().ToLower() + "', '" + request.DocumentLinkInfo[i].VersionId.ToString().ToLower() + "', '" + request.DocumentLinkInfo[i].TypeId.ToString().ToLower() + "' )\">" + System.Web.HttpUtility.HtmlEncode(request.DocumentLinkInfo[i].LinkText) + "</a>";
            }

            respond.DocumentLinks = links;

            return respond;
        }
        #endregion ViewerIntegrationGetDocumentLinks

        #region ViewerIntegrationInit
        /// <summary>
        /// Service API function to build HTML block with javascript for client side viewer integration.
        /// </summary>
        public ViewerIntegrationInitResponse ViewerIntegrationInit(ViewerIntegrationInitRequest request)
        {
            //get the FB URL
            string url = GetFortisBlueURL();
            string host = GetFortisBlueHost();
            bool ssl = url.Contains("https://");

            //Build the javascript
            string html = @"
            <script type='text/javascript' src='" + url + @"scripts/ViewerIntegrationClient.js'></script>
            <script type='text/javascript'>
                Viewer.Init({
                    ServerName: '" + host + @"',
                    Ssl: " + ( ssl ? "true" : "false" ) + @",
                    DivId: '" + System.Web.HttpUtility.JavaScriptStringEncode(request.DivId) + @"',
                    UserInfo: {
                        IPAddress: '" + System.Web.HttpUtility.JavaScriptStringEncode(request.UserInfo.IPAddress) + @"',
                        UserName: '" + System.Web.HttpUtility.JavaScriptStringEncode(request.UserInfo.UserName) + @"',
                        AuthenticationToken: '" + System.Web.HttpUtility.JavaScriptStringEncode(request.UserInfo.AuthenticationToken) + @"'
                    }
                });
            </script>
            ";

            ViewerIntegrationInitResponse respond = new ViewerIntegrationInitResponse();
            respond.JavascriptHeaderBlock = html;
            return respond;
        }
        #endregion ViewerIntegrationInitRequest

        #region DatabaseIdFromFriendlyName
        /// <summary>
        /// Service API function to resolve a database ID from a friendly name
        /// </summary>
        public DatabaseIdFromFriendlyNameResponse DatabaseIdFromFriendlyName(DatabaseIdFromFriendlyNameRequest request)
        {
            DatabaseIdFromFriendlyNameResponse respond = new DatabaseIdFromFriendlyNameResponse();
            ResultInfo result = new ResultInfo();
            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            respond.DatabaseID = oal.DatabaseIdFromFriendlyName( request.DatabaseName );
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            return respond;
        }
        #endregion DatabaseIdFromFriendlyName

        #region QueryIdFromFriendlyName
        /// <summary>
        /// Service API function to resolve a query ID from a friendly name
        /// </summary>
        public QueryIdFromFriendlyNameResponse QueryIdFromFriendlyName(QueryIdFromFriendlyNameRequest request)
        {
            QueryIdFromFriendlyNameResponse respond = new QueryIdFromFriendlyNameResponse();
            ResultInfo result = new ResultInfo();
            OAL.NOAL oal = new OAL.NOAL(request.UserInfo);
            // Builds a second request carrying the same UserInfo and calls this service's own
            // DatabaseFolderTreeGetList with it. The folder tree is therefore fetched before Path
            // is resolved against it, so each query ID lookup also costs a full folder-tree
            // request.
            DatabaseGetListRequest dbFolderRequest = new DatabaseGetListRequest();
            dbFolderRequest.UserInfo = request.UserInfo;
            respond.QueryID = oal.QueryIdFromFriendlyName(request.Path, DatabaseFolderTreeGetList(dbFolderRequest));
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = result;
            return respond;
        }
        #endregion QueryIdFromFriendlyName

        #region Helper Methods
        /// <summary>
        /// Reports whether the client endpoint named strEndpointName in the web configuration can
        /// be opened. It scans the system.serviceModel/client endpoints in order and stops at the
        /// first name match. With no match it returns false without opening anything. Any exception
        /// is logged through LogManager and also yields false.
        /// </summary>
        private bool IsServiceRunning(string strEndpointName)
        {
            bool isService = false;
            int i;
            // Mono's netTcp channel factory, when it opens, leaves a transaction of its own as the
            // ambient one: the caller's is put back, as the request thread goes on in it.
            Transaction txAmbient = Transaction.Current;

            try
            {
                var sectionGroup = (System.ServiceModel.Configuration.ClientSection)System.Web.Configuration.WebConfigurationManager.GetSection("system.serviceModel/client");
                for (i = 0; i <= sectionGroup.Endpoints.Count - 1; i++)
                {
                    if (sectionGroup.Endpoints[i].Name == strEndpointName)
                    {
                        string ContractName = sectionGroup.Endpoints[i].Contract;
                        // The endpoint's contract name is looked up as a type in this namespace.
                        // If no such type exists, Type.GetType returns null, MakeGenericType then
                        // throws, and the catch turns that into false.
                        Type serviceType = Type.GetType("DORLERIA.FortisBlue.ServiceModel.Connector." + ContractName);
                        Type[] targs = { serviceType };
                        Type factoryType = typeof(ChannelFactory<>).MakeGenericType(targs);
                        // ChannelFactory<T> is built through reflection because T is only known at
                        // run time. The endpoint name is passed so the factory reads that
                        // endpoint's binding and address from configuration.
                        var factory = Activator.CreateInstance(factoryType, new object[] { strEndpointName });
                        var method = factoryType.GetMethod("CreateChannel", new Type[] { });
                        ICommunicationObject proxy = (ICommunicationObject)method.Invoke(factory, new object[] { });
                        // Opening with a 30 second timeout is the actual probe. The channel is
                        // closed straight away, and isService is set only after both the open and
                        // the close succeed.
                        proxy.Open(new System.TimeSpan(0, 0, 30));
                        proxy.Close();
                        isService = true;
                        break;
                    }
                }
                sectionGroup = null;
            }
            catch (Exception ex)
            {
                DORLERIA.Fortis.LogManager.LogError(ex);
                isService = false;
            }
            // Restored after the try and catch, so it runs on the success, no-match and failure
            // paths alike.
            Transaction.Current = txAmbient;

            return isService;
        }

        /// <summary>
        /// The scheduler service has its own set of generated classes that need to be used.
        /// This method creates a UserInfo class using the scheduler types out of a UserInfo object
        /// using the Fortis types
        /// </summary>
        /// <param name="ui">The UserInfo object whose values will be used to populate the scheduler UserInfo return value.</param>
        /// <returns>A UserInfo object, the type of which is specific to the scheduler service.</returns>
        private FBSchedulerService.UserInfo ConvertUserInfo(UserInfo ui)
        {
            // All six values are copied as they are, including Password; nothing is blanked or
            // checked, and a null ui throws NullReferenceException.
            FBSchedulerService.UserInfo sui = new FBSchedulerService.UserInfo()
            {
                AuthenticationToken = ui.AuthenticationToken,
                IPAddress = ui.IPAddress,
                Password = ui.Password,
                ProductID = ui.ProductID,
                SessionID = ui.SessionID,
                UserName = ui.UserName
            };

            return sui;
        }

        #endregion Helper Methods
    }
}
