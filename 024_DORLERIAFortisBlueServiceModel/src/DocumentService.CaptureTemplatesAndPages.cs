/*
 * Exposes document, page, capture-template and process operations as service methods, each of
 * which hands its request to a new ServiceOperations instance and returns that call's response
 * unchanged. Most operations come in pairs, a plain method and a JSON-suffixed one, and both
 * members of a pair make the same ServiceOperations call, so they differ only in the operation
 * label passed when a failure is reported. Exceptions thrown by ServiceOperations do not reach the
 * caller as exceptions. Each one is caught, the password on the request's UserInfo is blanked, and
 * a response of the operation's own type is built from that UserInfo and a fault from
 * FaultingProvider.ProvidePrivirexFault. The methods keep no state between calls, and the only
 * thing they change is the incoming request's password, on the failure path.
 */
using System;
using System.ServiceModel;
using DORLERIA.FortisBlue.ServiceModel.Connector;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel.Description;

namespace DORLERIA.FortisBlue.ServiceModel
{
    public partial class DocumentService : IDocumentService
    {
        /// <summary>
        /// Every operation below follows this shape. A new ServiceOperations is created per call,
        /// so nothing from one request is held on this object for the next. On success its
        /// QueryCopyResponse is returned exactly as produced, and the request's password is left as
        /// it arrived.
        /// </summary>
        public QueryCopyResponse QueryCopy(QueryCopyRequest request)
        {
            try
            {
                return new ServiceOperations().QueryCopy(request);
            }
            catch (Exception ex)
            {
                // The password is cleared before the request reaches either the response
                // constructor or the fault provider, so both the echoed UserInfo and the request
                // given to ProvidePrivirexFault carry an empty password. The change is made on the
                // caller's own request object. If request or request.UserInfo is null, this line
                // throws inside the catch block, and nothing here catches that second exception.
                request.UserInfo.Password = "";
                // The failure is returned inside the response rather than thrown. The caller gets
                // a QueryCopyResponse holding the scrubbed UserInfo and a fault built from the
                // label "QueryCopy", the caught exception and the request. Callers must therefore
                // check the response for a fault instead of relying on exceptions.
                return new QueryCopyResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("QueryCopy", ex, request));
            }
        }
        /// <summary>
        /// This makes the same ServiceOperations.QueryCopy call as the plain method, so both entry
        /// points share one behaviour on success. Only the label on the failure path differs
        /// ("QueryCopyJSON"), which lets a fault show which entry point received the request.
        /// </summary>
        public QueryCopyResponse QueryCopyJSON(QueryCopyRequest request)
        {
            try
            {
                return new ServiceOperations().QueryCopy(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return (new QueryCopyResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("QueryCopyJSON", ex, request)));
            }
        }

        /// <summary>
        /// This follows the QueryCopy shape with the QueryMove request and response types. A throw
        /// from ServiceOperations.QueryMove becomes a QueryMoveResponse carrying a fault, and the
        /// password is cleared only on that path.
        /// </summary>
        public QueryMoveResponse QueryMove(QueryMoveRequest request)
        {
            try
            {
                return new ServiceOperations().QueryMove(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new QueryMoveResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("QueryMove", ex, request));
            }
        }
        /// <summary>
        /// This is the JSON twin of QueryMove and reaches the same ServiceOperations method. Its
        /// failure path differs only in passing "QueryMoveJSON" as the label.
        /// </summary>
        public QueryMoveResponse QueryMoveJSON(QueryMoveRequest request)
        {
            try
            {
                return new ServiceOperations().QueryMove(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return (new QueryMoveResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("QueryMoveJSON", ex, request)));
            }
        }

