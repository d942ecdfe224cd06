using System;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel.Connector;
using DORLERIA.FortisBlue.ServiceModel.Description;

namespace DORLERIA.FortisBlue.ServiceModel
{
    public partial class DocumentService : IDocumentService
    {
        #region QueryGetTypesList

        /// <summary>
        /// Types-list lookup. Every public operation in this partial class follows the same
        /// pattern: a fresh ServiceOperations instance per call, so no connector state is shared
        /// between requests.
        /// </summary>
        public QueryGetTypesListRespond QueryGetTypesList(QueryGetTypesListRequest request)
        {
            // Every exception is caught here and never rethrown, so a failing call still returns a
            // normal response object that carries the fault.
            try
            {
                // The standard and JSON entry points run the same ServiceOperations method; only
                // the operation name passed to the fault provider differs.
                return new ServiceOperations().QueryGetTypesList(request);
            }
            catch (Exception ex)
            {
                // The password is blanked before the fault response is built, because
                // request.UserInfo is echoed back in that response and is also handed to the fault
                // provider with the request. Moving this line below the next one would let both
                // see the password. If request or UserInfo is null, this line throws a
                // NullReferenceException from inside the catch block, and that exception escapes
                // the method.
                request.UserInfo.Password = "";
                // The operation name string tells the fault provider which endpoint failed, so it
                // must match this method.
                return new QueryGetTypesListRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryGetTypesList", ex, request));
            }
        }

