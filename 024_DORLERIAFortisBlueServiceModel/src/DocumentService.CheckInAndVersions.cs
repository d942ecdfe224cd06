/*
 * Handles document check-out, undo check-out, check-in, master and working version ids, version
 * history, related documents, a user's checked-out documents, lookup values, viewer integration
 * and friendly-name id lookups. Each method creates a new ServiceOperations, hands it the request
 * unchanged and returns its response, so nothing is shared between calls. Most operations come in
 * pairs, a plain method and a JSON-suffixed one, whose bodies differ only in the operation name
 * given to the fault provider. When the call throws, most methods blank the request's password and
 * return a response built from UserInfo plus a fault from FaultingProvider.ProvidePrivirexFault,
 * while the four viewer integration methods return null instead.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel.Connector;
using DORLERIA.FortisBlue.ServiceModel.Description;

namespace DORLERIA.FortisBlue.ServiceModel
{
    public partial class DocumentService : IDocumentService
    {
        #region privirex document interface implementation
        /// <summary>
        /// Any exception thrown while constructing ServiceOperations or running the check-out is
        /// caught below and turned into a normal DocumentCheckOutResponse, so callers find out
        /// about a failure from the response rather than from an exception.
        /// </summary>
        public DataContracts.DocumentCheckOutResponse DocumentCheckOutJSON(DataContracts.DocumentCheckOutRequest request)
        {
            try
            {
                // A fresh ServiceOperations is made on every call, so no connection or cached data
                // from an earlier request carries over into this one.
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentCheckOut(request);
        
            }
            catch (Exception ex)
            {
                // The password is blanked on the request itself before the fault is built. Both
                // the echoed UserInfo and the request handed to ProvidePrivirexFault then carry the
                // empty value. Moving this line below the return would let the password travel
                // back in the response. If request or its UserInfo is null, this line throws a
                // NullReferenceException from inside the catch block, and that exception leaves
                // the method.
                request.UserInfo.Password = "";
                // The literal "DocumentCheckOutJSON" is the operation name handed to the fault
                // provider. It lets a fault raised through this endpoint be told apart from one
                // raised by the other methods, which share the same ServiceOperations calls.
                return new DataContracts.DocumentCheckOutResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentCheckOutJSON", ex, request));
            }
        }

        /// <summary>
        /// Same shape as DocumentCheckOutJSON, and the same rule that the password is cleared
        /// before the fault response is built. For example, if ops.DocumentUndoCheckOut throws, the
        /// caller gets a DocumentUndoCheckOutResponse holding UserInfo with Password "" and a fault
        /// named "DocumentUndoCheckOut".
        /// </summary>
        public DataContracts.DocumentUndoCheckOutResponse DocumentUndoCheckOut(DataContracts.DocumentUndoCheckOutRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentUndoCheckOut(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
				return new DataContracts.DocumentUndoCheckOutResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentUndoCheckOut", ex, request));
            }
        }

		/// <summary>
		/// JSON twin of DocumentUndoCheckOut. It calls the same ops.DocumentUndoCheckOut, so a
		/// change to undo behaviour belongs in ServiceOperations and reaches both endpoints.
		/// </summary>
		public DataContracts.DocumentUndoCheckOutResponse DocumentUndoCheckOutJSON(DataContracts.DocumentUndoCheckOutRequest request)
		{
			try
			{
				ServiceOperations ops = new ServiceOperations();
				return ops.DocumentUndoCheckOut(request);

			}
			catch (Exception ex)
			{
				request.UserInfo.Password = "";
				// Only the name string differs from the plain method's catch block. If it is
				// copied carelessly, faults from the two endpoints can no longer be told apart.
				return new DataContracts.DocumentUndoCheckOutResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentUndoCheckOutJSON", ex, request));
			}
		}

        /// <summary>
        /// The catch block does nothing to undo work ServiceOperations may have done before it
        /// threw. It only reports the exception through the fault carried in the response.
        /// </summary>
        public DataContracts.DocumentSetMasterVersionResponse DocumentSetMasterVersion(DataContracts.DocumentSetMasterVersionRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentSetMasterVersion(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentSetMasterVersionResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentSetMasterVersion", ex, request));
            }
        }

        /// <summary>
        /// JSON twin of DocumentSetMasterVersion. It uses the same request and response types, and
        /// its fault name carries the JSON suffix.
        /// </summary>
        public DataContracts.DocumentSetMasterVersionResponse DocumentSetMasterVersionJSON(DataContracts.DocumentSetMasterVersionRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentSetMasterVersion(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentSetMasterVersionResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentSetMasterVersionJSON", ex, request));
            }
        }

        /// <summary>
        /// Check-in goes through ops.DocumentCheckIn. On failure the response carries a fault named
        /// "DocumentCheckIn" and the caller's UserInfo with the password cleared, not any check-in
        /// result.
        /// </summary>
        public DataContracts.DocumentCheckInResponse DocumentCheckIn(DataContracts.DocumentCheckInRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentCheckIn(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentCheckInResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentCheckIn", ex, request));
            }
        }

        /// <summary>
        /// JSON twin of DocumentCheckIn. It differs only in the fault name.
        /// </summary>
        public DataContracts.DocumentCheckInResponse DocumentCheckInJSON(DataContracts.DocumentCheckInRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentCheckIn(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentCheckInResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentCheckInJSON", ex, request));
            }
        }

        /// <summary>
        /// Version history is read through ops.DocumentGetVersionHistory. When that throws, the
        /// response carries the fault in place of history data.
        /// </summary>
        public DataContracts.DocumentGetVersionHistoryResponse DocumentGetVersionHistory(DataContracts.DocumentGetVersionHistoryRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentGetVersionHistory(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentGetVersionHistoryResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetVersionHistory", ex, request));
            }
        }

        /// <summary>
        /// JSON twin of DocumentGetVersionHistory. It differs only in the fault name.
        /// </summary>
        public DataContracts.DocumentGetVersionHistoryResponse DocumentGetVersionHistoryJSON(DataContracts.DocumentGetVersionHistoryRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentGetVersionHistory(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentGetVersionHistoryResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetVersionHistoryJSON", ex, request));
            }
        }

        /// <summary>
        /// Related documents come from ops.DocumentGetRelatedDocs. The same password-clearing fault
        /// path applies when it throws.
        /// </summary>
        public DataContracts.DocumentGetRelatedDocsResponse DocumentGetRelatedDocs(DataContracts.DocumentGetRelatedDocsRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentGetRelatedDocs(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentGetRelatedDocsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetRelatedDocs", ex, request));
            }
        }

        /// <summary>
        /// JSON twin of DocumentGetRelatedDocs. It differs only in the fault name.
        /// </summary>
        public DataContracts.DocumentGetRelatedDocsResponse DocumentGetRelatedDocsJSON(DataContracts.DocumentGetRelatedDocsRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentGetRelatedDocs(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentGetRelatedDocsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetRelatedDocsJSON", ex, request));
            }
        }

        /// <summary>
        /// The working version id comes back inside the response object from
        /// ops.DocumentGetWorkingVersionId. A failed call yields a response built from UserInfo and
        /// the fault.
        /// </summary>
        public DataContracts.DocumentGetWorkingVersionIdResponse DocumentGetWorkingVersionId(DataContracts.DocumentGetWorkingVersionIdRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentGetWorkingVersionId(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentGetWorkingVersionIdResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetWorkingVersionId", ex, request));
            }
        }

        /// <summary>
        /// JSON twin of DocumentGetWorkingVersionId. It differs only in the fault name.
        /// </summary>
        public DataContracts.DocumentGetWorkingVersionIdResponse DocumentGetWorkingVersionIdJSON(DataContracts.DocumentGetWorkingVersionIdRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentGetWorkingVersionId(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentGetWorkingVersionIdResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetWorkingVersionIdJSON", ex, request));
            }
        }

        /// <summary>
        /// Works like the working-version lookup but calls ops.DocumentGetMasterVersionId, and its
        /// faults are named "DocumentGetMasterVersionId".
        /// </summary>
        public DataContracts.DocumentGetMasterVersionIdResponse DocumentGetMasterVersionId(DataContracts.DocumentGetMasterVersionIdRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentGetMasterVersionId(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentGetMasterVersionIdResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetMasterVersionId", ex, request));
            }
        }

        /// <summary>
        /// JSON twin of DocumentGetMasterVersionId. It differs only in the fault name.
        /// </summary>
        public DataContracts.DocumentGetMasterVersionIdResponse DocumentGetMasterVersionIdJSON(DataContracts.DocumentGetMasterVersionIdRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentGetMasterVersionId(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DocumentGetMasterVersionIdResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetMasterVersionIdJSON", ex, request));
            }
        }

        /// <summary>
        /// Lists checked-out documents through ops.DocumentGetUsersCheckedOutDocuments. Which user
        /// is queried is decided inside ServiceOperations from the request.
        /// </summary>
        public DataContracts.DocumentGetUsersCheckedOutDocumentsResponse DocumentGetUsersCheckedOutDocuments(DataContracts.DocumentGetUsersCheckedOutDocumentsRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentGetUsersCheckedOutDocuments(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
				return new DataContracts.DocumentGetUsersCheckedOutDocumentsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetUsersCheckedOutDocuments", ex, request));
            }
        }

        /// <summary>
        /// JSON twin of DocumentGetUsersCheckedOutDocuments. It differs only in the fault name.
        /// </summary>
        public DataContracts.DocumentGetUsersCheckedOutDocumentsResponse DocumentGetUsersCheckedOutDocumentsJSON(DataContracts.DocumentGetUsersCheckedOutDocumentsRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DocumentGetUsersCheckedOutDocuments(request);
        
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
				return new DataContracts.DocumentGetUsersCheckedOutDocumentsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetUsersCheckedOutDocumentsJSON", ex, request));
            }
        }

		/// <summary>
		/// Lookup values come from ops.DatabaseLookupValuesGet. A failure follows the same path as
		/// the document operations: the password is cleared, then a response with UserInfo and a
		/// fault named "DatabaseLookupValuesGet" is returned.
		/// </summary>
		public DataContracts.DatabaseLookupValuesGetResponse DatabaseLookupValuesGet(DataContracts.DatabaseLookupValuesGetRequest request)
		{
			try
			{
				ServiceOperations ops = new ServiceOperations();
				return ops.DatabaseLookupValuesGet(request);

			}
			catch (Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataContracts.DatabaseLookupValuesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseLookupValuesGet", ex, request));
			}
		}

		/// <summary>
		/// JSON twin of DatabaseLookupValuesGet. It differs only in the fault name.
		/// </summary>
		public DataContracts.DatabaseLookupValuesGetResponse DatabaseLookupValuesGetJSON(DataContracts.DatabaseLookupValuesGetRequest request)
		{
			try
			{
				ServiceOperations ops = new ServiceOperations();
				return ops.DatabaseLookupValuesGet(request);

			}
			catch (Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataContracts.DatabaseLookupValuesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseLookupValuesGetJSON", ex, request));
			}
		}

        /// <summary>
        /// Unlike the operations above, this catch discards the exception. It builds no fault,
        /// names no operation and leaves the request untouched, so a null request or UserInfo
        /// cannot cause a second exception here.
        /// </summary>
        public DataContracts.ViewerIntegrationGetDocumentLinksResponse ViewerIntegrationGetDocumentLinks(DataContracts.ViewerIntegrationGetDocumentLinksRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.ViewerIntegrationGetDocumentLinks(request);

            }
            catch (Exception)
            {
                // A failure reaches the caller only as a null response, with no detail of what
                // went wrong. Any caller must check for null before reading the result.
                return null;
            }
        }

        /// <summary>
        /// JSON twin of ViewerIntegrationGetDocumentLinks, with the same null-on-exception
        /// behaviour.
        /// </summary>
        public DataContracts.ViewerIntegrationGetDocumentLinksResponse ViewerIntegrationGetDocumentLinksJSON(DataContracts.ViewerIntegrationGetDocumentLinksRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.ViewerIntegrationGetDocumentLinks(request);

            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Calls ops.ViewerIntegrationInit and returns its response. Any exception becomes a null
        /// return, and the password is not cleared because no response echoes UserInfo.
        /// </summary>
        public DataContracts.ViewerIntegrationInitResponse ViewerIntegrationInit(DataContracts.ViewerIntegrationInitRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.ViewerIntegrationInit(request);

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// JSON twin of ViewerIntegrationInit, with the same null-on-exception behaviour.
        /// </summary>
        public DataContracts.ViewerIntegrationInitResponse ViewerIntegrationInitJSON(DataContracts.ViewerIntegrationInitRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.ViewerIntegrationInit(request);

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Resolves a database id from a friendly name through ops.DatabaseIdFromFriendlyName. A
        /// failure returns a response holding UserInfo and a fault named
        /// "DatabaseIdFromFriendlyName", not an id.
        /// </summary>
        public DataContracts.DatabaseIdFromFriendlyNameResponse DatabaseIdFromFriendlyName(DataContracts.DatabaseIdFromFriendlyNameRequest request)
        {

            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DatabaseIdFromFriendlyName(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DatabaseIdFromFriendlyNameResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseIdFromFriendlyName", ex, request));
            }
        }
        /// <summary>
        /// JSON twin of DatabaseIdFromFriendlyName. It differs only in the fault name.
        /// </summary>
        public DataContracts.DatabaseIdFromFriendlyNameResponse DatabaseIdFromFriendlyNameJSON(DataContracts.DatabaseIdFromFriendlyNameRequest request)
        {

            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.DatabaseIdFromFriendlyName(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.DatabaseIdFromFriendlyNameResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseIdFromFriendlyNameJSON", ex, request));
            }
        }
        /// <summary>
        /// Resolves a query id from a friendly name through ops.QueryIdFromFriendlyName. Errors
        /// follow the same path: the password is cleared first, then a response carrying the fault
        /// is returned.
        /// </summary>
        public DataContracts.QueryIdFromFriendlyNameResponse QueryIdFromFriendlyName(DataContracts.QueryIdFromFriendlyNameRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.QueryIdFromFriendlyName(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.QueryIdFromFriendlyNameResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryIdFromFriendlyName", ex, request));
            }
        }
        /// <summary>
        /// JSON twin of QueryIdFromFriendlyName. Its faults are named
        /// "QueryIdFromFriendlyNameJSON".
        /// </summary>
        public DataContracts.QueryIdFromFriendlyNameResponse QueryIdFromFriendlyNameJSON(DataContracts.QueryIdFromFriendlyNameRequest request)
        {
            try
            {
                ServiceOperations ops = new ServiceOperations();
                return ops.QueryIdFromFriendlyName(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DataContracts.QueryIdFromFriendlyNameResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryIdFromFriendlyNameJSON", ex, request));
            }
        }
        #endregion
    }
}
