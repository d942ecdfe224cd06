/*
 * Exposes a service surface in which every operation, in a plain form and a JSON-named form,
 * creates a fresh ServiceOperations, forwards the request to the like-named method on it and
 * returns that result unchanged. When the forwarded call throws, the catch blanks
 * request.UserInfo.Password and then builds the operation's own response type from that UserInfo
 * plus a fault from FaultingProvider.ProvidePrivirexFault, which is given the operation name, the
 * exception and the request. Callers therefore get a failure back as a response object rather than
 * as a thrown exception. The two forms of each operation differ only in the name string handed to
 * the fault provider, and this part of the class keeps no state between calls.
 */
using System;

using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel.Connector;
using DORLERIA.FortisBlue.ServiceModel.Description;

namespace DORLERIA.FortisBlue.ServiceModel
{
	[FaultingDefaultBehavior()]
	public partial class DocumentService : IDocumentService
	{
		/// <summary>
		/// Returns the database list computed by ServiceOperations.DatabaseGetList, or on any
		/// exception a DatabaseGetListRespond that carries the caller's UserInfo and a fault
		/// instead of a result.
		/// </summary>
		public DatabaseGetListRespond DatabaseGetList(DatabaseGetListRequest request)
		{
			try
			{
				// A new ServiceOperations is made on every call and dropped when the method
				// returns, so nothing held by it is shared between requests made through this
				// class.
				ServiceOperations serviceOperations =
					new ServiceOperations();
				// On success the result passes through untouched, and the request's password is
				// left as it arrived; only the failure path clears it.
				return serviceOperations.DatabaseGetList(request);
			}
			catch (Exception fe)
			{
				// The password is blanked before the fault is built because the same request
				// object is then handed to the fault provider and its UserInfo is echoed back in
				// the response. If request or request.UserInfo is null, this line itself throws,
				// and that new exception leaves the method.
				request.UserInfo.Password = "";
				// Every response type here has a constructor taking the UserInfo and a fault,
				// which is what lets each catch return a typed response of the same kind as the
				// success path.
				return new DatabaseGetListRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("DatabaseGetList", fe, request)
					);
			}
		}

		/// <summary>
		/// Runs exactly the same path as DatabaseGetList; the only observable difference is that a
		/// failure is reported under the name "DatabaseGetListJSON", so the fault shows which
		/// endpoint was called.
		/// </summary>
		public DatabaseGetListRespond DatabaseGetListJSON(DatabaseGetListRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.DatabaseGetList(request);
			}
			catch (Exception fe)
			{
				// Cleared for the same reason as in the plain form: the request and its UserInfo
				// go on into the fault and the response.
				request.UserInfo.Password = "";
				return new DatabaseGetListRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("DatabaseGetListJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Returns the folder list from ServiceOperations.FolderGetList, turning any exception into
		/// a FolderGetListRespond that holds a fault.
		/// </summary>
		public FolderGetListRespond FolderGetList(FolderGetListRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.FolderGetList(request);
			}
			catch (Exception fe)
			{
				// Blanking happens on the shared request object, so the caller's own instance also
				// loses its password once a failure occurs.
				request.UserInfo.Password = "";
				return new FolderGetListRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("FolderGetList", fe, request)
					);
			}
		}