        /// <summary>
        /// JSON form of QueryGetTypesList. It shares that method's back-end call and differs only
        /// in the fault name.
        /// </summary>
        public QueryGetTypesListRespond QueryGetTypesListJSON(QueryGetTypesListRequest request)
        {
            try
            {
                return new ServiceOperations().QueryGetTypesList(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                // The "JSON" suffix in the fault name is the only sign in a fault of which of the
                // two endpoints was called.
                return new QueryGetTypesListRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryGetTypesListJSON", ex, request));
            }
        }

        #endregion QueryGetTypesList


        #region QueryRunByType

        /// <summary>
        /// Scheduled query
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public QueryRunByTypeResponse QueryRunByType(QueryRunByTypeRequest request)
        {
            try
            {
                // Each call constructs its own ServiceOperations, so nothing is reused or cached
                // between calls.
                return new ServiceOperations().QueryRunByType(request);
            }
            catch (Exception ex)
            {
                // Cleared so the UserInfo echoed in the fault response never returns the caller's
                // password.
                request.UserInfo.Password = "";

                return new QueryRunByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryRunByType", ex, request));
            }
        }

        /// <summary>
        /// Scheduled query
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public QueryRunByTypeResponse QueryRunByTypeJSON(QueryRunByTypeRequest request)
        {
            try
            {
                // Same back-end call as QueryRunByType. Only the fault name below differs.
                return new ServiceOperations().QueryRunByType(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new QueryRunByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryRunByTypeJSON", ex, request));
            }
        }

        /// <summary>
        /// Federated Scheduled query
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public FederatedQueryRunByTypeResponse FederatedQueryRunByType(FederatedQueryRunByTypeRequest request)
        {
            try
            {
                // The federated request is handed to a separate FederatedQueryRunByType call, not
                // to the plain QueryRunByType.
                return new ServiceOperations().FederatedQueryRunByType(request);
            }
            catch (Exception ex)
            {
                // Blanked before the fault response is built, for the same reason as in the
                // non-federated operations.
                request.UserInfo.Password = "";
                return new FederatedQueryRunByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FederatedQueryRunByType", ex, request));
            }
        }

        /// <summary>
        /// Federated Scheduled query
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public FederatedQueryRunByTypeResponse FederatedQueryRunByTypeJSON(FederatedQueryRunByTypeRequest request)
        {
            try
            {
                return new ServiceOperations().FederatedQueryRunByType(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new FederatedQueryRunByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FederatedQueryRunByTypeJSON", ex, request));
            }
        }
        #endregion QueryRunByType

        #region QueryExport

        /// <summary>
        /// Query runbytype export - used for transferring items to other systems
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public QueryExportResponse QueryExport(QueryExportRequest request)
        {
            try
            {
                // Export runs the same way as the other searches. Its result goes back to the
                // caller as-is on success.
                return new ServiceOperations().QueryExport(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before UserInfo is copied into the fault response.
                request.UserInfo.Password = "";

                return new QueryExportResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryExport", ex, request));
            }
        }

        /// <summary>
        /// Query runbytype export - used for transferring items to other systems
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public QueryExportResponse QueryExportJSON(QueryExportRequest request)
        {
            try
            {
                return new ServiceOperations().QueryExport(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new QueryExportResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryExportJSON", ex, request));
            }
        }

        #endregion QueryExport

        #region QueryFTReindex

        /// <summary>
        /// Query for REINDEX documents for the full text index
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        public void QueryFTReindex(QueryFTReindexRequest request)
        {
            // A one-way operation: the method returns nothing, so the caller gets no result either
            // way.
            try
            {
                // Any return value of QueryFTReindex is discarded here because the method is void.
                new ServiceOperations().QueryFTReindex(request);
            }
            catch (Exception ex)
            {
                // The password is cleared even though nothing is returned, because the request is
                // still passed to the fault provider.
                request.UserInfo.Password = "";
                // The response object is built only for its constructor call. It is not returned,
                // so the caller never sees this fault, and the exception is swallowed.
                new QueryFTReindexResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryFTReindex", ex, request));
            }
        }

        /// <summary>
        /// Query for REINDEX documents for the full text index
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        public void QueryFTReindexJSON(QueryFTReindexRequest request)
        {
            try
            {
                // Same reindex call as QueryFTReindex. Exceptions are swallowed the same way.
                new ServiceOperations().QueryFTReindex(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                // Only the fault name distinguishes this call from the non-JSON variant.
                new QueryFTReindexResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryFTReindexJSON", ex, request));
            }
        }


        #endregion QueryFTReindex

        #region QueryAdHocRunByType

        /// <summary>
        /// Adhoc query
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public QueryRunByTypeResponse QueryRunAdHocByType(QueryRunByTypeRequest request)
        {
            // Ad hoc search. It takes the same request and response types as the scheduled
            // QueryRunByType, but calls a different back-end method.
            try
            {
                // A fresh ServiceOperations per call, as everywhere else in this class.
                return new ServiceOperations().QueryRunAdHocByType(request);
            }
            catch (Exception ex)
            {
                // The password is blanked before the fault response echoes UserInfo.
                request.UserInfo.Password = "";
                return new QueryRunByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryRunAdHocByType", ex, request));
            }
        }

        /// <summary>
        /// Adhoc query
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public QueryRunByTypeResponse QueryRunAdHocByTypeJSON(QueryRunByTypeRequest request)
        {
            try
            {
                return new ServiceOperations().QueryRunAdHocByType(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new QueryRunByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryRunAdHocByTypeJSON", ex, request));
            }
        }

        /// <summary>
        /// Federated run ad hoc
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByType(FederatedQueryRunByTypeRequest request)
        {
            try
            {
                // The federated request goes to QueryRunAdHocByType. The fault path below still
                // builds a FederatedQueryRunByTypeResponse.
                return new ServiceOperations().QueryRunAdHocByType(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before the fault provider receives the request.
                request.UserInfo.Password = "";
                return new FederatedQueryRunByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FederatedQueryRunAdHocByType", ex, request));
            }
        }

        /// <summary>
        /// Federated run ad hoc
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByTypeJSON(FederatedQueryRunByTypeRequest request)
        {
            try
            {
                // Same back-end call as FederatedQueryRunAdHocByType.
                return new ServiceOperations().QueryRunAdHocByType(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new FederatedQueryRunByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FederatedQueryRunAdHocByTypeJSON", ex, request));
            }
        }
        #endregion QueryRunByTypeAdHoc

        /// <summary>
        /// Simple search. It has its own request and response types, but the try and fault shape
        /// matches the other searches.
        /// </summary>
        public SimpleQueryRunByTypeResponse SimpleQueryRunByType(SimpleQueryRunByTypeRequest request)
        {
            try
            {
                return new ServiceOperations().SimpleQueryRunByType(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before UserInfo is echoed back in the fault response.
                request.UserInfo.Password = "";
                return new SimpleQueryRunByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SimpleQueryRunByType", ex, request));
            }
        }

        public SimpleQueryRunByTypeResponse SimpleQueryRunByTypeJSON(SimpleQueryRunByTypeRequest request)
        {
            try
            {
                return new ServiceOperations().SimpleQueryRunByType(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new SimpleQueryRunByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SimpleQueryRunByTypeJSON", ex, request));
            }
        }

        #region PickListGetList
        /// <summary>
        /// Pick-list lookup that returns the lists together with their data.
        /// </summary>
        public PickListGetListWithDataRespond PickListGetListWithData(PickListGetListWithDataRequest request)
        {
            try
            {
                return new ServiceOperations().PickListGetListWithData(request);
            }
            catch (Exception ex)
            {
                // Clearing the password first keeps it out of both the echoed UserInfo and the
                // request given to the fault provider.
                request.UserInfo.Password = "";
                return new PickListGetListWithDataRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PickListGetListWithData", ex, request));
            }
        }

        public PickListGetListWithDataRespond PickListGetListWithDataJSON(PickListGetListWithDataRequest request)
        {
            try
            {
                return new ServiceOperations().PickListGetListWithData(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new PickListGetListWithDataRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PickListGetListWithDataJSON", ex, request));
            }
        }
        #endregion PickListGetList

        #region InboxGetList

        /// <summary>
        /// inbox query
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public InboxesGetListResponse InboxGetList(InboxesGetListRequest request)
        {
            try
            {
                // Inbox listing goes through the same per-call ServiceOperations as the searches.
                return new ServiceOperations().InboxGetList(request);
            }
            catch (Exception ex)
            {
                // The password is blanked before the fault response is built.
                request.UserInfo.Password = "";

                return new InboxesGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxGetList", ex, request));
            }
        }

        /// <summary>
        /// inbox query
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public InboxesGetListResponse InboxGetListJSON(InboxesGetListRequest request)
        {
            try
            {
                return new ServiceOperations().InboxGetList(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new InboxesGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxGetListJSON", ex, request));
            }
        }

        #endregion InboxGetList

        #region QueryGetTypesAndPrompts
        /// <summary>
        /// Query types and their prompts
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public QueryGetTypesAndPromptsResponse QueryGetTypesAndPrompts(QueryGetTypesAndPromptsRequest request)
        {
            try
            {
                // Returns query types together with their prompts in one call.
                return new ServiceOperations().QueryGetTypesAndPrompts(request);
            }
            catch (Exception ex)
            {
                // The password is blanked before UserInfo is copied into the fault.
                request.UserInfo.Password = "";

                return new QueryGetTypesAndPromptsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryGetTypesAndPrompts", ex, request));
            }
        }

        /// <summary>
        /// Query types and their prompts
        /// </summary>
        /// <param name="request">containing the parameters to be searched</param>
        /// <returns>the result of the search</returns>
        public QueryGetTypesAndPromptsResponse QueryGetTypesAndPromptsJSON(QueryGetTypesAndPromptsRequest request)
        {
            try
            {
                return new ServiceOperations().QueryGetTypesAndPrompts(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new QueryGetTypesAndPromptsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryGetTypesAndPromptsJSON", ex, request));
            }
        }
        #endregion QueryGetTypesAndPrompt

        #region DocumentFullTextIndex
        /// <summary>
        /// Full Text OCR and indexing
        /// </summary>
        /// <param name="request">containing the parameters</param>
        /// <returns>the result of the OCR and indexing</returns>
        public DocumentFullTextIndexResponse DocumentFullTextIndex(DocumentFullTextIndexRequest request)
        {
            try
            {
                // Full-text recognition and indexing of a document. Success returns the
                // connector's response unchanged.
                return new ServiceOperations().DocumentFullTextIndex(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before the fault response echoes UserInfo.
                request.UserInfo.Password = "";
                return new DocumentFullTextIndexResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentFullTextIndex", ex, request));
            }
        }

        /// <summary>
        /// Full Text OCR and indexing
        /// </summary>
        /// <param name="request">containing the parameters</param>
        /// <returns>the result of the OCR and indexing</returns>
        public DocumentFullTextIndexResponse DocumentFullTextIndexJSON(DocumentFullTextIndexRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentFullTextIndex(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentFullTextIndexResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentFullTextIndexJSON", ex, request));
            }
        }
        #endregion DocumentFullTextIndex

        #region DocumentOCRZone
        /// <summary>
        /// Zone OCR and indexing
        /// </summary>
        /// <param name="request">containing the parameters</param>
        /// <returns>the result of the OCR and indexing</returns>
        public DocumentOCRZoneResponse DocumentOCRZone(DocumentOCRZoneRequest request)
        {
            try
            {
                // Zone recognition. Failures are reported in the response, never thrown to the
                // caller.
                return new ServiceOperations().DocumentOCRZone(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before the fault response is built.
                request.UserInfo.Password = "";
                return new DocumentOCRZoneResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentOCRZone", ex, request));
            }
        }

        /// <summary>
        /// Zone OCR and indexing
        /// </summary>
        /// <param name="request">containing the parameters</param>
        /// <returns>the result of the OCR and indexing</returns>
        public DocumentOCRZoneResponse DocumentOCRZoneJSON(DocumentOCRZoneRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentOCRZone(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentOCRZoneResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentOCRZoneJSON", ex, request));
            }
        }
        #endregion DocumentOCRZone

        #region DocumentFullPageOCR
        /// <summary>
        /// Full page OCR
        /// </summary>
        /// <param name="request">containing the parameters</param>
        /// <returns>the result of the OCR</returns>
        public DocumentFullPageOCRResponse DocumentFullPageOCR(DocumentFullPageOCRRequest request)
        {
            try
            {
                // Full-page recognition, wrapped in the same way.
                return new ServiceOperations().DocumentFullPageOCR(request);
            }
            catch (Exception ex)
            {
                // The password is blanked so the fault response never returns it.
                request.UserInfo.Password = "";
                return new DocumentFullPageOCRResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentFullPageOCR", ex, request));
            }
        }

        /// <summary>
        /// Full page OCR
        /// </summary>
        /// <param name="request">containing the parameters</param>
        /// <returns>the result of the OCR</returns>
        public DocumentFullPageOCRResponse DocumentFullPageOCRJSON(DocumentFullPageOCRRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentFullPageOCR(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentFullPageOCRResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentFullPageOCRJSON", ex, request));
            }
        }
        #endregion DocumentFullPageOCR

        #region DocumentDuplicate
        /// <summary>
        /// Document duplicate
        /// </summary>
        /// <param name="request">containing the parameters</param>
        /// <returns>the result of the duplicate</returns>
        public DocumentDuplicateResponse DocumentDuplicate(DocumentDuplicateRequest request)
        {
            try
            {
                // Duplicate operation. Success returns the connector's response directly.
                return new ServiceOperations().DocumentDuplicate(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before the fault response echoes UserInfo.
                request.UserInfo.Password = "";
                return new DocumentDuplicateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentDuplicate", ex, request));
            }
        }

        /// <summary>
        /// Document duplicate
        /// </summary>
        /// <param name="request">containing the parameters</param>
        /// <returns>the result of the duplicate</returns>
        public DocumentDuplicateResponse DocumentDuplicateJSON(DocumentDuplicateRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentDuplicate(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentDuplicateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentDuplicateJSON", ex, request));
            }
        }
        #endregion DocumentDuplicate

        #region DocumentBurst
        /// <summary>
        /// Document burst
        /// </summary>
        /// <param name="request">containing the parameters</param>
        /// <returns>the result of the burst</returns>
        public DocumentBurstResponse DocumentBurst(DocumentBurstRequest request)
        {
            try
            {
                // Burst operation, wrapped the same way as the others.
                return new ServiceOperations().DocumentBurst(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before the fault response is built.
                request.UserInfo.Password = "";
                return new DocumentBurstResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentBurst", ex, request));
            }
        }

        /// <summary>
        /// Document burst
        /// </summary>
        /// <param name="request">containing the parameters</param>
        /// <returns>the result of the burst</returns>
        public DocumentBurstResponse DocumentBurstJSON(DocumentBurstRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentBurst(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentBurstResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentBurstJSON", ex, request));
            }
        }
        #endregion DocumentBurst

        /// <summary>
        /// A one-way import: void, so the caller receives neither a result nor a fault.
        /// </summary>
        public void ImportOneWay(ImportRequest request)
        {
            try
            {
                // Only an exception from ImportOneWay reaches the catch block. Nothing is returned
                // on success.
                new ServiceOperations().ImportOneWay(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before the request goes to the fault provider.
                request.UserInfo.Password = "";
                // This response is created but not returned, so the exception stops here.
                new ImportResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ImportOneWay", ex, request));
            }
        }

        /// <summary>
        /// Document import
        /// </summary>
        /// <param name="request">containing the parameters</param>
        public void ImportOneWayJSON(ImportRequest request)
        {
            try
            {
                new ServiceOperations().ImportOneWay(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                new ImportResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ImportOneWayJSON", ex, request));
            }
        }

        /// <summary>
        /// A one-way import of data and documents. The caller gets no result or fault back.
        /// </summary>
        public void ImportDataAndDocsOneWay(ImportDataAndDocsRequest request)
        {
            try
            {
                new ServiceOperations().ImportDataAndDocsOneWay(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before the fault provider receives the request.
                request.UserInfo.Password = "";
                // The fault name here is "ImportDataAndDocs".
                new ImportDataAndDocsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ImportDataAndDocs", ex, request));
            }
        }

        /// <summary>
        /// JSON form of ImportDataAndDocsOneWay, with the same swallowing of exceptions.
        /// </summary>
        public void ImportDataAndDocsOneWayJSON(ImportDataAndDocsRequest request)
        {
            try
            {
                new ServiceOperations().ImportDataAndDocsOneWay(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                // The fault name here is the same "ImportDataAndDocs" string as in the non-JSON
                // variant, so the fault does not show which of the two endpoints was called.
                new ImportDataAndDocsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ImportDataAndDocs", ex, request));
            }
        }

        #region DocumentCopy
        /// <summary>
        /// pages copy
        /// </summary>
        /// <param name="request">containing the parameters to be copy</param>
        /// <returns>the result of the copy</returns>
        public DocumentCopyResponse DocumentCopy(DocumentCopyRequest request)
        {
            try
            {
                // Copies pages. Success returns the connector's response unchanged.
                return new ServiceOperations().DocumentCopy(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before the fault response echoes UserInfo.
                request.UserInfo.Password = "";
                return new DocumentCopyResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentCopy", ex, request));
            }
        }

        /// <summary>
        /// pages copy
        /// </summary>
        /// <param name="request">containing the parameters to be copy</param>
        /// <returns>the result of the copy</returns>
        public DocumentCopyResponse DocumentCopyJSON(DocumentCopyRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentCopy(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentCopyResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentCopyJSON", ex, request));
            }
        }
        #endregion DocumentCopy

        #region Folder Copy
        /// <summary>
        /// folder copy
        /// </summary>
        /// <param name="request">containing the parameters to be copy</param>
        /// <returns>the result of the copy</returns>
        public FolderCopyResponse FolderCopy(FolderCopyRequest request)
        {
            try
            {
                // Folder copy, wrapped like the document operations.
                return new ServiceOperations().FolderCopy(request);
            }
            catch (Exception ex)
            {
                // The password is blanked before the fault response is built.
                request.UserInfo.Password = "";
                return new FolderCopyResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderCopy", ex, request));
            }
        }

        /// <summary>
        /// folder copy
        /// </summary>
        /// <param name="request">containing the parameters to be copy</param>
        /// <returns>the result of the copy</returns>
        public FolderCopyResponse FolderCopyJSON(FolderCopyRequest request)
        {
            try
            {
                return new ServiceOperations().FolderCopy(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new FolderCopyResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderCopyJSON", ex, request));
            }
        }
        #endregion Folder Copy

        #region Folder Move
        /// <summary>
        /// folder move
        /// </summary>
        /// <param name="request">containing the parameters to be copy</param>
        /// <returns>the result of the move</returns>
        public FolderMoveResponse FolderMove(FolderMoveRequest request)
        {
            try
            {
                // Folder move. Failures come back inside a FolderMoveResponse, not as exceptions.
                return new ServiceOperations().FolderMove(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before UserInfo is echoed back in the fault.
                request.UserInfo.Password = "";
                return new FolderMoveResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderMove", ex, request));
            }
        }

        /// <summary>
        /// folder move
        /// </summary>
        /// <param name="request">containing the parameters to be copy</param>
        /// <returns>the result of the move</returns>
        public FolderMoveResponse FolderMoveJSON(FolderMoveRequest request)
        {
            try
            {
                return new ServiceOperations().FolderMove(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new FolderMoveResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderMoveJSON", ex, request));
            }
        }
        #endregion Folder Move
    }
}