        /// <summary>
        /// DocumentMove passes the request straight to ServiceOperations.DocumentMove. Any
        /// exception is turned into a DocumentMoveResponse with a fault labelled "DocumentMove" and
        /// the scrubbed UserInfo.
        /// </summary>
        public DocumentMoveResponse DocumentMove(DocumentMoveRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentMove(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentMoveResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentMove", ex, request));
            }
        }
        /// <summary>
        /// The failure path differs from DocumentMove only in its label, "DocumentMoveJSON". Both
        /// paths build the same response type from the same blanked UserInfo.
        /// </summary>
        public DocumentMoveResponse DocumentMoveJSON(DocumentMoveRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentMove(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return (new DocumentMoveResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentMoveJSON", ex, request)));
            }
        }

        /// <summary>
        /// CaptureTemplateCreate hands the request to ServiceOperations.CaptureTemplateCreate. On
        /// any exception it returns a CaptureTemplateCreateResponse with the scrubbed UserInfo and
        /// a fault labelled "CaptureTemplateCreate".
        /// </summary>
        public CaptureTemplateCreateResponse CaptureTemplateCreate(CaptureTemplateCreateRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateCreate(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateCreateResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateCreate", ex, request));
            }
        }
        /// <summary>
        /// This is the JSON twin of CaptureTemplateCreate and makes the same call. The fault label
        /// is "CaptureTemplateCreateJSON", and the request's password is blanked before the fault
        /// is built.
        /// </summary>
        public CaptureTemplateCreateResponse CaptureTemplateCreateJSON(CaptureTemplateCreateRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateCreate(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateCreateResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateCreateJSON", ex, request));
            }
        }

        /// <summary>
        /// CaptureTemplateUpdate forwards to ServiceOperations.CaptureTemplateUpdate. A thrown
        /// exception produces a CaptureTemplateUpdateResponse carrying the fault instead of
        /// propagating.
        /// </summary>
        public CaptureTemplateUpdateResponse CaptureTemplateUpdate(CaptureTemplateUpdateRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateUpdate(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateUpdateResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateUpdate", ex, request));
            }
        }
        /// <summary>
        /// The JSON variant reuses ServiceOperations.CaptureTemplateUpdate and labels any fault
        /// "CaptureTemplateUpdateJSON".
        /// </summary>
        public CaptureTemplateUpdateResponse CaptureTemplateUpdateJSON(CaptureTemplateUpdateRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateUpdate(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateUpdateResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateUpdateJSON", ex, request));
            }
        }

        /// <summary>
        /// CaptureTemplateDelete forwards to ServiceOperations.CaptureTemplateDelete. Exceptions
        /// become a CaptureTemplateDeleteResponse with a fault labelled "CaptureTemplateDelete".
        /// </summary>
        public CaptureTemplateDeleteResponse CaptureTemplateDelete(CaptureTemplateDeleteRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateDelete(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateDeleteResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateDelete", ex, request));
            }
        }
        /// <summary>
        /// The JSON twin makes the identical delete call. Only the fault label,
        /// "CaptureTemplateDeleteJSON", distinguishes its failures from the plain method's.
        /// </summary>
        public CaptureTemplateDeleteResponse CaptureTemplateDeleteJSON(CaptureTemplateDeleteRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateDelete(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateDeleteResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateDeleteJSON", ex, request));
            }
        }

        /// <summary>
        /// CaptureTemplateGetList forwards to ServiceOperations.CaptureTemplateGetList. On failure
        /// it returns a CaptureTemplateGetListResponse built from the blanked UserInfo and a fault
        /// labelled "CaptureTemplateGetList".
        /// </summary>
        public CaptureTemplateGetListResponse CaptureTemplateGetList(CaptureTemplateGetListRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateGetList(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateGetListResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateGetList", ex, request));
            }
        }
        /// <summary>
        /// This is the JSON twin of CaptureTemplateGetList. Its fault label is
        /// "CaptureTemplateGetListJSON".
        /// </summary>
        public CaptureTemplateGetListResponse CaptureTemplateGetListJSON(CaptureTemplateGetListRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateGetList(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateGetListResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateGetListJSON", ex, request));
            }
        }

        /// <summary>
        /// CaptureTemplateGetByType forwards to ServiceOperations.CaptureTemplateGetByType. A
        /// thrown exception yields a CaptureTemplateGetByTypeResponse whose fault is labelled
        /// "CaptureTemplateGetByType".
        /// </summary>
        public CaptureTemplateGetByTypeResponse CaptureTemplateGetByType(CaptureTemplateGetByTypeRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateGetByType(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateGetByTypeResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateGetByType", ex, request));
            }
        }
        /// <summary>
        /// This makes the same GetByType call and reports failures under
        /// "CaptureTemplateGetByTypeJSON".
        /// </summary>
        public CaptureTemplateGetByTypeResponse CaptureTemplateGetByTypeJSON(CaptureTemplateGetByTypeRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateGetByType(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateGetByTypeResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateGetByTypeJSON", ex, request));
            }
        }

        /// <summary>
        /// CaptureTemplateGet forwards to ServiceOperations.CaptureTemplateGet. Exceptions become a
        /// CaptureTemplateGetResponse with the scrubbed UserInfo and a fault labelled
        /// "CaptureTemplateGet".
        /// </summary>
        public CaptureTemplateGetResponse CaptureTemplateGet(CaptureTemplateGetRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateGet(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateGetResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateGet", ex, request));
            }
        }
        /// <summary>
        /// The JSON twin makes the identical call. Its fault label is "CaptureTemplateGetJSON".
        /// </summary>
        public CaptureTemplateGetResponse CaptureTemplateGetJSON(CaptureTemplateGetRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateGet(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateGetResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateGetJSON", ex, request));
            }
        }

        /// <summary>
        /// CaptureTemplateRun forwards to ServiceOperations.CaptureTemplateRun. On failure it
        /// returns a CaptureTemplateRunResponse with a fault labelled "CaptureTemplateRun".
        /// </summary>
        public CaptureTemplateRunResponse CaptureTemplateRun(CaptureTemplateRunRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateRun(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateRunResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateRun", ex, request));
            }
        }
        /// <summary>
        /// This makes the same ServiceOperations.CaptureTemplateRun call as the plain method. Its
        /// failure path also passes the label "CaptureTemplateRun", so faults from these two entry
        /// points carry the same label and cannot be told apart by it.
        /// </summary>
        public CaptureTemplateRunResponse CaptureTemplateRunJSON(CaptureTemplateRunRequest request)
        {
            try
            {
                return new ServiceOperations().CaptureTemplateRun(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new CaptureTemplateRunResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("CaptureTemplateRun", ex, request));
            }
        }

        /// <summary>
        /// DocumentChangeType forwards to ServiceOperations.DocumentChangeType. Any exception is
        /// returned as a DocumentChangeTypeResponse carrying the blanked UserInfo and a fault
        /// labelled "DocumentChangeType".
        /// </summary>
        public DocumentChangeTypeResponse DocumentChangeType(DocumentChangeTypeRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentChangeType(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentChangeTypeResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentChangeType", ex, request));
            }
        }

        /// <summary>
        /// The JSON twin of DocumentChangeType makes the same call and labels failures
        /// "DocumentChangeTypeJSON".
        /// </summary>
        public DocumentChangeTypeResponse DocumentChangeTypeJSON(DocumentChangeTypeRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentChangeType(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentChangeTypeResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentChangeTypeJSON", ex, request));
            }
        }

        /// <summary>
        /// DocumentInsertPage forwards to ServiceOperations.DocumentInsertPage. A thrown exception
        /// becomes a DocumentInsertPageResponse with a fault labelled "DocumentInsertPage".
        /// </summary>
        public DocumentInsertPageResponse DocumentInsertPage(DocumentInsertPageRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentInsertPage(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentInsertPageResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentInsertPage", ex, request));
            }
        }
        /// <summary>
        /// This makes the same insert call. The fault label is "DocumentInsertPageJSON", and the
        /// password is blanked before the fault is built.
        /// </summary>
        public DocumentInsertPageResponse DocumentInsertPageJSON(DocumentInsertPageRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentInsertPage(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentInsertPageResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentInsertPageJSON", ex, request));
            }
        }

        /// <summary>
        /// DocumentReplacePage forwards to ServiceOperations.DocumentReplacePage. Failures come
        /// back as a DocumentReplacePageResponse with a fault labelled "DocumentReplacePage".
        /// </summary>
        public DocumentReplacePageResponse DocumentReplacePage(DocumentReplacePageRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentReplacePage(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentReplacePageResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentReplacePage", ex, request));
            }
        }
        /// <summary>
        /// The JSON twin of DocumentReplacePage reports failures under "DocumentReplacePageJSON".
        /// </summary>
        public DocumentReplacePageResponse DocumentReplacePageJSON(DocumentReplacePageRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentReplacePage(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentReplacePageResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentReplacePageJSON", ex, request));
            }
        }

        /// <summary>
        /// DocumentReplacePageByID has its own request and response types, separate from
        /// DocumentReplacePage, and forwards to ServiceOperations.DocumentReplacePageByID.
        /// Exceptions yield a DocumentReplacePageByIDResponse with a fault labelled
        /// "DocumentReplacePageByID".
        /// </summary>
        public DocumentReplacePageByIDResponse DocumentReplacePageByID(DocumentReplacePageByIDRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentReplacePageByID(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentReplacePageByIDResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentReplacePageByID", ex, request));
            }
        }
        /// <summary>
        /// This makes the same ByID call and labels failures "DocumentReplacePageByIDJSON".
        /// </summary>
        public DocumentReplacePageByIDResponse DocumentReplacePageByIDJSON(DocumentReplacePageByIDRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentReplacePageByID(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentReplacePageByIDResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentReplacePageByIDJSON", ex, request));
            }
        }

        /// <summary>
        /// DocumentReplaceDocument forwards to ServiceOperations.DocumentReplaceDocument. A thrown
        /// exception becomes a DocumentReplaceDocumentResponse whose fault is labelled
        /// "DocumentReplaceDocument".
        /// </summary>
        public DocumentReplaceDocumentResponse DocumentReplaceDocument(DocumentReplaceDocumentRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentReplaceDocument(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentReplaceDocumentResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentReplaceDocument", ex, request));
            }
        }
        /// <summary>
        /// The JSON twin makes the identical call and labels failures
        /// "DocumentReplaceDocumentJSON".
        /// </summary>
        public DocumentReplaceDocumentResponse DocumentReplaceDocumentJSON(DocumentReplaceDocumentRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentReplaceDocument(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentReplaceDocumentResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentReplaceDocumentJSON", ex, request));
            }
        }

        /// <summary>
        /// DocumentExtractAttachments forwards to ServiceOperations.DocumentExtractAttachments. On
        /// failure it returns a DocumentExtractAttachmentsResponse with a fault labelled
        /// "DocumentExtractAttachments".
        /// </summary>
        public DocumentExtractAttachmentsResponse DocumentExtractAttachments(DocumentExtractAttachmentsRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentExtractAttachments(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentExtractAttachmentsResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentExtractAttachments", ex, request));
            }
        }
        /// <summary>
        /// The JSON twin makes the same extraction call and labels failures
        /// "DocumentExtractAttachmentsJSON".
        /// </summary>
        public DocumentExtractAttachmentsResponse DocumentExtractAttachmentsJSON(DocumentExtractAttachmentsRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentExtractAttachments(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentExtractAttachmentsResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentExtractAttachmentsJSON", ex, request));
            }
        }

        /// <summary>
        /// This method takes and returns the DocumentExtractAttachments request and response types
        /// but calls ServiceOperations.DocumentExtractEmbeddedImages. On failure it passes the
        /// label "DocumentExtractAttachments", the same string the attachments method uses, so that
        /// label alone does not show which of the two operations failed.
        /// </summary>
        public DocumentExtractAttachmentsResponse DocumentExtractEmbeddedImages(DocumentExtractAttachmentsRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentExtractEmbeddedImages(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentExtractAttachmentsResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentExtractAttachments", ex, request));
            }
        }
        /// <summary>
        /// This is the JSON twin of DocumentExtractEmbeddedImages and makes the same call. Its
        /// fault label is "DocumentExtractAttachmentsJSON", identical to the one used by
        /// DocumentExtractAttachmentsJSON.
        /// </summary>
        public DocumentExtractAttachmentsResponse DocumentExtractEmbeddedImagesJSON(DocumentExtractAttachmentsRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentExtractEmbeddedImages(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentExtractAttachmentsResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentExtractAttachmentsJSON", ex, request));
            }
        }

        /// <summary>
        /// DocumentDeletePage forwards to ServiceOperations.DocumentDeletePage. Any exception
        /// becomes a DocumentDeletePageResponse with the scrubbed UserInfo and a fault labelled
        /// "DocumentDeletePage".
        /// </summary>
        public DocumentDeletePageResponse DocumentDeletePage(DocumentDeletePageRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentDeletePage(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentDeletePageResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentDeletePage", ex, request));
            }
        }
        /// <summary>
        /// The JSON twin makes the same delete call and labels failures "DocumentDeletePageJSON".
        /// </summary>
        public DocumentDeletePageResponse DocumentDeletePageJSON(DocumentDeletePageRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentDeletePage(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentDeletePageResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentDeletePageJSON", ex, request));
            }
        }

        /// <summary>
        /// DocumentMerge forwards to ServiceOperations.DocumentMerge. A thrown exception is
        /// returned as a DocumentMergeResponse carrying a fault labelled "DocumentMerge".
        /// </summary>
        public DocumentMergeResponse DocumentMerge(DocumentMergeRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentMerge(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentMergeResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentMerge", ex, request));
            }
        }
        /// <summary>
        /// The JSON twin of DocumentMerge labels failures "DocumentMergeJSON".
        /// </summary>
        public DocumentMergeResponse DocumentMergeJSON(DocumentMergeRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentMerge(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentMergeResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentMergeJSON", ex, request));
            }
        }

        /// <summary>
        /// DocumentReorderPages forwards to ServiceOperations.DocumentReorderPages. Failures come
        /// back as a DocumentReorderPagesResponse with a fault labelled "DocumentReorderPages".
        /// </summary>
        public DocumentReorderPagesResponse DocumentReorderPages(DocumentReorderPagesRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentReorderPages(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentReorderPagesResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentReorderPages", ex, request));
            }
        }
        /// <summary>
        /// This makes the same reorder call as the plain method, and its failure path also passes
        /// "DocumentReorderPages", so faults from the two entry points share one label.
        /// </summary>
        public DocumentReorderPagesResponse DocumentReorderPagesJSON(DocumentReorderPagesRequest request)
        {
            try
            {
                return new ServiceOperations().DocumentReorderPages(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new DocumentReorderPagesResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("DocumentReorderPages", ex, request));
            }
        }

        /// <summary>
        /// ProcessGetList has no JSON-suffixed twin here. Otherwise it follows the same shape: it
        /// forwards to ServiceOperations.ProcessGetList and on any exception returns a
        /// ProcessGetListResponse with the blanked UserInfo and a fault labelled "ProcessGetList".
        /// </summary>
        public ProcessGetListResponse ProcessGetList(ProcessGetListRequest request)
        {
            try
            {
                return new ServiceOperations().ProcessGetList(request);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                return new ProcessGetListResponse(request.UserInfo,
                    FaultingProvider.ProvidePrivirexFault("ProcessGetList", ex, request));
            }
        }
    }
}
