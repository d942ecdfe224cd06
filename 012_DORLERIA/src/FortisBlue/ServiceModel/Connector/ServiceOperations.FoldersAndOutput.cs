/*
 * Exposes service operations for document properties, query definitions, picklist validation,
 * folder maintenance, document output and redaction, capture import and document data, each a thin
 * adapter over OAL.NOAL. Every operation except EmailDocument follows one path: build a NOAL from
 * the request's UserInfo, copy contract fields into Server.DataContracts types, make one or more
 * NOAL calls, and wrap the server results in DataContracts types. It then fills a ResultInfo with
 * code "0" and returns the request's UserInfo with NOAL's Token and an emptied password. Only
 * FolderCreate catches exceptions. In every other operation an exception from a NOAL call leaves
 * the method before any response is built, and any later NOAL call is skipped.
 */
using System;
using System.ServiceModel;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;
using System.Xml.XPath;
using System.IO.Compression;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class ServiceOperations
    {
        #region Document Retrieval

        /// <summary>
        /// Looks up properties by DocumentID. DocumentGet further down reads data by VersionID
        /// instead.
        /// </summary>
        public DocumentGetPropertiesRespond DocumentGetProperties(DocumentGetPropertiesRequest request)
        {
            DocumentGetPropertiesRespond _respond = new DocumentGetPropertiesRespond();
            ResultInfo _result = new ResultInfo();

            // The NOAL instance is built per call from the caller's UserInfo. No state is shared
            // between operations, so each request carries its own credentials or token.
            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);
            // The server result is converted into the WCF contract type by a constructor. The
            // response never exposes Server.DataContracts types directly.
            Server.DataContracts.DocumentResults _documentResults = _noal.GetDocumentProperties(request.DatabaseID, request.DocumentID);
            DataContracts.DocumentResults results = new DataContracts.DocumentResults(_documentResults);

            // ResultCode "0" is only reached when the NOAL calls above return without throwing.
            // Failures surface as exceptions, not as a non-zero code here.
            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";
            
            // The response echoes the request's UserInfo. The token is replaced with whatever NOAL
            // holds after its calls, and the password is blanked before it goes back to the
            // caller.
            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            // The token is read only after the NOAL calls have run, so the value returned is the
            // one NOAL holds at the end of the operation.
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;
            _respond.DocumentResults = results;

            return _respond;
        }

        #endregion
        #region Queries

        /// <summary>
        /// Fetches a stored query definition. The requested database id is stamped onto the
        /// returned contract, since the conversion from the server type does not receive it.
        /// </summary>
        public QueryGetResponse QueryGet(QueryGetRequest request)
        {
            QueryGetResponse _respond = new QueryGetResponse();
            ResultInfo _result = new ResultInfo();

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);
            Server.DataContracts.Query _query = _noal.GetQuery(request.DatabaseId, request.QueryId, true);
            DataContracts.Query _return = new DataContracts.Query(_query);
            _return.DatabaseId = request.DatabaseId;
            _return.DatabaseId = request.DatabaseId;

            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";
            _result.ResultMessage = "Success";

            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;
            _respond.QueryDefinition = _return;

            return _respond;
        }

        /// <summary>
        /// Mirrors QueryGet for federated queries. It uses GetFederatedQuery and converts to
        /// DataContracts.FederatedQuery, then stamps the database id the same way.
        /// </summary>
        public FederatedQueryGetResponse FederatedQueryGet(FederatedQueryGetRequest request)
        {
            FederatedQueryGetResponse _respond = new FederatedQueryGetResponse();
            ResultInfo _result = new ResultInfo();

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);
            Server.DataContracts.FederatedQuery _query = _noal.GetFederatedQuery(request.DatabaseId, request.QueryId, true);
            DataContracts.FederatedQuery _return = new DataContracts.FederatedQuery(_query);
            _return.DatabaseId = request.DatabaseId;
            _return.DatabaseId = request.DatabaseId;

            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";
            _result.ResultMessage = "Success";

            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;
            _respond.QueryDefinition = _return;

            return _respond;
        }
    
        #endregion
        #region Picklist
            
            /// <summary>
            /// Validates free-form data against a picklist. The boolean verdict and the value
            /// produced by NOAL are both returned to the caller.
            /// </summary>
            public PickListValidateDataRespond PickListValidateData(PickListValidateDataRequest request)
            {
                PickListValidateDataRespond _respond = new PickListValidateDataRespond();
                ResultInfo _result = new ResultInfo();

                OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);
                string _value;
                // ValidatePicklistData reports validity as its return value and hands back a value
                // through the out parameter. Both are copied to the response whether the data is
                // valid or not.
                _respond.IsValid = _noal.ValidatePicklistData(request.PickListId, request.Data, out _value);
                _respond.Value = _value;

                _result.ResultCode = "0";
                _result.ResultDetail = "Success";
                _result.ResultMessage = "Success";

                _respond.UserInfo = new UserInfo();
                _respond.UserInfo = request.UserInfo;
                _respond.UserInfo.AuthenticationToken = _noal.Token;
                _respond.UserInfo.Password = "";
                _respond.ResultInfo = _result;

                return _respond;
            }
        #endregion
        #region Folders
        /// <summary>
        /// Creates a folder under ParentFolderID, then reads it back. The response then carries the
        /// folder as the server stored it rather than as the client sent it.
        /// </summary>
        public FolderCreateResponse FolderCreate(FolderCreateRequest request)
        {
            FolderCreateResponse _respond = new FolderCreateResponse();
            ResultInfo _result = new ResultInfo();

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);

            Server.DataContracts.Folder _folder = new Server.DataContracts.Folder();
            // The single ClosedFolder flag from the request feeds both Closed and ClosedFolder on
            // the server object. ID and Timestamp are not copied, unlike in FolderUpdate, so the
            // server supplies them.
            _folder.Closed = request.FolderInfo.ClosedFolder;
            _folder.ClosedFolder = request.FolderInfo.ClosedFolder;
            _folder.StorageLocation = request.FolderInfo.StorageLocation;
            _folder.StorageLocationIsInherited = request.FolderInfo.StorageLocationIsInherited;
            _folder.SecurityPolicyID = request.FolderInfo.SecurityPolicyID;
            _folder.SecurityPolicyName = request.FolderInfo.SecurityPolicyName;
            _folder.Name = request.FolderInfo.Name;
            _folder.Description = request.FolderInfo.Description;

            // CreateFolder returns the new folder's Guid. That Guid is the only link used for the
            // read-back below.
            Guid _folderID = _noal.CreateFolder(request.DatabaseID, request.ParentFolderID, _folder);

            DataContracts.Folder folder = new DataContracts.Folder();            
            // Only the read-back is guarded. If CreateFolder itself throws, the exception leaves
            // the method and no response is built.
            try
            {
                DORLERIA.FortisBlue.Server.DataContracts.Folder _folder2 = _noal.GetFolder(request.DatabaseID, _folderID);                    
                folder = new DataContracts.Folder(_folder2);                    
                _result.ResultCode = "0";
                _result.ResultDetail = "Success";
                _result.ResultMessage = "Success";
            }
            catch (Exception ex)
            {
                // At this point the folder has already been created, so the code stays "0". For
                // example, if GetFolder throws with message "X", the caller gets ResultMessage
                // "Success with warning", ResultDetail "X", and an empty DataContracts.Folder.
                _result.ResultCode = "0";
                _result.ResultMessage = "Success with warning";
                _result.ResultDetail = ex.Message;
            }
            
            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;
            _respond.FolderInfo = folder;

            return _respond;
        }

        /// <summary>
        /// Sends the client's folder fields, including ID and Timestamp, to UpdateFolder. It then
        /// re-reads the folder by the same ID so the response reflects what was stored.
        /// </summary>
        public FolderUpdateResponse FolderUpdate(FolderUpdateRequest request)
        {
            FolderUpdateResponse _respond = new FolderUpdateResponse();
            ResultInfo _result = new ResultInfo();

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);

            Server.DataContracts.Folder _folder = new Server.DataContracts.Folder();
            _folder.Closed = request.FolderInfo.ClosedFolder;
            _folder.ClosedFolder = request.FolderInfo.ClosedFolder;
            // Timestamp is forwarded as received from the client so that UpdateFolder gets the
            // value the client last saw.
            _folder.Timestamp = request.FolderInfo.Timestamp;
            _folder.StorageLocation = request.FolderInfo.StorageLocation;
            _folder.StorageLocationIsInherited = request.FolderInfo.StorageLocationIsInherited;
            _folder.SecurityPolicyID = request.FolderInfo.SecurityPolicyID;
            _folder.SecurityPolicyName = request.FolderInfo.SecurityPolicyName;
            _folder.ID = request.FolderInfo.ID;
            _folder.Name = request.FolderInfo.Name;
            _folder.Description = request.FolderInfo.Description;

            _noal.UpdateFolder(request.DatabaseID, _folder);

            // The re-read uses request.FolderInfo.ID. An update that throws stops the method
            // before this read.
            Server.DataContracts.Folder _folder2 = _noal.GetFolder(request.DatabaseID, request.FolderInfo.ID);

            DataContracts.Folder folder = new DataContracts.Folder(_folder2);

            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";

            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;
            _respond.FolderInfo = folder;
            return _respond;
        }

        /// <summary>
        /// Deletes a folder only when none of its documents is checked out. In either case the
        /// result code is "0", so callers must read DocumentsAreCheckedOutInFolder to know whether
        /// the delete ran.
        /// </summary>
        public FolderDeleteResponse FolderDelete(FolderDeleteRequest request)
        {
            FolderDeleteResponse _respond = new FolderDeleteResponse();
            ResultInfo _result = new ResultInfo();

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);

            // Starts false and can only be set to true. One checked-out document anywhere in the
            // folder is enough to block the delete.
            Boolean checkedOutDocs = false;
            Server.DataContracts.FolderResults folderResults = _noal.GetDocuments(request.DatabaseID, request.FolderID);
            // GetDocuments groups the folder's documents by result type. Both levels are walked in
            // full, with no early exit once a checked-out document is found.
            foreach (Server.DataContracts.DocumentResults docResults in folderResults.ResultTypes)
            {
                foreach (Server.DataContracts.Document doc in docResults.Documents)
                {
                    // Any CheckedOutBy value other than the empty string, including null, marks
                    // the folder as holding checked-out documents.
                    if (doc.CheckedOutBy != "")
                    {
                        checkedOutDocs = true;
                    }
                }
            }
            if (!checkedOutDocs)
            {
                // Deleting the folder purges the documents in it; it runs only when no
                // document in the folder is checked out.
                _noal.DeleteFolder(request.DatabaseID, request.FolderID);
            }

            // Success is reported even when the delete was skipped. For example, a folder with one
            // checked-out document yields ResultCode "0" and DocumentsAreCheckedOutInFolder true,
            // and the folder remains.
            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";

            // This flag is the only signal in the response that tells whether the DeleteFolder
            // call above was made.
            _respond.DocumentsAreCheckedOutInFolder = checkedOutDocs;

            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;

            return _respond;
        }

        /// <summary>
        /// Asks NOAL to rebuild the full-text index for one folder. Nothing beyond the standard
        /// result and user info is returned.
        /// </summary>
        public FolderFTReindexResponse FolderFTReindex(FolderFTReindexRequest request)
        {
            FolderFTReindexResponse _respond = new FolderFTReindexResponse();
            ResultInfo _result = new ResultInfo();

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);
            _noal.FTReindexFolder(request.DatabaseID, request.FolderID);
            
            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";

            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;

            return _respond;
        }

        /// <summary>
        /// Purges the folder directly through NOAL. Unlike FolderDelete, there is no checked-out
        /// scan first, so whatever rules apply are left to PurgeFolder.
        /// </summary>
        public FolderPurgeResponse FolderPurge(FolderPurgeRequest request)
        {
            FolderPurgeResponse _respond = new FolderPurgeResponse();
            ResultInfo _result = new ResultInfo();

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);
            _noal.PurgeFolder(request.DatabaseID, request.FolderID);

            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";

            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;

            return _respond;
        }

        #endregion
        #region Document Outputs
        /// <summary>
        /// Renders a document version into the requested format, optionally burning supplied
        /// annotations into it. The output is recorded as an audit event, and the rendition plus
        /// any SHA-1 hashes are returned.
        /// </summary>
        public OutputDocumentResponse OutputDocument(OutputDocumentRequest request)
        {
            OutputDocumentResponse _respond = new OutputDocumentResponse();
            ResultInfo _result = new ResultInfo();

            DORLERIA.FortisBlue.Server.DataContracts.OutputRequest _outputRequest = new DORLERIA.FortisBlue.Server.DataContracts.OutputRequest();
            _outputRequest.StartPage = request.RequestedOutput.StartPage;
            _outputRequest.EndPage = request.RequestedOutput.EndPage;
            // An explicit enum cast carries the underlying numeric value. The contract
            // OutputFormat and the server OutputFormat must therefore keep the same numbering for
            // formats to map correctly.
            _outputRequest.Format = (DORLERIA.FortisBlue.Server.DataContracts.OutputFormat)request.RequestedOutput.Format;
            _outputRequest.Quality = request.RequestedOutput.Quality;
            _outputRequest.CalculateSHA1 = request.RequestedOutput.CalculateSHA1;
            // OutputDocument forwards EncPassword. PrintDocument below does not copy it.
            _outputRequest.EncPassword = request.RequestedOutput.EncPassword;

            DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] _pageAnnotationsArray = null;

            // When no annotations are supplied, the array stays null and is passed to NOAL as
            // null. The conversion helper is only called on non-null input.
            if (request.AnnotationsToBurn != null)
            {
                _pageAnnotationsArray = ConvertWCFAnnotationsToServer(request.AnnotationsToBurn);
            }

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);
            // The ExcludeAnnotations flag from the request is passed through here. PrintDocument
            // passes a fixed false in the same position.
            DORLERIA.FortisBlue.Server.DataContracts.RenditionInfo _renditionInfo = _noal.OutputDocumentRendition(request.DatabaseID, request.VersionID, _outputRequest, _pageAnnotationsArray, request.ExcludeAnnotations);
            DORLERIA.FortisBlue.DataContracts.RenditionInfo _return = new DataContracts.RenditionInfo(_renditionInfo);

            // The audit entry is written only after the rendition call has returned. A failed
            // rendition throws first and is therefore never audited.
            _noal.AuditDocumentEvent(request.DatabaseID, request.VersionID, AuditEvent.OutputDocument, null, null, null);

            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";

            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;
            _respond.OutputRendition = _return;
            // The hashes are taken from the server RenditionInfo, not from the converted contract
            // object, and are returned alongside it.
            _respond.SHA1Hashes = _renditionInfo.SHA1Hashes;

            return _respond;
        }

        /// <summary>
        /// Shares OutputDocument's request and response types and its flow. It differs in three
        /// ways: EncPassword is not copied, false is always passed for the exclude-annotations
        /// argument, and the audit event is PrintDocument.
        /// </summary>
        public OutputDocumentResponse PrintDocument(OutputDocumentRequest request)
        {
            OutputDocumentResponse _respond = new OutputDocumentResponse();
            ResultInfo _result = new ResultInfo();

            DORLERIA.FortisBlue.Server.DataContracts.OutputRequest _outputRequest = new DORLERIA.FortisBlue.Server.DataContracts.OutputRequest();
            _outputRequest.StartPage = request.RequestedOutput.StartPage;
            _outputRequest.EndPage = request.RequestedOutput.EndPage;
            _outputRequest.Format = (DORLERIA.FortisBlue.Server.DataContracts.OutputFormat)request.RequestedOutput.Format;
            _outputRequest.Quality = request.RequestedOutput.Quality;
            _outputRequest.CalculateSHA1 = request.RequestedOutput.CalculateSHA1;

            DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] _pageAnnotationsArray = null;

            if (request.AnnotationsToBurn != null)
            {
                _pageAnnotationsArray = ConvertWCFAnnotationsToServer(request.AnnotationsToBurn);
            }

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);
            // The fixed false in the exclude-annotations position means the request's
            // ExcludeAnnotations value has no effect on printing.
            DORLERIA.FortisBlue.Server.DataContracts.RenditionInfo _renditionInfo = _noal.OutputDocumentRendition(request.DatabaseID, request.VersionID, _outputRequest, _pageAnnotationsArray, false);
            DORLERIA.FortisBlue.DataContracts.RenditionInfo _return = new DataContracts.RenditionInfo(_renditionInfo);

            // The event is logged as PrintDocument so prints and other outputs can be told apart
            // in the audit trail, even though both produce a rendition the same way.
            _noal.AuditDocumentEvent(request.DatabaseID, request.VersionID, AuditEvent.PrintDocument, null, null, null);

            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";

            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;
            _respond.OutputRendition = _return;
            _respond.SHA1Hashes = _renditionInfo.SHA1Hashes;
            return _respond;
        }

        /// <summary>
        /// Passes the whole contract request to NOAL and returns its response unchanged. None of
        /// the ResultInfo, token or password steps used by the other operations here are applied.
        /// </summary>
        public EmailDocumentResponse EmailDocument(EmailDocumentRequest request)
        {
            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);

            return _noal.EmailDocument(request);
        }

        /// <summary>
        /// Burns redaction annotations into a document version through NOAL. Only the standard
        /// result and user info are returned, with no rendition.
        /// </summary>
        public RedactDocumentResponse RedactDocument(RedactDocumentRequest request)
        {
            RedactDocumentResponse _respond = new RedactDocumentResponse();
            ResultInfo _result = new ResultInfo();

            DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] _pageAnnotationsArray = null;

            // If Redactions is null, BurnDocumentRedactions receives a null array. What happens
            // with it then is decided inside NOAL.
            if (request.Redactions != null)
            {
                _pageAnnotationsArray = ConvertWCFAnnotationsToServer(request.Redactions);
            }

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);
            // Unlike the output operations, no audit event is written here after the burn.
            _noal.BurnDocumentRedactions(request.DatabaseID, request.VersionID, _pageAnnotationsArray);

            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";

            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;

            return _respond;
        }
        #endregion
        #region Capture

        /// <summary>
        /// Copies the capture request into a server ImportDataAndDocsInfo and runs the import
        /// through NOAL. The import's outcome is not returned beyond the standard success result.
        /// </summary>
        public ImportDataAndDocsResponse ImportDataAndDocs(ImportDataAndDocsRequest request)
        {
            ImportDataAndDocsResponse _respond = new ImportDataAndDocsResponse();
            ResultInfo _result = new ResultInfo();

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);
            Server.DataContracts.ImportDataAndDocsInfo _importDDInfo = new Server.DataContracts.ImportDataAndDocsInfo();

            _importDDInfo.DataFile = request.ImportDDInfo.DataFile;
            _importDDInfo.DBID = request.ImportDDInfo.DBID;
            _importDDInfo.DestinationFolderOrInboxID = request.ImportDDInfo.DestinationFolderOrInboxID;
            // Image enhancement and OCR settings are always sent as null. Nothing from the request
            // reaches those two fields.
            _importDDInfo.ImageEnhancementSettings = null;
            _importDDInfo.OcrSettings = null;
            _importDDInfo.TypeID = request.ImportDDInfo.TypeID;
            _importDDInfo.UseDataForSystemEnteredFields = request.ImportDDInfo.UseDataForSystemEnteredFields;           
            // ImportDataAndDocuments has no return value used here. If it throws, the exception
            // leaves the method before the success result is built.
            _noal.ImportDataAndDocuments(_importDDInfo);

            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";

            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;

            return _respond;
        }
        #endregion

        #region Document

        /// <summary>
        /// Reads a document version's data and returns it with the request's database id attached.
        /// </summary>
        public DocumentGetResponse DocumentGet(DocumentGetRequest request)
        {
            DocumentGetResponse _respond = new DocumentGetResponse();
            ResultInfo _result = new ResultInfo();

            OAL.NOAL _noal = new OAL.NOAL(request.UserInfo);
            // The lookup key is VersionID. DocumentGetProperties above uses DocumentID.
            Server.DataContracts.DocumentResults _documentResults = _noal.GetData(request.DatabaseID, request.VersionID);
            DataContracts.DocumentResults _return = new DataContracts.DocumentResults(_documentResults);

            // DatabaseID is set after conversion because the server results passed to the
            // constructor do not carry the id that was requested.
            _return.DatabaseID = request.DatabaseID;
            
            _result.ResultCode = "0";
            _result.ResultDetail = "Success";
            _result.ResultMessage = "Success";

            _respond.UserInfo = new UserInfo();
            _respond.UserInfo = request.UserInfo;
            _respond.UserInfo.AuthenticationToken = _noal.Token;
            _respond.UserInfo.Password = "";
            _respond.ResultInfo = _result;
            _respond.Document = _return;

            return _respond;
        }
        #endregion
    }
}