		/// <summary>
		/// Same forwarding as FolderGetList, with "FolderGetListJSON" used as the operation name
		/// when a fault is produced.
		/// </summary>
		public FolderGetListRespond FolderGetListJSON(FolderGetListRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.FolderGetList(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new FolderGetListRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("FolderGetListJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.DocumentGetList; an exception of any type is caught, so
		/// the caller never sees it thrown from here.
		/// </summary>
		public DocumentGetListRespond DocumentGetList(DocumentGetListRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				// The value from ServiceOperations is returned as is, including whatever it
				// reports when there are no documents.
				return serviceOperations.DocumentGetList(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new DocumentGetListRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("DocumentGetList", fe, request)
					);
			}
		}

		/// <summary>
		/// JSON-named twin of DocumentGetList; it calls the same ServiceOperations method, and only
		/// its fault name differs.
		/// </summary>
		public DocumentGetListRespond DocumentGetListJSON(DocumentGetListRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.DocumentGetList(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new DocumentGetListRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("DocumentGetListJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.PickListItemGetList and wraps any failure in a
		/// PickListItemGetListRespond.
		/// </summary>
		public PickListItemGetListRespond PickListItemGetList(PickListItemGetListRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.PickListItemGetList(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new PickListItemGetListRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("PickListItemGetList", fe, request)
					);
			}
		}

		/// <summary>
		/// Same as PickListItemGetList except that a fault is tagged "PickListItemGetListJSON".
		/// </summary>
		public PickListItemGetListRespond PickListItemGetListJSON(PickListItemGetListRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.PickListItemGetList(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new PickListItemGetListRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("PickListItemGetListJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.FieldsGetList; on failure the response keeps the caller's
		/// UserInfo, minus the password, together with the fault.
		/// </summary>
		public FieldsGetListRespond FieldsGetList(FieldsGetListRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.FieldsGetList(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new FieldsGetListRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("FieldsGetList", fe, request)
					);
			}
		}

		/// <summary>
		/// Same call as FieldsGetList, with the fault tagged "FieldsGetListJSON".
		/// </summary>
		public FieldsGetListRespond FieldsGetListJSON(FieldsGetListRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.FieldsGetList(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new FieldsGetListRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("FieldsGetListJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.QueryPromptsGet; its response type is
		/// QueryPromptsGetRespond, which pairs a UserInfo with a fault when the call fails.
		/// </summary>
		public QueryPromptsGetRespond QueryPromptsGet(QueryPromptsGetRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.QueryPromptsGet(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new QueryPromptsGetRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("QueryPromptsGet", fe, request)
					);
			}
		}

		/// <summary>
		/// Same as QueryPromptsGet except for the fault name.
		/// </summary>
		public QueryPromptsGetRespond QueryPromptsGetJSON(QueryPromptsGetRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.QueryPromptsGet(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new QueryPromptsGetRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("QueryPromptsGetJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.QueryRun; the response type here is QueryRunResponse, not
		/// a "Respond" type, and it still has the same two-argument failure constructor.
		/// </summary>
		public QueryRunResponse QueryRun(QueryRunRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.QueryRun(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new QueryRunResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("QueryRun", fe, request)
					);
			}
		}

		/// <summary>
		/// Same path as QueryRun, with the fault reported as "QueryRunJSON".
		/// </summary>
		public QueryRunResponse QueryRunJSON(QueryRunRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.QueryRun(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new QueryRunResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("QueryRunJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.RenderPages and returns its RenderPagesRespond, or a
		/// fault-bearing one on any exception.
		/// </summary>
		public RenderPagesRespond RenderPages(RenderPagesRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.RenderPages(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new RenderPagesRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("RenderPages", fe, request)
					);
			}
		}

		/// <summary>
		/// Same call as RenderPages; only the fault name changes.
		/// </summary>
		public RenderPagesRespond RenderPagesJSON(RenderPagesRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.RenderPages(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new RenderPagesRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("RenderPagesJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.AdhocRenderPages; its failures come back as
		/// AdhocRenderResponse, built with the same UserInfo-and-fault constructor as the other
		/// operations.
		/// </summary>
		public AdhocRenderResponse AdhocRenderPages(AdhocRenderRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.AdhocRenderPages(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new AdhocRenderResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("AdhocRenderPages", fe, request)
					);
			}
		}

		/// <summary>
		/// Same as AdhocRenderPages, with the fault reported as "AdhocRenderPagesJSON".
		/// </summary>
		public AdhocRenderResponse AdhocRenderPagesJSON(AdhocRenderRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.AdhocRenderPages(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new AdhocRenderResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("AdhocRenderPagesJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Takes a SharepointRenderPagesRequest but returns the ordinary RenderPagesRespond type,
		/// so callers of this operation and of RenderPages handle one result type.
		/// </summary>
		public RenderPagesRespond SharepointRenderPages(SharepointRenderPagesRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.SharepointRenderPages(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				// The failure response is also a RenderPagesRespond, which keeps this operation's
				// success and failure results of the same type.
				return new RenderPagesRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("SharepointRenderPages", fe, request)
					);
			}
		}

		/// <summary>
		/// Same as SharepointRenderPages, with the fault tagged "SharepointRenderPagesJSON".
		/// </summary>
		public RenderPagesRespond SharepointRenderPagesJSON(SharepointRenderPagesRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.SharepointRenderPages(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new RenderPagesRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("SharepointRenderPagesJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.FBSPWebPartRenderPages, which has its own request and
		/// response types, unlike SharepointRenderPages.
		/// </summary>
		public FBSPWebPartRenderPagesRespond FBSPWebPartRenderPages(FBSPWebPartRenderPagesRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.FBSPWebPartRenderPages(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new FBSPWebPartRenderPagesRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("FBSPWebPartRenderPages", fe, request)
					);
			}
		}

		/// <summary>
		/// Same call as FBSPWebPartRenderPages, reported as "FBSPWebPartRenderPagesJSON" on
		/// failure.
		/// </summary>
		public FBSPWebPartRenderPagesRespond FBSPWebPartRenderPagesJSON(FBSPWebPartRenderPagesRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.FBSPWebPartRenderPages(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new FBSPWebPartRenderPagesRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("FBSPWebPartRenderPagesJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.SharePointImportDocument; any exception becomes a
		/// SharePointImportDocumentRespond with a fault.
		/// </summary>
		public SharePointImportDocumentRespond SharePointImportDocument(SharePointImportDocumentRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.SharePointImportDocument(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new SharePointImportDocumentRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("SharePointImportDocument", fe, request)
					);
			}
		}

		/// <summary>
		/// Same as SharePointImportDocument except for the fault name.
		/// </summary>
		public SharePointImportDocumentRespond SharePointImportDocumentJSON(SharePointImportDocumentRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.SharePointImportDocument(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new SharePointImportDocumentRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("SharePointImportDocumentJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.DataGet and wraps failures in a DataGetRespond.
		/// </summary>
		public DataGetRespond DataGet(DataGetRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.DataGet(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new DataGetRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("DataGet", fe, request)
					);
			}
		}

		/// <summary>
		/// Same call as DataGet, with the fault tagged "DataGetJSON".
		/// </summary>
		public DataGetRespond DataGetJSON(DataGetRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.DataGet(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new DataGetRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("DataGetJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.RenderPagesAndDataGet as one call, so any failure inside
		/// it produces a single fault response rather than a partial result built here.
		/// </summary>
		public RenderPagesAndDataGetRespond RenderPagesAndDataGet(RenderPagesAndDataGetRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.RenderPagesAndDataGet(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new RenderPagesAndDataGetRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("RenderPagesAndDataGet", fe, request)
					);
			}
		}

		/// <summary>
		/// Same as RenderPagesAndDataGet except for the fault name.
		/// </summary>
		public RenderPagesAndDataGetRespond RenderPagesAndDataGetJSON(RenderPagesAndDataGetRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.RenderPagesAndDataGet(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new RenderPagesAndDataGetRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("RenderPagesAndDataGetJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.UserPreferencesGet; on failure the UserInfo is still
		/// returned, but with an empty password.
		/// </summary>
		public UserPreferencesGetRespond UserPreferencesGet(UserPreferencesGetRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.UserPreferencesGet(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new UserPreferencesGetRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("UserPreferencesGet", fe, request)
					);
			}
		}

		/// <summary>
		/// Same call as UserPreferencesGet, reported as "UserPreferencesGetJSON" on failure.
		/// </summary>
		public UserPreferencesGetRespond UserPreferencesGetJSON(UserPreferencesGetRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.UserPreferencesGet(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new UserPreferencesGetRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("UserPreferencesGetJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.UserPreferencesSet; if it throws, the response only
		/// carries the fault, and whatever was already changed before the throw is not undone here.
		/// </summary>
		public UserPreferencesSetRespond UserPreferencesSet(UserPreferencesSetRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.UserPreferencesSet(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new UserPreferencesSetRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("UserPreferencesSet", fe, request)
					);
			}
		}

		/// <summary>
		/// Same as UserPreferencesSet, with the fault tagged "UserPreferencesSetJSON".
		/// </summary>
		public UserPreferencesSetRespond UserPreferencesSetJSON(UserPreferencesSetRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.UserPreferencesSet(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new UserPreferencesSetRespond
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("UserPreferencesSetJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.TypesGetViewableList; its request and response types are
		/// named TypesGetList, without the "Viewable" part.
		/// </summary>
		public TypesGetListResponse TypesGetViewableList(TypesGetListRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.TypesGetViewableList(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new TypesGetListResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("TypesGetViewableList", fe, request)
					);
			}
		}

		/// <summary>
		/// Same call as TypesGetViewableList; only the fault name differs.
		/// </summary>
		public TypesGetListResponse TypesGetViewableListJSON(TypesGetListRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.TypesGetViewableList(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new TypesGetListResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("TypesGetViewableListJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.SimpleQueryRun, which has request and response types
		/// separate from those of QueryRun.
		/// </summary>
		public SimpleQueryRunResponse SimpleQueryRun(SimpleQueryRunRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.SimpleQueryRun(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new SimpleQueryRunResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("SimpleQueryRun", fe, request)
					);
			}
		}

		/// <summary>
		/// Same as SimpleQueryRun, reported as "SimpleQueryRunJSON" on failure.
		/// </summary>
		public SimpleQueryRunResponse SimpleQueryRunJSON(SimpleQueryRunRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.SimpleQueryRun(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new SimpleQueryRunResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("SimpleQueryRunJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.QueryCreate; no state in this class links a created query
		/// to a later QueryRun or QueryUpdate.
		/// </summary>
		public QueryCreateResponse QueryCreate(QueryCreateRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.QueryCreate(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new QueryCreateResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("QueryCreate", fe, request)
					);
			}
		}

		/// <summary>
		/// Same call as QueryCreate, with the fault tagged "QueryCreateJSON".
		/// </summary>
		public QueryCreateResponse QueryCreateJSON(QueryCreateRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.QueryCreate(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new QueryCreateResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("QueryCreateJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.FederatedQueryCreate and wraps any exception in a
		/// FederatedQueryCreateResponse.
		/// </summary>
		public FederatedQueryCreateResponse FederatedQueryCreate(FederatedQueryCreateRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.FederatedQueryCreate(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new FederatedQueryCreateResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("FederatedQueryCreate", fe, request)
					);
			}
		}

		/// <summary>
		/// Same as FederatedQueryCreate except for the fault name.
		/// </summary>
		public FederatedQueryCreateResponse FederatedQueryCreateJSON(FederatedQueryCreateRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.FederatedQueryCreate(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new FederatedQueryCreateResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("FederatedQueryCreateJSON", fe, request)
					);
			}
		}

		/// <summary>
		/// Forwards to ServiceOperations.QueryUpdate; like every operation here, it turns an
		/// exception into a typed response carrying a fault.
		/// </summary>
		public QueryUpdateResponse QueryUpdate(QueryUpdateRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.QueryUpdate(request);
			}
			catch (Exception fe)
			{
				request.UserInfo.Password = "";
				return new QueryUpdateResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("QueryUpdate", fe, request)
					);
			}
		}

		/// <summary>
		/// Last of the JSON-named twins; it runs QueryUpdate and reports a failure as
		/// "QueryUpdateJSON".
		/// </summary>
		public QueryUpdateResponse QueryUpdateJSON(QueryUpdateRequest request)
		{
			try
			{
				ServiceOperations serviceOperations =
					new ServiceOperations();
				return serviceOperations.QueryUpdate(request);
			}
			catch (Exception fe)
			{
				// As in every catch here, the password is cleared before the request reaches the
				// fault provider.
				request.UserInfo.Password = "";
				return new QueryUpdateResponse
					(
					request.UserInfo,
					FaultingProvider.ProvidePrivirexFault("QueryUpdateJSON", fe, request)
					);
			}
		}
	}
}
