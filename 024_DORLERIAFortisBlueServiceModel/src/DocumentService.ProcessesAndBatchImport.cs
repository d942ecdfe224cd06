/*
 * Passes each incoming request unchanged to a new ServiceOperations instance and returns whatever
 * that object returns. Most operations come in pairs, a plain one and a JSON-suffixed one, that
 * call the same ServiceOperations method and differ only in the literal handed to
 * FaultingProvider.ProvidePrivirexFault when the call throws. The class holds no fields here, so
 * the operations share no state and need no particular call order. When a call throws, the catch
 * block blanks request.UserInfo.Password before building the fault, and the value-returning
 * operations hand back a response holding that UserInfo and the fault instead of rethrowing.
 */
using System;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel.Connector;
using DORLERIA.FortisBlue.ServiceModel.Description;

namespace DORLERIA.FortisBlue.ServiceModel
{
	public partial class DocumentService : IDocumentService
	{
		/// <summary>
		/// Each operation below follows the same rule: call the business layer, and on any
		/// exception clear the caller's password and return a response built from the request's
		/// UserInfo plus a fault. The literal passed to ProvidePrivirexFault is always the name of
		/// the calling method, so a fault identifies the endpoint that was hit.
		/// </summary>
		public ProcessGetListResponse ProcessGetListJSON(ProcessGetListRequest request)
		{
			// Setting Password is a separate statement that runs before the return expression is
			// evaluated, so ProvidePrivirexFault always receives the request with the password
			// already blanked. If the business call throws while request or request.UserInfo is
			// null, the catch block's own member access throws a NullReferenceException, and that
			// exception leaves the method instead of a fault response.
			try { return new ServiceOperations().ProcessGetList(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessGetListJSON", exc, request)); }
		}

		/// <summary>
		/// ProcessCreate and ProcessCreateJSON both route to ServiceOperations.ProcessCreate. A
		/// fault names its endpoint only through the string literal in the catch, so renaming
		/// either method means updating that literal by hand.
		/// </summary>
		public ProcessCreateResponse ProcessCreate(ProcessCreateRequest request)
		{
			// A new ServiceOperations is constructed on every call, so this class keeps nothing
			// from one request for the next.
			try { return new ServiceOperations().ProcessCreate(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessCreate", exc, request)); }
		}

		public ProcessCreateResponse ProcessCreateJSON(ProcessCreateRequest request)
		{
			// The body is the same as ProcessCreate apart from the literal, which is the only
			// thing that tells the two endpoints apart in a fault.
			try { return new ServiceOperations().ProcessCreate(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessCreateJSON", exc, request)); }
		}

		/// <summary>
		/// Every exception type is caught, so a caller of ProcessUpdate learns of a failure only
		/// from the fault inside the returned response, unless the catch block itself throws.
		/// </summary>
		public ProcessUpdateResponse ProcessUpdate(ProcessUpdateRequest request)
		{
			try { return new ServiceOperations().ProcessUpdate(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessUpdate", exc, request)); }
		}

		public ProcessUpdateResponse ProcessUpdateJSON(ProcessUpdateRequest request)
		{
			// The JSON variant takes the same ProcessUpdateRequest type, so both endpoints accept
			// identical payloads.
			try { return new ServiceOperations().ProcessUpdate(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessUpdateJSON", exc, request)); }
		}

		/// <summary>
		/// The fault response is built from request.UserInfo, not from any ServiceOperations
		/// result, because a throwing call returns none. Nothing here undoes work
		/// ServiceOperations.ProcessDelete may have done before it threw.
		/// </summary>
		public ProcessDeleteResponse ProcessDelete(ProcessDeleteRequest request)
		{
			try { return new ServiceOperations().ProcessDelete(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessDelete", exc, request)); }
		}

		public ProcessDeleteResponse ProcessDeleteJSON(ProcessDeleteRequest request)
		{
			try { return new ServiceOperations().ProcessDelete(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessDeleteJSON", exc, request)); }
		}

		/// <summary>
		/// On success the ServiceOperations result is returned as is. This wrapper neither adds to
		/// it nor touches request.UserInfo, so the password is blanked only on the failure path.
		/// </summary>
		public ProcessGetResponse ProcessGet(ProcessGetRequest request)
		{
			try { return new ServiceOperations().ProcessGet(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessGet", exc, request)); }
		}

		public ProcessGetResponse ProcessGetJSON(ProcessGetRequest request)
		{
			try { return new ServiceOperations().ProcessGet(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessGetJSON", exc, request)); }
		}

		public ProcessGetQueriesResponse ProcessGetQueries(ProcessGetQueriesRequest request)
		{
			// The return type and the fault response type are the same ProcessGetQueriesResponse,
			// so callers read results and faults from one shape.
			try { return new ServiceOperations().ProcessGetQueries(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessGetQueriesResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessGetQueries", exc, request)); }
		}

		public ProcessGetQueriesResponse ProcessGetQueriesJSON(ProcessGetQueriesRequest request)
		{
			try { return new ServiceOperations().ProcessGetQueries(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessGetQueriesResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessGetQueriesJSON", exc, request)); }
		}

		/// <summary>
		/// ProcessRun, ProcessRuleRun and ProcessRunAll each map to the ServiceOperations method
		/// with the same name. None of them calls another at this layer.
		/// </summary>
		public ProcessRunResponse ProcessRun(ProcessRunRequest request)
		{
			try { return new ServiceOperations().ProcessRun(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessRunResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessRun", exc, request)); }
		}

		public ProcessRunResponse ProcessRunJSON(ProcessRunRequest request)
		{
			try { return new ServiceOperations().ProcessRun(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessRunResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessRunJSON", exc, request)); }
		}

		public ProcessRuleRunResponse ProcessRuleRun(ProcessRuleRunRequest request)
		{
			// The call is synchronous here, so only an exception thrown before
			// ServiceOperations.ProcessRuleRun returns is turned into a fault.
			try { return new ServiceOperations().ProcessRuleRun(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessRuleRunResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessRuleRun", exc, request)); }
		}

		public ProcessRuleRunResponse ProcessRuleRunJSON(ProcessRuleRunRequest request)
		{
			try { return new ServiceOperations().ProcessRuleRun(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessRuleRunResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessRuleRunJSON", exc, request)); }
		}

		public ProcessRunAllResponse ProcessRunAll(ProcessRunAllRequest request)
		{
			// Whatever ServiceOperations.ProcessRunAll returns reaches the caller untouched. Any
			// partial failure it reports inside a normal response does not go through the catch.
			try { return new ServiceOperations().ProcessRunAll(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessRunAllResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessRunAll", exc, request)); }
		}

		public ProcessRunAllResponse ProcessRunAllJSON(ProcessRunAllRequest request)
		{
			try { return new ServiceOperations().ProcessRunAll(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ProcessRunAllResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ProcessRunAllJSON", exc, request)); }
		}

		/// <summary>
		/// Unlike the value-returning operations, this one gives the caller no response object. On
		/// success it simply returns, and an exception from ServiceOperations.ReIndexTables is
		/// caught here rather than rethrown.
		/// </summary>
		public void ReIndexTables(AuthenticateUserRequest request)
		{
			try
			{
				// The AuthenticateUserRequest is passed through with its password intact. Only the
				// failure path changes it.
				new ServiceOperations().ReIndexTables(request);
			}
			catch (Exception exc)
			{
				// The password is cleared before the request is handed to ProvidePrivirexFault, so
				// the fault provider receives this request with its password already cleared.
				request.UserInfo.Password = String.Empty;
				// ProvidePrivirexFault is still called with the endpoint name, the exception and
				// the request, so whatever that provider does with a fault also happens for this
				// operation.
				new AuthenticateUserResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReIndexTables", exc, request));
			}
		}

		/// <summary>
		/// ReIndexTablesJSON takes the same AuthenticateUserRequest type and calls the same
		/// ServiceOperations.ReIndexTables. Only the literal passed to the fault provider differs.
		/// </summary>
		public void ReIndexTablesJSON(AuthenticateUserRequest request)
		{
			try
			{
				new ServiceOperations().ReIndexTables(request);
			}
			catch (Exception exc)
			{
				request.UserInfo.Password = String.Empty;
				// The literal "ReIndexTablesJSON" is what separates a fault from this endpoint
				// from one raised through ReIndexTables.
				new AuthenticateUserResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReIndexTablesJSON", exc, request));
			}
		}

		public SharePointDocumentGetResponse SharePointDocumentGet(SharePointDocumentGetRequest request)
		{
			// The request goes to ServiceOperations without any check on its contents, so all
			// validation of what is asked for happens outside this class.
			try { return new ServiceOperations().SharePointDocumentGet(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new SharePointDocumentGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointDocumentGet", exc, request)); }
		}

		public SharePointDocumentGetResponse SharePointDocumentGetJSON(SharePointDocumentGetRequest request)
		{
			try { return new ServiceOperations().SharePointDocumentGet(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new SharePointDocumentGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointDocumentGetJSON", exc, request)); }
		}

		public FederatedSearchResponse FederatedSearch(FederatedSearchRequest request)
		{
			// FederatedSearch and FederatedSearchJSON both return a FederatedSearchResponse. On
			// failure it carries the request's UserInfo and the fault.
			try { return new ServiceOperations().FederatedSearch(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new FederatedSearchResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FederatedSearch", exc, request)); }
		}

		public FederatedSearchResponse FederatedSearchJSON(FederatedSearchRequest request)
		{
			try { return new ServiceOperations().FederatedSearch(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new FederatedSearchResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FederatedSearchJSON", exc, request)); }
		}

		/// <summary>
		/// The batch-import task operations (create, delete, get, list, update, run) each forward
		/// to the ServiceOperations method with the same name. This layer enforces no order among
		/// them, so any check that, for example, a task exists before it is run lives outside this
		/// class.
		/// </summary>
		public BatchImportTaskCreateResponse BatchImportTaskCreate(BatchImportTaskCreateRequest request)
		{
			try { return new ServiceOperations().BatchImportTaskCreate(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskCreate", exc, request)); }
		}

		public BatchImportTaskCreateResponse BatchImportTaskCreateJSON(BatchImportTaskCreateRequest request)
		{
			try { return new ServiceOperations().BatchImportTaskCreate(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskCreateJSON", exc, request)); }
		}

		public BatchImportTaskDeleteResponse BatchImportTaskDelete(BatchImportTaskDeleteRequest request)
		{
			// A failed delete returns a BatchImportTaskDeleteResponse that holds only UserInfo and
			// the fault.
			try { return new ServiceOperations().BatchImportTaskDelete(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskDelete", exc, request)); }
		}

		public BatchImportTaskDeleteResponse BatchImportTaskDeleteJSON(BatchImportTaskDeleteRequest request)
		{
			try { return new ServiceOperations().BatchImportTaskDelete(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskDeleteJSON", exc, request)); }
		}

		public BatchImportTaskGetResponse BatchImportTaskGet(BatchImportTaskGetRequest request)
		{
			try { return new ServiceOperations().BatchImportTaskGet(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskGet", exc, request)); }
		}

		public BatchImportTaskGetResponse BatchImportTaskGetJSON(BatchImportTaskGetRequest request)
		{
			try { return new ServiceOperations().BatchImportTaskGet(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskGetJSON", exc, request)); }
		}

		public BatchImportTaskGetListResponse BatchImportTaskGetList(BatchImportTaskGetListRequest request)
		{
			// The list variant, like the others, sends every failure back as a single fault in the
			// response.
			try { return new ServiceOperations().BatchImportTaskGetList(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskGetList", exc, request)); }
		}

		public BatchImportTaskGetListResponse BatchImportTaskGetListJSON(BatchImportTaskGetListRequest request)
		{
			try { return new ServiceOperations().BatchImportTaskGetList(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskGetListJSON", exc, request)); }
		}

		public BatchImportTaskUpdateResponse BatchImportTaskUpdate(BatchImportTaskUpdateRequest request)
		{
			// The update request passes through unchanged on success. Only a throw causes its
			// UserInfo password to be blanked.
			try { return new ServiceOperations().BatchImportTaskUpdate(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskUpdate", exc, request)); }
		}

		public BatchImportTaskUpdateResponse BatchImportTaskUpdateJSON(BatchImportTaskUpdateRequest request)
		{
			try { return new ServiceOperations().BatchImportTaskUpdate(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskUpdateJSON", exc, request)); }
		}

		public BatchImportTaskRunResponse BatchImportTaskRun(BatchImportTaskRunRequest request)
		{
			// The call is synchronous here, so an exception is caught only if it is thrown before
			// ServiceOperations.BatchImportTaskRun returns. Anything that fails later cannot reach
			// this catch.
			try { return new ServiceOperations().BatchImportTaskRun(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskRunResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskRun", exc, request)); }
		}

		public BatchImportTaskRunResponse BatchImportTaskRunJSON(BatchImportTaskRunRequest request)
		{
			try { return new ServiceOperations().BatchImportTaskRun(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new BatchImportTaskRunResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("BatchImportTaskRunJSON", exc, request)); }
		}

		public AnnotationsInfoGetResponse AnnotationsInfoGet(AnnotationsInfoGetRequest request)
		{
			// AnnotationsInfoGet and its JSON twin share ServiceOperations.AnnotationsInfoGet and
			// the AnnotationsInfoGetResponse type.
			try { return new ServiceOperations().AnnotationsInfoGet(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new AnnotationsInfoGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AnnotationsInfoGet", exc, request)); }
		}

		public AnnotationsInfoGetResponse AnnotationsInfoGetJSON(AnnotationsInfoGetRequest request)
		{
			try { return new ServiceOperations().AnnotationsInfoGet(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new AnnotationsInfoGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AnnotationsInfoGetJSON", exc, request)); }
		}

		/// <summary>
		/// This has the same shape as ReIndexTables but with its own request and response types. It
		/// returns void, and exceptions from ServiceOperations.InboxFTReindex stop in the catch.
		/// </summary>
		public void InboxFTReindex(InboxFTReindexRequest request)
		{
			try
			{
				new ServiceOperations().InboxFTReindex(request);
			}
			catch (Exception exc)
			{
				// The password is cleared first, so the request passed to ProvidePrivirexFault has
				// its password already cleared.
				request.UserInfo.Password = String.Empty;
				new InboxFTReindexResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxFTReindex", exc, request));
			}
		}

		public void InboxFTReindexJSON(InboxFTReindexRequest request)
		{
			try
			{
				new ServiceOperations().InboxFTReindex(request);
			}
			catch (Exception exc)
			{
				request.UserInfo.Password = String.Empty;
				// The JSON variant differs only in the literal "InboxFTReindexJSON" that
				// identifies it in the fault.
				new InboxFTReindexResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxFTReindexJSON", exc, request));
			}
		}

		public ChangePasswordResponse ChangePassword(ChangePasswordRequest request)
		{
			// The catch clears only request.UserInfo.Password. No other member of
			// ChangePasswordRequest is changed before the request is handed to
			// ProvidePrivirexFault.
			try { return new ServiceOperations().ChangePassword(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ChangePasswordResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ChangePassword", exc, request)); }
		}

		public ChangePasswordResponse ChangePasswordJSON(ChangePasswordRequest request)
		{
			// Both password-change endpoints reach the same ServiceOperations.ChangePassword, so a
			// rule added there applies to both.
			try { return new ServiceOperations().ChangePassword(request); }
			catch (Exception exc) { request.UserInfo.Password = ""; return new ChangePasswordResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ChangePasswordJSON", exc, request)); }
		}

		public DocumentCheckOutResponse DocumentCheckOut(DocumentCheckOutRequest request)
		{
			try
			{
				// The forwarding and fault handling match the one-line operations; the same logic
				// is just spread over several lines.
				return new ServiceOperations().DocumentCheckOut(request);
			}
			catch (Exception exc)
			{
				// The blanking is done on the caller's request object, so any code that still
				// holds this request after the call sees an empty password.
				request.UserInfo.Password = "";
				return new DocumentCheckOutResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentCheckOut", exc, request));
			}
		}
	}
}
