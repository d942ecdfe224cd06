/*
 * Exposes the administration operations as service methods. Each one takes a request contract,
 * passes it to a newly created AdminServiceOperations or ServiceOperations instance, and returns
 * that result unchanged. Every operation comes as a pair: a plain method and a JSON-suffixed twin
 * that makes the same call, so a change to one normally has to be copied to the other. In most
 * methods an exception is caught and turned into an ordinary response object. That response
 * carries the caller's UserInfo with the password blanked, plus a result built by
 * FaultingProvider.ProvidePrivirexFault. The class has no fields, so no state passes from one call
 * to the next through it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel.Connector;
using DORLERIA.FortisBlue.ServiceModel.Description;

namespace DORLERIA.FortisBlue.ServiceModel
{
	/// <summary>
	/// Implements IAdministrationService with no instance state: every method builds its own
	/// operations object, so calls share nothing held by this class.
	/// FaultingDefaultBehaviorAttribute is attached to the class as a whole rather than to single
	/// methods, so it applies alike to every operation declared below.
	/// </summary>
	[DORLERIA.FortisBlue.ServiceModel.Description.FaultingDefaultBehaviorAttribute]
	public class AdministrationService : IAdministrationService
	{
		#region Picklists

		/// <summary>
		/// Returns exactly what AdminServiceOperations.PicklistsGet produces; nothing is validated
		/// or mapped here, so any checking of the request contract happens beyond this method.
		/// </summary>
		public PicklistsGetResponse PicklistsGet(PicklistsGetRequest request)
		{
			// The try covers both constructing the operations object and the call itself, so a
			// failure in either ends in the same fault response.
			try
			{
				// A fresh AdminServiceOperations is created for this one call and then dropped, so
				// nothing from an earlier picklist request is carried over by this class.
				return (new AdminServiceOperations()).PicklistsGet(request);
			}
			catch (System.Exception ex)
			{
				// The password is blanked before the fault is built because the same UserInfo
				// object reaches the fault provider through request and is echoed back in the
				// response; clearing it afterwards would leave it in both. This line needs request
				// and request.UserInfo to be non-null, otherwise it throws from inside the catch.
				request.UserInfo.Password = "";
				// The response is built through its (UserInfo, fault result) constructor, so a
				// failed call still hands back a typed PicklistsGetResponse instead of letting the
				// exception escape. The first argument labels the operation for the fault,
				// alongside the exception and the now-sanitised request.
				return new PicklistsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PicklistsGet", ex, request));
			}
		}

		/// <summary>
		/// JSON-named twin of PicklistsGet: it runs the same operation and passes the same fault
		/// label, so a fault result alone does not show which of the two entry points was used.
		/// </summary>
		public PicklistsGetResponse PicklistsGetJSON(PicklistsGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).PicklistsGet(request);
			}
			catch (System.Exception ex)
			{
				// Same order as the plain method: clear the password first, then build the fault
				// from the sanitised request.
				request.UserInfo.Password = "";
				return new PicklistsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PicklistsGet", ex, request));
			}
		}


		/// <summary>
		/// Fetches one picklist using the identifier carried in the request; the lookup itself is
		/// done by AdminServiceOperations.PicklistGetByID.
		/// </summary>
		public PicklistGetByIDResponse PicklistGetByID(PicklistGetByIDRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).PicklistGetByID(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				// On failure a PicklistGetByIDResponse comes back whose result holds the fault, so
				// callers must inspect that result rather than expect an exception.
				return new PicklistGetByIDResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PicklistGetByID", ex, request));
			}
		}

		/// <summary>
		/// Twin of PicklistGetByID with the same call and the same fault label.
		/// </summary>
		public PicklistGetByIDResponse PicklistGetByIDJSON(PicklistGetByIDRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).PicklistGetByID(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new PicklistGetByIDResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PicklistGetByID", ex, request));
			}
		}

		/// <summary>
		/// Write operation. Its outcome is whatever AdminServiceOperations.PicklistUpdate reports.
		/// This wrapper adds no retry or rollback, so a failure partway through is reported only
		/// through the fault result.
		/// </summary>
		public PicklistUpdateResponse PicklistUpdate(PicklistUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).PicklistUpdate(request);
			}
			catch (System.Exception ex)
			{
				// Clearing UserInfo.Password changes the caller's request object in place; any
				// later use of this request object in the same process sees the blank password.
				request.UserInfo.Password = "";
				return new PicklistUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PicklistUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of PicklistUpdate; the two bodies are identical, including the fault label.
		/// </summary>
		public PicklistUpdateResponse PicklistUpdateJSON(PicklistUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).PicklistUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new PicklistUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PicklistUpdate", ex, request));
			}
		}

		/// <summary>
		/// Deletes through AdminServiceOperations.PicklistDelete and passes its response back
		/// untouched.
		/// </summary>
		public PicklistDeleteResponse PicklistDelete(PicklistDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).PicklistDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new PicklistDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PicklistDelete", ex, request));
			}
		}

		/// <summary>
		/// Unlike the other picklist twins, this one labels its fault with the JSON-suffixed name,
		/// so the two delete entry points can be told apart in the fault result.
		/// </summary>
		public PicklistDeleteResponse PicklistDeleteJSON(PicklistDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).PicklistDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new PicklistDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PicklistDeleteJSON", ex, request));
			}
		}

		#endregion

		#region Formats

		/// <summary>
		/// Lists formats through AdminServiceOperations.FormatsGet; a failure yields a
		/// FormatsGetResponse carrying the fault instead of a list.
		/// </summary>
		public FormatsGetResponse FormatsGet(FormatsGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).FormatsGet(request);
			}
			catch (System.Exception ex)
			{
				// Needs request.UserInfo to be present; a request without it would raise a second
				// exception here, inside the catch.
				request.UserInfo.Password = "";
				return new FormatsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FormatsGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of FormatsGet with an identical body and fault label.
		/// </summary>
		public FormatsGetResponse FormatsGetJSON(FormatsGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).FormatsGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FormatsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FormatsGet", ex, request));
			}
		}

		/// <summary>
		/// Saves a format through AdminServiceOperations.FormatUpdate and returns its response as
		/// is.
		/// </summary>
		public FormatUpdateResponse FormatUpdate(FormatUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).FormatUpdate(request);
			}
			catch (System.Exception ex)
			{
				// Blanking happens only on the failure path; on success the request object is left
				// exactly as the caller sent it.
				request.UserInfo.Password = "";
				return new FormatUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("UpdateFormat", ex, request));
			}
		}

		/// <summary>
		/// Twin of FormatUpdate, routed to the same operations method.
		/// </summary>
		public FormatUpdateResponse FormatUpdateJSON(FormatUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).FormatUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FormatUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FormatUpdate", ex, request));
			}
		}

		/// <summary>
		/// Removes a format via AdminServiceOperations.FormatDelete; any checks on whether the
		/// format is still in use are left to that method.
		/// </summary>
		public FormatDeleteResponse FormatDelete(FormatDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).FormatDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FormatDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FormatDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of FormatDelete with the same fault label.
		/// </summary>
		public FormatDeleteResponse FormatDeleteJSON(FormatDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).FormatDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FormatDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FormatDelete", ex, request));
			}
		}

		#endregion

		#region Admin

		/// <summary>
		/// If AdminServiceOperations.AuthenticateAdmin throws, the caller gets an
		/// AuthenticateAdminResponse holding the fault and its own UserInfo with the password
		/// already blanked, so the credential it sent is not returned to it.
		/// </summary>
		public AuthenticateAdminResponse AuthenticateAdmin(AuthenticateAdminRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuthenticateAdmin(request);
			}
			catch (System.Exception ex)
			{
				// Especially relevant here, because the request exists to carry credentials: this
				// is the only step that keeps the submitted password out of the fault and out of
				// the reply.
				request.UserInfo.Password = "";
				return new AuthenticateAdminResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuthenticateAdmin", ex, request));
			}
		}

		/// <summary>
		/// Twin of AuthenticateAdmin; it labels its fault with the JSON-suffixed name.
		/// </summary>
		public AuthenticateAdminResponse AuthenticateAdminJSON(AuthenticateAdminRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuthenticateAdmin(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new AuthenticateAdminResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuthenticateAdminJSON", ex, request));
			}
		}

		/// <summary>
		/// Logout reuses the authentication request and response contracts; only the operations
		/// method called differs from AuthenticateAdmin.
		/// </summary>
		public AuthenticateAdminResponse LogoutAdminUser(AuthenticateAdminRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).LogoutAdminUser(request);
			}
			catch (System.Exception ex)
			{
				// The logout request still carries UserInfo, so the same password blanking applies
				// before the fault is built.
				request.UserInfo.Password = "";
				return new AuthenticateAdminResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("LogoutAdminUser", ex, request));
			}
		}

		/// <summary>
		/// Twin of LogoutAdminUser, labelled with its own JSON-suffixed name in the fault.
		/// </summary>
		public AuthenticateAdminResponse LogoutAdminUserJSON(AuthenticateAdminRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).LogoutAdminUser(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new AuthenticateAdminResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("LogoutAdminUserJSON", ex, request));
			}
		}

		/// <summary>
		/// Forwards to AdminServiceOperations.RefreshUsers; whatever that refresh touches, this
		/// wrapper only relays its response or a fault.
		/// </summary>
		public RefreshUsersResponse RefreshUsers(RefreshUsersRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).RefreshUsers(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new RefreshUsersResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("RefreshUsers", ex, request));
			}
		}

		/// <summary>
		/// Twin of RefreshUsers with a JSON-suffixed fault label.
		/// </summary>
		public RefreshUsersResponse RefreshUsersJSON(RefreshUsersRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).RefreshUsers(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new RefreshUsersResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("RefreshUsersJSON", ex, request));
			}
		}

		/// <summary>
		/// Returns the logged-in user listing built by AdminServiceOperations.GetLoggedInUsers; the
		/// list may hold any number of entries, including none, depending on that method.
		/// </summary>
		public GetLoggedInUsersResponse GetLoggedInUsers(GetLoggedInUsersRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GetLoggedInUsers(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GetLoggedInUsersResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GetLoggedInUsers", ex, request));
			}
		}

		/// <summary>
		/// Twin of GetLoggedInUsers.
		/// </summary>
		public GetLoggedInUsersResponse GetLoggedInUsersJSON(GetLoggedInUsersRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GetLoggedInUsers(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GetLoggedInUsersResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GetLoggedInUsersJSON", ex, request));
			}
		}

		/// <summary>
		/// Exposed as InvalidateUserToken but forwards to AdminServiceOperations.InvalidateToken;
		/// the fault label keeps the exposed name, not the internal one.
		/// </summary>
		public InvalidateUserTokenResponse InvalidateUserToken(InvalidateUserTokenRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).InvalidateToken(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InvalidateUserTokenResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InvalidateUserToken", ex, request));
			}
		}

		/// <summary>
		/// Twin of InvalidateUserToken, with the JSON-suffixed label.
		/// </summary>
		public InvalidateUserTokenResponse InvalidateUserTokenJSON(InvalidateUserTokenRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).InvalidateToken(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InvalidateUserTokenResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InvalidateUserTokenJSON", ex, request));
			}
		}

		#endregion

		#region Data Dictionary

		/// <summary>
		/// The method name ends in Get while its request and response types do not; it forwards to
		/// the operations method of the same name.
		/// </summary>
		public DataDictionaryGetFieldDataTypesResponse DataDictionaryGetFieldDataTypesGet(DataDictionaryGetFieldDataTypesRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionaryGetFieldDataTypesGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataDictionaryGetFieldDataTypesResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionaryGetFieldDataTypesGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of DataDictionaryGetFieldDataTypesGet.
		/// </summary>
		public DataDictionaryGetFieldDataTypesResponse DataDictionaryGetFieldDataTypesGetJSON(DataDictionaryGetFieldDataTypesRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionaryGetFieldDataTypesGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataDictionaryGetFieldDataTypesResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionaryGetFieldDataTypesGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Retrieves data dictionaries through AdminServiceOperations.DataDictionariesGet and
		/// passes the result straight back.
		/// </summary>
		public DataDictionariesGetResponse DataDictionariesGet(DataDictionariesGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionariesGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataDictionariesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionariesGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of DataDictionariesGet with a JSON-suffixed fault label.
		/// </summary>
		public DataDictionariesGetResponse DataDictionariesGetJSON(DataDictionariesGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionariesGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataDictionariesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionariesGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads one data dictionary field definition through
		/// AdminServiceOperations.DataDictionaryFieldGet.
		/// </summary>
		public DataDictionaryFieldGetResponse DataDictionaryFieldGet(DataDictionaryFieldGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionaryFieldGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataDictionaryFieldGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionaryFieldGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of DataDictionaryFieldGet; it reuses the plain fault label, so the two entry points
		/// look alike in faults.
		/// </summary>
		public DataDictionaryFieldGetResponse DataDictionaryFieldGetJSON(DataDictionaryFieldGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionaryFieldGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataDictionaryFieldGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionaryFieldGet", ex, request));
			}
		}

		/// <summary>
		/// Adds a field through AdminServiceOperations.DataDictionaryFieldAdd. A duplicate or
		/// invalid definition can only show up here as a fault or as whatever that method reports.
		/// </summary>
		public DataDictionaryFieldAddResponse DataDictionaryFieldAdd(DataDictionaryFieldAddRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionaryFieldAdd(request);
			}
			catch (System.Exception ex)
			{
				// Blanked before the fault is created, so the logged or returned request never
				// holds the administrator's password on this path.
				request.UserInfo.Password = "";
				return new DataDictionaryFieldAddResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionaryFieldAdd", ex, request));
			}
		}

		/// <summary>
		/// Twin of DataDictionaryFieldAdd.
		/// </summary>
		public DataDictionaryFieldAddResponse DataDictionaryFieldAddJSON(DataDictionaryFieldAddRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionaryFieldAdd(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataDictionaryFieldAddResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionaryFieldAdd", ex, request));
			}
		}

		/// <summary>
		/// Updates a field definition; the response, including any validation result, comes
		/// entirely from AdminServiceOperations.DataDictionaryFieldUpdate.
		/// </summary>
		public DataDictionaryFieldUpdateResponse DataDictionaryFieldUpdate(DataDictionaryFieldUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionaryFieldUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataDictionaryFieldUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionaryFieldUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of DataDictionaryFieldUpdate, sharing its fault label.
		/// </summary>
		public DataDictionaryFieldUpdateResponse DataDictionaryFieldUpdateJSON(DataDictionaryFieldUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionaryFieldUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataDictionaryFieldUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionaryFieldUpdate", ex, request));
			}
		}

		/// <summary>
		/// Deletes a field via AdminServiceOperations.DataDictionaryFieldDelete; this layer does
		/// not check whether the field is still referenced.
		/// </summary>
		public DataDictionaryFieldDeleteResponse DataDictionaryFieldDelete(DataDictionaryFieldDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionaryFieldDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataDictionaryFieldDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionaryFieldDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of DataDictionaryFieldDelete.
		/// </summary>
		public DataDictionaryFieldDeleteResponse DataDictionaryFieldDeleteJSON(DataDictionaryFieldDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DataDictionaryFieldDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DataDictionaryFieldDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DataDictionaryFieldDelete", ex, request));
			}
		}

		#endregion

		#region Document Types

		/// <summary>
		/// Lists document types via AdminServiceOperations.DocumentTypesGetList.
		/// </summary>
		public DocumentTypesGetListResponse DocumentTypesGetList(DocumentTypesGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocumentTypesGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocumentTypesGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentTypesGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of DocumentTypesGetList with a JSON-suffixed fault label.
		/// </summary>
		public DocumentTypesGetListResponse DocumentTypesGetListJSON(DocumentTypesGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocumentTypesGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocumentTypesGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentTypesGetListJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads a single document type; on failure the DocumentTypeGetResponse carries the fault
		/// instead of a document type.
		/// </summary>
		public DocumentTypeGetResponse DocumentTypeGet(DocumentTypeGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocumentTypeGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocumentTypeGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentTypeGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of DocumentTypeGet, reusing the plain label.
		/// </summary>
		public DocumentTypeGetResponse DocumentTypeGetJSON(DocumentTypeGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocumentTypeGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocumentTypeGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentTypeGet", ex, request));
			}
		}

		/// <summary>
		/// Creates a document type through AdminServiceOperations.DocumentTypeCreate; any generated
		/// identifier comes back in that method's response.
		/// </summary>
		public DocumentTypeCreateResponse DocumentTypeCreate(DocumentTypeCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocumentTypeCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocumentTypeCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentTypeCreate", ex, request));
			}
		}

		/// <summary>
		/// Twin of DocumentTypeCreate.
		/// </summary>
		public DocumentTypeCreateResponse DocumentTypeCreateJSON(DocumentTypeCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocumentTypeCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocumentTypeCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentTypeCreateJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes a document type through AdminServiceOperations.DocumentTypeDelete; the effect on
		/// documents of that type is decided there, not here.
		/// </summary>
		public DocumentTypeDeleteResponse DocumentTypeDelete(DocumentTypeDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocumentTypeDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocumentTypeDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentTypeDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of DocumentTypeDelete.
		/// </summary>
		public DocumentTypeDeleteResponse DocumentTypeDeleteJSON(DocumentTypeDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocumentTypeDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocumentTypeDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentTypeDeleteJSON", ex, request));
			}
		}

		/// <summary>
		/// Updates a document type and relays the response from
		/// AdminServiceOperations.DocumentTypeUpdate.
		/// </summary>
		public DocumentTypeUpdateResponse DocumentTypeUpdate(DocumentTypeUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocumentTypeUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocumentTypeUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentTypeUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of DocumentTypeUpdate.
		/// </summary>
		public DocumentTypeUpdateResponse DocumentTypeUpdateJSON(DocumentTypeUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocumentTypeUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocumentTypeUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentTypeUpdateJSON", ex, request));
			}
		}

		#endregion

		#region Databases

		/// <summary>
		/// Creates a database through AdminServiceOperations.DatabaseCreate. Because a new
		/// operations object is built per call, two concurrent create requests do not share an
		/// instance of it.
		/// </summary>
		public DatabaseCreateResponse DatabaseCreate(DatabaseCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseCreate(request);
			}
			catch (System.Exception ex)
			{
				// The request is modified in place, so the sanitised request is what the fault
				// provider sees.
				request.UserInfo.Password = "";
				return new DatabaseCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseCreate", ex, request));
			}
		}

		/// <summary>
		/// Twin of DatabaseCreate, with the same fault label.
		/// </summary>
		public DatabaseCreateResponse DatabaseCreateJSON(DatabaseCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseCreate", ex, request));
			}
		}

		/// <summary>
		/// Updates database settings through AdminServiceOperations.DatabaseUpdate.
		/// </summary>
		public DatabaseUpdateResponse DatabaseUpdate(DatabaseUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of DatabaseUpdate.
		/// </summary>
		public DatabaseUpdateResponse DatabaseUpdateJSON(DatabaseUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseUpdateJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes a database through AdminServiceOperations.DatabaseDelete. A failure partway is
		/// reported only through the fault result; this layer does not undo anything.
		/// </summary>
		public DatabaseDeleteResponse DatabaseDelete(DatabaseDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of DatabaseDelete.
		/// </summary>
		public DatabaseDeleteResponse DatabaseDeleteJSON(DatabaseDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseDeleteJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads one database definition via AdminServiceOperations.DatabaseGet.
		/// </summary>
		public DatabaseGetResponse DatabaseGet(DatabaseGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of DatabaseGet.
		/// </summary>
		public DatabaseGetResponse DatabaseGetJSON(DatabaseGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Returns the administrative database list from
		/// AdminServiceOperations.DatabaseAdminGetList.
		/// </summary>
		public DatabaseAdminGetListResponse DatabaseAdminGetList(DatabaseAdminGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseAdminGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseAdminGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseAdminGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of DatabaseAdminGetList.
		/// </summary>
		public DatabaseAdminGetListResponse DatabaseAdminGetListJSON(DatabaseAdminGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseAdminGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseAdminGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseAdminGetListJSON", ex, request));
			}
		}

		/// <summary>
		/// Returns the database folder tree listing for administration, built by
		/// AdminServiceOperations.DatabaseFolderTreeAdminGetList.
		/// </summary>
		public DatabaseFolderTreeAdminGetListResponse DatabaseFolderTreeAdminGetList(DatabaseFolderTreeAdminGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseFolderTreeAdminGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseFolderTreeAdminGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseFolderTreeAdminGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of DatabaseFolderTreeAdminGetList; it reuses the plain fault label.
		/// </summary>
		public DatabaseFolderTreeAdminGetListResponse DatabaseFolderTreeAdminGetListJSON(DatabaseFolderTreeAdminGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseFolderTreeAdminGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseFolderTreeAdminGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseFolderTreeAdminGetList", ex, request));
			}
		}

		#endregion

		#region Groups

		/// <summary>
		/// Lists groups via AdminServiceOperations.GroupsGet.
		/// </summary>
		public GroupsGetResponse GroupsGet(GroupsGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupsGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupsGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of GroupsGet.
		/// </summary>
		public GroupsGetResponse GroupsGetJSON(GroupsGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupsGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupsGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Returns the names of the groups a user belongs to; which user is identified is carried
		/// by the request and resolved in AdminServiceOperations.GroupNamesOfUserGet.
		/// </summary>
		public GroupNamesOfUserGetResponse GroupNamesOfUserGet(GroupNamesOfUserGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupNamesOfUserGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupNamesOfUserGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupNamesOfUserGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of GroupNamesOfUserGet.
		/// </summary>
		public GroupNamesOfUserGetResponse GroupNamesOfUserGetJSON(GroupNamesOfUserGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupNamesOfUserGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupNamesOfUserGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupNamesOfUserGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads one group through AdminServiceOperations.GroupGet.
		/// </summary>
		public GroupGetResponse GroupGet(GroupGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of GroupGet.
		/// </summary>
		public GroupGetResponse GroupGetJSON(GroupGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupGetJSON", ex, request));
			}
		}

		#endregion

		#region Security Policies

		/// <summary>
		/// Unlike its neighbours, this pair calls ServiceOperations rather than
		/// AdminServiceOperations. SecurityPoliciesAdminGetList further down takes the same request
		/// type through the admin class instead.
		/// </summary>
		public SecurityPoliciesGetResponse SecurityPoliciesGet(SecurityPoliciesGetRequest request)
		{
			try
			{
				return (new ServiceOperations()).SecurityPoliciesGet(request);
			}
			catch (System.Exception ex)
			{
				// The fault path is the same as for admin-class calls, so callers cannot tell from
				// the response shape which operations class ran.
				request.UserInfo.Password = "";
				return new SecurityPoliciesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPoliciesGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of SecurityPoliciesGet, also routed to ServiceOperations and sharing its fault
		/// label.
		/// </summary>
		public SecurityPoliciesGetResponse SecurityPoliciesGetJSON(SecurityPoliciesGetRequest request)
		{
			try
			{
				return (new ServiceOperations()).SecurityPoliciesGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SecurityPoliciesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPoliciesGet", ex, request));
			}
		}

		/// <summary>
		/// Returns groups and users together via AdminServiceOperations.GroupsAndUsersGet.
		/// </summary>
		public GroupsAndUsersGetResponse GroupsAndUsersGet(GroupsAndUsersGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupsAndUsersGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupsAndUsersGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupsAndUsersGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of GroupsAndUsersGet.
		/// </summary>
		public GroupsAndUsersGetResponse GroupsAndUsersGetJSON(GroupsAndUsersGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupsAndUsersGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupsAndUsersGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupsAndUsersGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads one security policy through AdminServiceOperations.SecurityPolicyGet.
		/// </summary>
		public SecurityPolicyGetResponse SecurityPolicyGet(SecurityPolicyGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SecurityPolicyGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SecurityPolicyGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPolicyGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of SecurityPolicyGet.
		/// </summary>
		public SecurityPolicyGetResponse SecurityPolicyGetJSON(SecurityPolicyGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SecurityPolicyGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SecurityPolicyGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPolicyGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Creates a security policy; the response, including any new policy identity, is produced
		/// by AdminServiceOperations.SecurityPolicyCreate.
		/// </summary>
		public SecurityPolicyCreateResponse SecurityPolicyCreate(SecurityPolicyCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SecurityPolicyCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SecurityPolicyCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPolicyCreate", ex, request));
			}
		}

		/// <summary>
		/// Twin of SecurityPolicyCreate.
		/// </summary>
		public SecurityPolicyCreateResponse SecurityPolicyCreateJSON(SecurityPolicyCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SecurityPolicyCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SecurityPolicyCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPolicyCreateJSON", ex, request));
			}
		}

		/// <summary>
		/// Updates a security policy through AdminServiceOperations.SecurityPolicyUpdate.
		/// </summary>
		public SecurityPolicyUpdateResponse SecurityPolicyUpdate(SecurityPolicyUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SecurityPolicyUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SecurityPolicyUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPolicyUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of SecurityPolicyUpdate.
		/// </summary>
		public SecurityPolicyUpdateResponse SecurityPolicyUpdateJSON(SecurityPolicyUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SecurityPolicyUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SecurityPolicyUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPolicyUpdateJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes a security policy through AdminServiceOperations.SecurityPolicyDelete.
		/// </summary>
		public SecurityPolicyDeleteResponse SecurityPolicyDelete(SecurityPolicyDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SecurityPolicyDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SecurityPolicyDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPolicyDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of SecurityPolicyDelete.
		/// </summary>
		public SecurityPolicyDeleteResponse SecurityPolicyDeleteJSON(SecurityPolicyDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SecurityPolicyDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SecurityPolicyDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPolicyDeleteJSON", ex, request));
			}
		}

		/// <summary>
		/// Shares SecurityPoliciesGetRequest and SecurityPoliciesGetResponse with
		/// SecurityPoliciesGet but routes to AdminServiceOperations.SecurityPoliciesAdminGetList.
		/// Moving a caller between the two changes which operations class handles the request
		/// without changing the contracts.
		/// </summary>
		public SecurityPoliciesGetResponse SecurityPoliciesAdminGetList(SecurityPoliciesGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SecurityPoliciesAdminGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SecurityPoliciesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPoliciesAdminGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of SecurityPoliciesAdminGetList.
		/// </summary>
		public SecurityPoliciesGetResponse SecurityPoliciesAdminGetListJSON(SecurityPoliciesGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SecurityPoliciesAdminGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SecurityPoliciesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SecurityPoliciesAdminGetListJSON", ex, request));
			}
		}

		#endregion

		#region Reason Code Lists

		/// <summary>
		/// Lists reason code lists via AdminServiceOperations.ReasonCodeListsGet; single-list reads
		/// and edits are in the Reason Code List CRUD region below.
		/// </summary>
		public ReasonCodeListsGetResponse ReasonCodeListsGet(ReasonCodeListsGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReasonCodeListsGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReasonCodeListsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReasonCodeListsGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of ReasonCodeListsGet.
		/// </summary>
		public ReasonCodeListsGetResponse ReasonCodeListsGetJSON(ReasonCodeListsGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReasonCodeListsGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReasonCodeListsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReasonCodeListsGetJSON", ex, request));
			}
		}

		#endregion

		#region Audit Reporting

		/// <summary>
		/// Reads the audit settings through AdminServiceOperations.AuditSettingsGet.
		/// </summary>
		public AuditSettingsGetResponse AuditSettingsGet(AuditSettingsGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuditSettingsGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new AuditSettingsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuditSettingsGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of AuditSettingsGet.
		/// </summary>
		public AuditSettingsGetResponse AuditSettingsGetJSON(AuditSettingsGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuditSettingsGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new AuditSettingsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuditSettingsGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Builds an audit report through AdminServiceOperations.AuditReportGet; report filtering
		/// and any paging come from the request and are applied there.
		/// </summary>
		public AuditReportGetResponse AuditReportGet(AuditReportGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuditReportGet(request);
			}
			catch (System.Exception ex)
			{
				// Audit requests are sanitised like every other request before the fault is built.
				request.UserInfo.Password = "";
				return new AuditReportGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuditReportGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of AuditReportGet.
		/// </summary>
		public AuditReportGetResponse AuditReportGetJSON(AuditReportGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuditReportGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new AuditReportGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuditReportGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Returns the audit event attributes from AdminServiceOperations.AuditEventAttributesGet.
		/// </summary>
		public AuditEventAttributesGetResponse AuditEventAttributesGet(AuditEventAttributesGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuditEventAttributesGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new AuditEventAttributesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuditEventAttributesGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of AuditEventAttributesGet.
		/// </summary>
		public AuditEventAttributesGetResponse AuditEventAttributesGetJSON(AuditEventAttributesGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuditEventAttributesGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new AuditEventAttributesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuditEventAttributesGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Saves audit settings through AdminServiceOperations.AuditSettingsUpdate and returns its
		/// response.
		/// </summary>
		public AuditSettingsUpdateResponse AuditSettingsUpdate(AuditSettingsUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuditSettingsUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new AuditSettingsUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuditSettingsGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of AuditSettingsUpdate, labelled with its own JSON-suffixed name.
		/// </summary>
		public AuditSettingsUpdateResponse AuditSettingsUpdateJSON(AuditSettingsUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuditSettingsUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new AuditSettingsUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuditSettingsUpdateJSON", ex, request));
			}
		}

		/// <summary>
		/// Archives audit records through AdminServiceOperations.AuditRecordsArchive. A failure
		/// partway is reported only by the fault; this wrapper does not roll back.
		/// </summary>
		public AuditRecordsArchiveResponse AuditRecordsArchive(AuditRecordsArchiveRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuditRecordsArchive(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new AuditRecordsArchiveResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuditRecordsArchive", ex, request));
			}
		}

		/// <summary>
		/// Twin of AuditRecordsArchive.
		/// </summary>
		public AuditRecordsArchiveResponse AuditRecordsArchiveJSON(AuditRecordsArchiveRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).AuditRecordsArchive(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new AuditRecordsArchiveResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AuditRecordsArchiveJSON", ex, request));
			}
		}

		#endregion

		#region Reason Code List CRUD

		/// <summary>
		/// Reads one reason code list through AdminServiceOperations.ReasonCodeListGet.
		/// </summary>
		public ReasonCodeListGetResponse ReasonCodeListGet(ReasonCodeListGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReasonCodeListGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReasonCodeListGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReasonCodeListGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of ReasonCodeListGet.
		/// </summary>
		public ReasonCodeListGetResponse ReasonCodeListGetJSON(ReasonCodeListGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReasonCodeListGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReasonCodeListGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReasonCodeListGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Updates a reason code list through AdminServiceOperations.ReasonCodeListUpdate.
		/// </summary>
		public ReasonCodeListUpdateResponse ReasonCodeListUpdate(ReasonCodeListUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReasonCodeListUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReasonCodeListUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReasonCodeListUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of ReasonCodeListUpdate.
		/// </summary>
		public ReasonCodeListUpdateResponse ReasonCodeListUpdateJSON(ReasonCodeListUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReasonCodeListUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReasonCodeListUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReasonCodeListUpdateJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes a reason code list through AdminServiceOperations.ReasonCodeListDelete.
		/// </summary>
		public ReasonCodeListDeleteResponse ReasonCodeListDelete(ReasonCodeListDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReasonCodeListDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReasonCodeListDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReasonCodeListDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of ReasonCodeListDelete.
		/// </summary>
		public ReasonCodeListDeleteResponse ReasonCodeListDeleteJSON(ReasonCodeListDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReasonCodeListDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReasonCodeListDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReasonCodeListDeleteJSON", ex, request));
			}
		}

		#endregion

		#region System Configuration

		/// <summary>
		/// Lists configuration entries for administration via
		/// AdminServiceOperations.ConfigAdminGetList.
		/// </summary>
		public ConfigAdminGetListResponse ConfigAdminGetList(ConfigAdminGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ConfigAdminGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ConfigAdminGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ConfigAdminGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of ConfigAdminGetList.
		/// </summary>
		public ConfigAdminGetListResponse ConfigAdminGetListJSON(ConfigAdminGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ConfigAdminGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ConfigAdminGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ConfigAdminGetListJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads one configuration entry via AdminServiceOperations.ConfigAdminGet.
		/// </summary>
		public ConfigAdminGetResponse ConfigAdminGet(ConfigAdminGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ConfigAdminGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ConfigAdminGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ConfigAdminGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of ConfigAdminGet.
		/// </summary>
		public ConfigAdminGetResponse ConfigAdminGetJSON(ConfigAdminGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ConfigAdminGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ConfigAdminGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ConfigAdminGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Writes a configuration change through AdminServiceOperations.ConfigAdminUpdate; the new
		/// value is only what that method persists, and this layer caches nothing.
		/// </summary>
		public ConfigAdminUpdateResponse ConfigAdminUpdate(ConfigAdminUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ConfigAdminUpdate(request);
			}
			catch (System.Exception ex)
			{
				// Only UserInfo.Password is blanked; any other values in the configuration payload
				// reach the fault provider unchanged.
				request.UserInfo.Password = "";
				return new ConfigAdminUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ConfigAdminUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of ConfigAdminUpdate.
		/// </summary>
		public ConfigAdminUpdateResponse ConfigAdminUpdateJSON(ConfigAdminUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ConfigAdminUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ConfigAdminUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ConfigAdminUpdateJSON", ex, request));
			}
		}

		#endregion
		
		#region System Log

		/// <summary>
		/// Reads the system log through AdminServiceOperations.SystemLogGet; range or filter
		/// parameters travel in the request.
		/// </summary>
		public SystemLogGetResponse SystemLogGet(SystemLogGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SystemLogGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SystemLogGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SystemLogGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of SystemLogGet.
		/// </summary>
		public SystemLogGetResponse SystemLogGetJSON(SystemLogGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SystemLogGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SystemLogGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SystemLogGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes system log entries through AdminServiceOperations.SystemLogDelete.
		/// </summary>
		public SystemLogDeleteResponse SystemLogDelete(SystemLogDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SystemLogDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SystemLogDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SystemLogDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of SystemLogDelete.
		/// </summary>
		public SystemLogDeleteResponse SystemLogDeleteJSON(SystemLogDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SystemLogDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SystemLogDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SystemLogDeleteJSON", ex, request));
			}
		}

		#endregion

		#region Inboxes

		/// <summary>
		/// Creates an inbox through AdminServiceOperations.InboxCreate. Listing and single-inbox
		/// reads further down go through ServiceOperations instead.
		/// </summary>
		public InboxCreateResponse InboxCreate(InboxCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).InboxCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InboxCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxCreate", ex, request));
			}
		}

		/// <summary>
		/// Twin of InboxCreate.
		/// </summary>
		public InboxCreateResponse InboxCreateJSON(InboxCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).InboxCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InboxCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxCreateJSON", ex, request));
			}
		}

		/// <summary>
		/// Updates an inbox through AdminServiceOperations.InboxUpdate.
		/// </summary>
		public InboxUpdateResponse InboxUpdate(InboxUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).InboxUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InboxUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of InboxUpdate.
		/// </summary>
		public InboxUpdateResponse InboxUpdateJSON(InboxUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).InboxUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InboxUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxUpdateJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes an inbox through AdminServiceOperations.InboxDelete; it is kept separate from
		/// InboxPurge, which calls its own operation.
		/// </summary>
		public InboxDeleteResponse InboxDelete(InboxDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).InboxDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InboxDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of InboxDelete.
		/// </summary>
		public InboxDeleteResponse InboxDeleteJSON(InboxDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).InboxDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InboxDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxDeleteJSON", ex, request));
			}
		}

		/// <summary>
		/// Purges an inbox through AdminServiceOperations.InboxPurge, a separate operation from
		/// InboxDelete.
		/// </summary>
		public InboxPurgeResponse InboxPurge(InboxPurgeRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).InboxPurge(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InboxPurgeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxPurge", ex, request));
			}
		}

		/// <summary>
		/// Twin of InboxPurge.
		/// </summary>
		public InboxPurgeResponse InboxPurgeJSON(InboxPurgeRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).InboxPurge(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InboxPurgeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxPurgeJSON", ex, request));
			}
		}

		/// <summary>
		/// The inbox list comes from ServiceOperations.InboxGetList, not from the admin operations
		/// class used by the create, update, delete and purge calls above.
		/// </summary>
		public InboxesGetListResponse InboxGetList(InboxesGetListRequest request)
		{
			try
			{
				return (new ServiceOperations()).InboxGetList(request);
			}
			catch (System.Exception ex)
			{
				// Unlike the email monitor methods below, there is no null check here, so a
				// request without UserInfo fails again inside this catch.
				request.UserInfo.Password = "";
				return new InboxesGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of InboxGetList, also routed through ServiceOperations.
		/// </summary>
		public InboxesGetListResponse InboxGetListJSON(InboxesGetListRequest request)
		{
			try
			{
				return (new ServiceOperations()).InboxGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InboxesGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxGetListJSON", ex, request));
			}
		}

		/// <summary>
		/// Starts the email inbox monitor set-up through ServiceOperations.EmailInboxMonitorInit.
		/// The email monitor methods guard against a missing UserInfo on the fault path.
		/// </summary>
		public EmailInboxMonitorInitResponse EmailInboxMonitorInit(EmailInboxMonitorInitRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorInit(request);
			}
			catch (System.Exception ex)
			{
				// Checked because a request may arrive without UserInfo; without this guard,
				// clearing the password would throw a NullReferenceException inside the catch and
				// no fault response would be returned.
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				// When UserInfo was null it is passed on as null, so the response then carries no
				// user information, only the fault.
				return new EmailInboxMonitorInitResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorInit", ex, request));
			}
		}

		/// <summary>
		/// Twin of EmailInboxMonitorInit with the same null guard and a JSON-suffixed label.
		/// </summary>
		public EmailInboxMonitorInitResponse EmailInboxMonitorInitJSON(EmailInboxMonitorInitRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorInit(request);
			}
			catch (System.Exception ex)
			{
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				return new EmailInboxMonitorInitResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorInitJSON", ex, request));
			}
		}

		/// <summary>
		/// Lists the mail folders the monitor can see, via
		/// ServiceOperations.EmailInboxMonitorMailFoldersGet.
		/// </summary>
		public EmailInboxMonitorMailFoldersGetResponse EmailInboxMonitorMailFoldersGet(EmailInboxMonitorMailFoldersGetRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorMailFoldersGet(request);
			}
			catch (System.Exception ex)
			{
				// Cleared only when UserInfo exists; request itself is still assumed non-null by
				// the check.
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				return new EmailInboxMonitorMailFoldersGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorMailFoldersGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of EmailInboxMonitorMailFoldersGet.
		/// </summary>
		public EmailInboxMonitorMailFoldersGetResponse EmailInboxMonitorMailFoldersGetJSON(EmailInboxMonitorMailFoldersGetRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorMailFoldersGet(request);
			}
			catch (System.Exception ex)
			{
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				return new EmailInboxMonitorMailFoldersGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorMailFoldersGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Runs the email inbox monitor through ServiceOperations.EmailInboxMonitorExecute; the
		/// work done per run is decided there.
		/// </summary>
		public EmailInboxMonitorExecuteResponse EmailInboxMonitorExecute(EmailInboxMonitorExecuteRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorExecute(request);
			}
			catch (System.Exception ex)
			{
				// The same null-tolerant clearing as the other email monitor calls.
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				return new EmailInboxMonitorExecuteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorExecute", ex, request));
			}
		}

		/// <summary>
		/// Twin of EmailInboxMonitorExecute.
		/// </summary>
		public EmailInboxMonitorExecuteResponse EmailInboxMonitorExecuteJSON(EmailInboxMonitorExecuteRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorExecute(request);
			}
			catch (System.Exception ex)
			{
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				return new EmailInboxMonitorExecuteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorExecuteJSON", ex, request));
			}
		}

		/// <summary>
		/// Lists configured email inbox monitors through
		/// ServiceOperations.EmailInboxMonitorGetList; the request and response types omit GetList
		/// from their names.
		/// </summary>
		public EmailInboxMonitorResponse EmailInboxMonitorGetList(EmailInboxMonitorRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorGetList(request);
			}
			catch (System.Exception ex)
			{
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				return new EmailInboxMonitorResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of EmailInboxMonitorGetList.
		/// </summary>
		public EmailInboxMonitorResponse EmailInboxMonitorGetListJSON(EmailInboxMonitorRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorGetList(request);
			}
			catch (System.Exception ex)
			{
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				return new EmailInboxMonitorResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorGetListJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads one monitor's data through ServiceOperations.EmailInboxMonitorGet; the data
		/// request type is shared with EmailInboxMonitorUpdate.
		/// </summary>
		public EmailInboxMonitorDataResponse EmailInboxMonitorGet(EmailInboxMonitorDataRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorGet(request);
			}
			catch (System.Exception ex)
			{
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				return new EmailInboxMonitorDataResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of EmailInboxMonitorGet.
		/// </summary>
		public EmailInboxMonitorDataResponse EmailInboxMonitorGetJSON(EmailInboxMonitorDataRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorGet(request);
			}
			catch (System.Exception ex)
			{
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				return new EmailInboxMonitorDataResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Exposed as an update but forwards to ServiceOperations.EmailInboxMonitorAddOrUpdate, so
		/// the same entry point serves both adding and changing a monitor.
		/// </summary>
		public EmailInboxMonitorDataResponse EmailInboxMonitorUpdate(EmailInboxMonitorDataRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorAddOrUpdate(request);
			}
			catch (System.Exception ex)
			{
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				// The monitor data carries its own mailbox password. It is blanked as well, so the
				// request handed to the fault provider holds neither the caller's password nor the
				// mailbox one; the null check lets a request without monitor data still fail
				// cleanly.
				if (request.EmailInboxMonitorData != null)
				{
					request.EmailInboxMonitorData.Password = "";
				}
				// Only UserInfo goes into the response; the blanked monitor data reaches the fault
				// provider only through request.
				return new EmailInboxMonitorDataResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of EmailInboxMonitorUpdate, clearing both passwords in the same order.
		/// </summary>
		public EmailInboxMonitorDataResponse EmailInboxMonitorUpdateJSON(EmailInboxMonitorDataRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorAddOrUpdate(request);
			}
			catch (System.Exception ex)
			{
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				if (request.EmailInboxMonitorData != null)
				{
					request.EmailInboxMonitorData.Password = "";
				}
				return new EmailInboxMonitorDataResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorUpdateJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes a monitor through ServiceOperations.EmailInboxMonitorDelete; the fault path has
		/// the same UserInfo null guard.
		/// </summary>
		public EmailInboxMonitorDeleteResponse EmailInboxMonitorDelete(EmailInboxMonitorDeleteRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorDelete(request);
			}
			catch (System.Exception ex)
			{
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				return new EmailInboxMonitorDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of EmailInboxMonitorDelete.
		/// </summary>
		public EmailInboxMonitorDeleteResponse EmailInboxMonitorDeleteJSON(EmailInboxMonitorDeleteRequest request)
		{
			try
			{
				return (new ServiceOperations()).EmailInboxMonitorDelete(request);
			}
			catch (System.Exception ex)
			{
				if (request.UserInfo != null)
				{
					request.UserInfo.Password = "";
				}
				return new EmailInboxMonitorDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailInboxMonitorDeleteJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads one inbox through ServiceOperations.InboxGet. Despite sitting beside the email
		/// monitor methods, it has no null check on UserInfo.
		/// </summary>
		public InboxGetResponse InboxGet(InboxGetRequest request)
		{
			try
			{
				return (new ServiceOperations()).InboxGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InboxGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of InboxGet.
		/// </summary>
		public InboxGetResponse InboxGetJSON(InboxGetRequest request)
		{
			try
			{
				return (new ServiceOperations()).InboxGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new InboxGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("InboxGetJSON", ex, request));
			}
		}

		#endregion

		#region License Management

		/// <summary>
		/// Returns licence information from AdminServiceOperations.LicenseInfoGet.
		/// </summary>
		public LicenseInfoGetResponse LicenseInfoGet(LicenseInfoGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).LicenseInfoGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new LicenseInfoGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("LicenseInfoGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of LicenseInfoGet.
		/// </summary>
		public LicenseInfoGetResponse LicenseInfoGetJSON(LicenseInfoGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).LicenseInfoGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new LicenseInfoGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("LicenseInfoGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Sets reserved licences through AdminServiceOperations.ReservedLicensesSet; limits
		/// against the available licence count, if any, are enforced there.
		/// </summary>
		public ReservedLicensesSetResponse ReservedLicensesSet(ReservedLicensesSetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReservedLicensesSet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReservedLicensesSetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReservedLicensesSet", ex, request));
			}
		}

		/// <summary>
		/// Twin of ReservedLicensesSet.
		/// </summary>
		public ReservedLicensesSetResponse ReservedLicensesSetJSON(ReservedLicensesSetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReservedLicensesSet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReservedLicensesSetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReservedLicensesSetJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads the reserved licence settings through AdminServiceOperations.ReservedLicensesGet.
		/// </summary>
		public ReservedLicensesGetResponse ReservedLicensesGet(ReservedLicensesGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReservedLicensesGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReservedLicensesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReservedLicensesGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of ReservedLicensesGet.
		/// </summary>
		public ReservedLicensesGetResponse ReservedLicensesGetJSON(ReservedLicensesGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).ReservedLicensesGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ReservedLicensesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ReservedLicensesGetJSON", ex, request));
			}
		}

		#endregion

		#region SharePoint Repository

		/// <summary>
		/// Reads one SharePoint repository definition through
		/// AdminServiceOperations.SharePointRepositoryGet.
		/// </summary>
		public SharePointRepositoryGetResponse SharePointRepositoryGet(SharePointRepositoryGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointRepositoryGet(request);
			}
			catch (System.Exception ex)
			{
				// Only the caller's password is cleared; any repository connection details in the
				// request are passed to the fault provider as they are.
				request.UserInfo.Password = "";
				return new SharePointRepositoryGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointRepositoryGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointRepositoryGet.
		/// </summary>
		public SharePointRepositoryGetResponse SharePointRepositoryGetJSON(SharePointRepositoryGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointRepositoryGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointRepositoryGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointRepositoryGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Lists SharePoint repository definitions via
		/// AdminServiceOperations.SharePointRepositoryGetList.
		/// </summary>
		public SharePointRepositoryGetListResponse SharePointRepositoryGetList(SharePointRepositoryGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointRepositoryGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointRepositoryGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointRepositoryGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointRepositoryGetList.
		/// </summary>
		public SharePointRepositoryGetListResponse SharePointRepositoryGetListJSON(SharePointRepositoryGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointRepositoryGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointRepositoryGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointRepositoryGetListJSON", ex, request));
			}
		}

		/// <summary>
		/// Stores a SharePoint repository definition through
		/// AdminServiceOperations.SharePointRepositorySet, which covers both new and existing
		/// entries as far as this wrapper is concerned.
		/// </summary>
		public SharePointRepositorySetResponse SharePointRepositorySet(SharePointRepositorySetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointRepositorySet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointRepositorySetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointRepositorySet", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointRepositorySet.
		/// </summary>
		public SharePointRepositorySetResponse SharePointRepositorySetJSON(SharePointRepositorySetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointRepositorySet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointRepositorySetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointRepositorySetJSON", ex, request));
			}
		}

		/// <summary>
		/// Removes a SharePoint repository definition through
		/// AdminServiceOperations.SharePointRepositoryDelete.
		/// </summary>
		public SharePointRepositoryDeleteResponse SharePointRepositoryDelete(SharePointRepositoryDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointRepositoryDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointRepositoryDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointRepositoryDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointRepositoryDelete.
		/// </summary>
		public SharePointRepositoryDeleteResponse SharePointRepositoryDeleteJSON(SharePointRepositoryDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointRepositoryDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointRepositoryDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointRepositoryDeleteJSON", ex, request));
			}
		}

		#endregion

		#region SharePoint Server

		/// <summary>
		/// Reads one SharePoint server definition through
		/// AdminServiceOperations.SharePointServerGet.
		/// </summary>
		public SharePointServerGetResponse SharePointServerGet(SharePointServerGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointServerGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointServerGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointServerGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointServerGet.
		/// </summary>
		public SharePointServerGetResponse SharePointServerGetJSON(SharePointServerGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointServerGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointServerGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointServerGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Lists SharePoint server definitions via AdminServiceOperations.SharePointServerGetList.
		/// </summary>
		public SharePointServerGetListResponse SharePointServerGetList(SharePointServerGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointServerGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointServerGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointServerGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointServerGetList.
		/// </summary>
		public SharePointServerGetListResponse SharePointServerGetListJSON(SharePointServerGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointServerGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointServerGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointServerGetListJSON", ex, request));
			}
		}

		/// <summary>
		/// Stores a SharePoint server definition through
		/// AdminServiceOperations.SharePointServerSet.
		/// </summary>
		public SharePointServerSetResponse SharePointServerSet(SharePointServerSetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointServerSet(request);
			}
			catch (System.Exception ex)
			{
				// Unlike EmailInboxMonitorUpdate, only UserInfo.Password is blanked here, whatever
				// the server definition in the request holds.
				request.UserInfo.Password = "";
				return new SharePointServerSetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointServerSet", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointServerSet.
		/// </summary>
		public SharePointServerSetResponse SharePointServerSetJSON(SharePointServerSetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointServerSet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointServerSetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointServerSetJSON", ex, request));
			}
		}

		/// <summary>
		/// Removes a SharePoint server definition through
		/// AdminServiceOperations.SharePointServerDelete.
		/// </summary>
		public SharePointServerDeleteResponse SharePointServerDelete(SharePointServerDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointServerDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointServerDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointServerDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointServerDelete.
		/// </summary>
		public SharePointServerDeleteResponse SharePointServerDeleteJSON(SharePointServerDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointServerDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointServerDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointServerDeleteJSON", ex, request));
			}
		}

		/// <summary>
		/// Relays the authorisation check result from
		/// AdminServiceOperations.SharePointServerAuthorized; a thrown error becomes a fault rather
		/// than a negative answer.
		/// </summary>
		public SharePointServerAuthorizedResponse SharePointServerAuthorized(SharePointServerAuthorizedRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointServerAuthorized(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointServerAuthorizedResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointServerAuthorized", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointServerAuthorized.
		/// </summary>
		public SharePointServerAuthorizedResponse SharePointServerAuthorizedJSON(SharePointServerAuthorizedRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointServerAuthorized(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointServerAuthorizedResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointServerAuthorizedJSON", ex, request));
			}
		}

		#endregion

		#region SharePoint Mappings

		/// <summary>
		/// Returns all SharePoint mappings from AdminServiceOperations.SharePointMappingsGetAll.
		/// </summary>
		public SharePointMappingsGetAllResponse SharePointMappingsGetAll(SharePointMappingsGetAllRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointMappingsGetAll(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointMappingsGetAllResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointMappingsGetAll", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointMappingsGetAll.
		/// </summary>
		public SharePointMappingsGetAllResponse SharePointMappingsGetAllJSON(SharePointMappingsGetAllRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointMappingsGetAll(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointMappingsGetAllResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointMappingsGetAllJSON", ex, request));
			}
		}

		/// <summary>
		/// Creates a SharePoint mapping through AdminServiceOperations.SharePointMappingCreate.
		/// </summary>
		public SharePointMappingCreateResponse SharePointMappingCreate(SharePointMappingCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointMappingCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointMappingCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointMappingCreate", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointMappingCreate.
		/// </summary>
		public SharePointMappingCreateResponse SharePointMappingCreateJSON(SharePointMappingCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointMappingCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointMappingCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointMappingCreateJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes a SharePoint mapping through AdminServiceOperations.SharePointMappingDelete.
		/// </summary>
		public SharePointMappingDeleteResponse SharePointMappingDelete(SharePointMappingDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointMappingDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointMappingDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointMappingDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointMappingDelete.
		/// </summary>
		public SharePointMappingDeleteResponse SharePointMappingDeleteJSON(SharePointMappingDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointMappingDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointMappingDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointMappingDeleteJSON", ex, request));
			}
		}

		/// <summary>
		/// Modifies a SharePoint mapping through AdminServiceOperations.SharePointMappingModify.
		/// </summary>
		public SharePointMappingModifyResponse SharePointMappingModify(SharePointMappingModifyRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointMappingModify(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointMappingModifyResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointMappingModify", ex, request));
			}
		}

		/// <summary>
		/// Twin of SharePointMappingModify.
		/// </summary>
		public SharePointMappingModifyResponse SharePointMappingModifyJSON(SharePointMappingModifyRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).SharePointMappingModify(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new SharePointMappingModifyResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointMappingModifyJSON", ex, request));
			}
		}

		#endregion

		#region FT Reindexing Engine

		/// <summary>
		/// Declared void, so the caller receives no response object from this method; the reindex
		/// itself runs through ServiceOperations.FullTextReIndex, unlike most calls in this class.
		/// </summary>
		public void FullTextReIndex(FTReIndexTaskRunRequest request)
		{
			try
			{
				(new ServiceOperations()).FullTextReIndex(request);
			}
			catch (System.Exception ex)
			{
				// The request's password is still blanked on failure, matching the other
				// operations.
				request.UserInfo.Password = "";
				 new FTReIndexTaskRunResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FullTextReIndex", ex, request));
			}
		}

		/// <summary>
		/// Twin of FullTextReIndex, also void and routed to ServiceOperations.
		/// </summary>
		public void FullTextReIndexJSON(FTReIndexTaskRunRequest request)
		{
			try
			{
				(new ServiceOperations()).FullTextReIndex(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				 new FTReIndexTaskRunResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FullTextReIndexJSON", ex, request));
			}
		}

		/// <summary>
		/// Creates a reindex task through ServiceOperations.FTReIndexTaskCreate; the task
		/// operations in this region go through ServiceOperations rather than the admin class.
		/// </summary>
		public FTReIndexTaskCreateResponse FTReIndexTaskCreate(FTReIndexTaskCreateRequest request)
		{
			try
			{
				return (new ServiceOperations()).FTReIndexTaskCreate(request);
			}
			catch (System.Exception ex)
			{
				// The task request carries UserInfo like the others, so the fault path assumes it
				// is present.
				request.UserInfo.Password = "";
				return new FTReIndexTaskCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FTReIndexTaskCreate", ex, request));
			}
		}

		/// <summary>
		/// Twin of FTReIndexTaskCreate.
		/// </summary>
		public FTReIndexTaskCreateResponse FTReIndexTaskCreateJSON(FTReIndexTaskCreateRequest request)
		{
			try
			{
				return (new ServiceOperations()).FTReIndexTaskCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FTReIndexTaskCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FTReIndexTaskCreateJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes a reindex task through ServiceOperations.FTReIndexTaskDelete.
		/// </summary>
		public FTReIndexTaskDeleteResponse FTReIndexTaskDelete(FTReIndexTaskDeleteRequest request)
		{
			try
			{
				return (new ServiceOperations()).FTReIndexTaskDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FTReIndexTaskDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FTReIndexTaskDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of FTReIndexTaskDelete.
		/// </summary>
		public FTReIndexTaskDeleteResponse FTReIndexTaskDeleteJSON(FTReIndexTaskDeleteRequest request)
		{
			try
			{
				return (new ServiceOperations()).FTReIndexTaskDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FTReIndexTaskDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FTReIndexTaskDeleteJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads one reindex task through ServiceOperations.FTReIndexTaskGet.
		/// </summary>
		public FTReIndexTaskGetResponse FTReIndexTaskGet(FTReIndexTaskGetRequest request)
		{
			try
			{
				return (new ServiceOperations()).FTReIndexTaskGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FTReIndexTaskGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FTReIndexTaskGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of FTReIndexTaskGet, routed to the same operation.
		/// </summary>
		public FTReIndexTaskGetResponse FTReIndexTaskGetJSON(FTReIndexTaskGetRequest request)
		{
			try
			{
				return (new ServiceOperations()).FTReIndexTaskGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FTReIndexTaskGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FTReIndexTaskGetGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Lists reindex tasks through ServiceOperations.FTReIndexTaskGetList.
		/// </summary>
		public FTReIndexTaskGetListResponse FTReIndexTaskGetList(FTReIndexTaskGetListRequest request)
		{
			try
			{
				return (new ServiceOperations()).FTReIndexTaskGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FTReIndexTaskGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FTReIndexTaskGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of FTReIndexTaskGetList.
		/// </summary>
		public FTReIndexTaskGetListResponse FTReIndexTaskGetListJSON(FTReIndexTaskGetListRequest request)
		{
			try
			{
				return (new ServiceOperations()).FTReIndexTaskGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FTReIndexTaskGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FTReIndexTaskGetListJSON", ex, request));
			}
		}

		/// <summary>
		/// Updates a reindex task through ServiceOperations.FTReIndexTaskUpdate.
		/// </summary>
		public FTReIndexTaskUpdateResponse FTReIndexTaskUpdate(FTReIndexTaskUpdateRequest request)
		{
			try
			{
				return (new ServiceOperations()).FTReIndexTaskUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FTReIndexTaskUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FTReIndexTaskUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of FTReIndexTaskUpdate.
		/// </summary>
		public FTReIndexTaskUpdateResponse FTReIndexTaskUpdateJSON(FTReIndexTaskUpdateRequest request)
		{
			try
			{
				return (new ServiceOperations()).FTReIndexTaskUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new FTReIndexTaskUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FTReIndexTaskUpdateJSON", ex, request));
			}
		}
		#endregion
		
		#region Server Activities

		/// <summary>
		/// Lists server activities through ServiceOperations.ActivitiesGetList.
		/// </summary>
		public ActivitiesGetListResponse ActivitiesGetList(ActivitiesGetListRequest request)
		{
			try
			{
				return (new ServiceOperations()).ActivitiesGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ActivitiesGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ActivitiesGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of ActivitiesGetList.
		/// </summary>
		public ActivitiesGetListResponse ActivitiesGetListJSON(ActivitiesGetListRequest request)
		{
			try
			{
				return (new ServiceOperations()).ActivitiesGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ActivitiesGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ActivitiesGetListJSON", ex, request));
			}
		}

		#endregion
		
		#region Server Folders

		/// <summary>
		/// Exposed as GetServerFolderStructure but forwards to
		/// AdminServiceOperations.GetServerFolders; the fault label uses the internal name.
		/// </summary>
		public ServerFolderGetListResponse GetServerFolderStructure(ServerFolderGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GetServerFolders(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ServerFolderGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GetServerFolders", ex, request));
			}
		}

		/// <summary>
		/// Twin of GetServerFolderStructure, labelled with the internal name plus the JSON suffix.
		/// </summary>
		public ServerFolderGetListResponse GetServerFolderStructureJSON(ServerFolderGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GetServerFolders(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ServerFolderGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GetServerFoldersJSON", ex, request));
			}
		}

		/// <summary>
		/// Creates a folder on the server through AdminServiceOperations.CreateServerFolder; path
		/// rules and existing-folder handling are left to that method.
		/// </summary>
		public ServerFolderCreateResponse CreateServerFolder(ServerFolderCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).CreateServerFolder(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ServerFolderCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GetServerFolders", ex, request));
			}
		}

		/// <summary>
		/// Twin of CreateServerFolder.
		/// </summary>
		public ServerFolderCreateResponse CreateServerFolderJSON(ServerFolderCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).CreateServerFolder(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new ServerFolderCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GetServerFoldersJSON", ex, request));
			}
		}
		
		#endregion

		/// <summary>
		/// Creates a user through AdminServiceOperations.UserCreate. Only the acting
		/// administrator's UserInfo.Password is cleared on failure; any data for the new user in
		/// the request goes to the fault provider as sent.
		/// </summary>
		public UserCreateResponse UserCreate(UserCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).UserCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new UserCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("UserCreate", ex, request));
			}
		}

		/// <summary>
		/// Twin of UserCreate.
		/// </summary>
		public UserCreateResponse UserCreateJSON(UserCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).UserCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new UserCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("UserCreateJSON", ex, request));
			}
		}

		/// <summary>
		/// Updates a user through AdminServiceOperations.UserUpdate.
		/// </summary>
		public UserUpdateResponse UserUpdate(UserUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).UserUpdate(request);
			}
			catch (System.Exception ex)
			{
				// Here UserInfo is the caller's identity, not the user being edited, so only the
				// caller's password is blanked.
				request.UserInfo.Password = "";
				return new UserUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("UserUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of UserUpdate.
		/// </summary>
		public UserUpdateResponse UserUpdateJSON(UserUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).UserUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new UserUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("UserUpdateJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads one user through AdminServiceOperations.UserGet.
		/// </summary>
		public UserGetResponse UserGet(UserGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).UserGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new UserGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("UserGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of UserGet.
		/// </summary>
		public UserGetResponse UserGetJSON(UserGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).UserGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new UserGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("UserGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Creates a group through AdminServiceOperations.GroupCreate.
		/// </summary>
		public GroupCreateResponse GroupCreate(GroupCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupCreate", ex, request));
			}
		}

		/// <summary>
		/// Twin of GroupCreate.
		/// </summary>
		public GroupCreateResponse GroupCreateJSON(GroupCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupCreateJSON", ex, request));
			}
		}

		/// <summary>
		/// Updates a group through AdminServiceOperations.GroupUpdate.
		/// </summary>
		public GroupUpdateResponse GroupUpdate(GroupUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of GroupUpdate.
		/// </summary>
		public GroupUpdateResponse GroupUpdateJSON(GroupUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupUpdateJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes a user through AdminServiceOperations.UserDelete; DeletedUsersGet and
		/// UserUnDelete below work with the users removed this way.
		/// </summary>
		public UserDeleteResponse UserDelete(UserDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).UserDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new UserDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("UserDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of UserDelete.
		/// </summary>
		public UserDeleteResponse UserDeleteJSON(UserDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).UserDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new UserDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("UserDeleteJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes a group through AdminServiceOperations.GroupDelete.
		/// </summary>
		public GroupDeleteResponse GroupDelete(GroupDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of GroupDelete.
		/// </summary>
		public GroupDeleteResponse GroupDeleteJSON(GroupDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GroupDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new GroupDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("GroupDeleteJSON", ex, request));
			}
		}

		/// <summary>
		/// Lists deleted users via AdminServiceOperations.DeletedUsersGet.
		/// </summary>
		public DeletedUsersGetResponse DeletedUsersGet(DeletedUsersGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DeletedUsersGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DeletedUsersGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DeletedUsersGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of DeletedUsersGet.
		/// </summary>
		public DeletedUsersGetResponse DeletedUsersGetJSON(DeletedUsersGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DeletedUsersGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DeletedUsersGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DeletedUsersGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Restores a deleted user through AdminServiceOperations.UserUnDelete.
		/// </summary>
		public UserUnDeleteResponse UserUnDelete(UserUnDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).UserUnDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new UserUnDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("UserUnDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of UserUnDelete.
		/// </summary>
		public UserUnDeleteResponse UserUnDeleteJSON(UserUnDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).UserUnDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new UserUnDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("UserUnDeleteJSON", ex, request));
			}
		}

		#region Database Lookup Columns

		/// <summary>
		/// Lists the tables available for database lookups via
		/// AdminServiceOperations.DatabaseLookupTablesGet.
		/// </summary>
		public DatabaseLookupTablesGetResponse DatabaseLookupTablesGet(DatabaseLookupTablesGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseLookupTablesGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseLookupTablesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseLookupTablesGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of DatabaseLookupTablesGet.
		/// </summary>
		public DatabaseLookupTablesGetResponse DatabaseLookupTablesGetJSON(DatabaseLookupTablesGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseLookupTablesGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseLookupTablesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseLookupTablesGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Returns lookup columns; the response type name lacks the Get that the request and method
		/// carry.
		/// </summary>
		public DatabaseLookupColumnsResponse DatabaseLookupColumnsGet(DatabaseLookupColumnsGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseLookupColumnsGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseLookupColumnsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseLookupColumnsGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of DatabaseLookupColumnsGet.
		/// </summary>
		public DatabaseLookupColumnsResponse DatabaseLookupColumnsGetJSON(DatabaseLookupColumnsGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DatabaseLookupColumnsGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DatabaseLookupColumnsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseLookupColumnsGetJSON", ex, request));
			}
		}

		#endregion

		#region Queue Errors

		/// <summary>
		/// Deletes one queue error entry through AdminServiceOperations.QueueErrorDelete;
		/// QueueErrorDeleteAll below removes them in bulk through a separate operation.
		/// </summary>
		public QueueErrorDeleteResponse QueueErrorDelete(QueueErrorDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).QueueErrorDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new QueueErrorDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueueErrorDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of QueueErrorDelete.
		/// </summary>
		public QueueErrorDeleteResponse QueueErrorDeleteJSON(QueueErrorDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).QueueErrorDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new QueueErrorDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueueErrorDeleteJSON", ex, request));
			}
		}

		/// <summary>
		/// Lists queue errors via AdminServiceOperations.QueueErrorGetList.
		/// </summary>
		public QueueErrorGetListResponse QueueErrorGetList(QueueErrorGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).QueueErrorGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new QueueErrorGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueueErrorGetList", ex, request));
			}
		}

		/// <summary>
		/// Twin of QueueErrorGetList.
		/// </summary>
		public QueueErrorGetListResponse QueueErrorGetListJSON(QueueErrorGetListRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).QueueErrorGetList(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new QueueErrorGetListResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueueErrorGetListJSON", ex, request));
			}
		}

		/// <summary>
		/// Retries one queued item through AdminServiceOperations.QueueErrorRetry; the retry
		/// outcome is that method's response, not something decided here.
		/// </summary>
		public QueueErrorRetryResponse QueueErrorRetry(QueueErrorRetryRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).QueueErrorRetry(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new QueueErrorRetryResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueueErrorRetry", ex, request));
			}
		}

		/// <summary>
		/// Twin of QueueErrorRetry.
		/// </summary>
		public QueueErrorRetryResponse QueueErrorRetryJSON(QueueErrorRetryRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).QueueErrorRetry(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new QueueErrorRetryResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueueErrorRetryJSON", ex, request));
			}
		}

		/// <summary>
		/// Retries every queue error in one call through AdminServiceOperations.QueueErrorRetryAll.
		/// A failure partway is reported only through the fault, with no list of which retries went
		/// ahead.
		/// </summary>
		public QueueErrorRetryAllResponse QueueErrorRetryAll(QueueErrorRetryAllRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).QueueErrorRetryAll(request);
			}
			catch (System.Exception ex)
			{
				// The same sanitise-then-fault order as the single retry.
				request.UserInfo.Password = "";
				return new QueueErrorRetryAllResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueueErrorRetryAll", ex, request));
			}
		}

		/// <summary>
		/// Twin of QueueErrorRetryAll.
		/// </summary>
		public QueueErrorRetryAllResponse QueueErrorRetryAllJSON(QueueErrorRetryAllRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).QueueErrorRetryAll(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new QueueErrorRetryAllResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueueErrorRetryAllJSON", ex, request));
			}
		}

		/// <summary>
		/// Bulk delete through AdminServiceOperations.QueueErrorDeleteAll.
		/// </summary>
		public QueueErrorDeleteAllResponse QueueErrorDeleteAll(QueueErrorDeleteAllRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).QueueErrorDeleteAll(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new QueueErrorDeleteAllResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueueErrorDeleteAll", ex, request));
			}
		}

		/// <summary>
		/// Twin of QueueErrorDeleteAll.
		/// </summary>
		public QueueErrorDeleteAllResponse QueueErrorDeleteAllJSON(QueueErrorDeleteAllRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).QueueErrorDeleteAll(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new QueueErrorDeleteAllResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueueErrorDeleteAllJSON", ex, request));
			}
		}

		#endregion

		#region Workflow Run History

		/// <summary>
		/// Adds a workflow run history entry through
		/// AdminServiceOperations.WorkflowRunHistoryEntryCreate.
		/// </summary>
		public WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreate(WorkflowRunHistoryEntryCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).WorkflowRunHistoryEntryCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new WorkflowRunHistoryEntryCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("WorkflowRunHistoryEntryCreate", ex, request));
			}
		}

		/// <summary>
		/// Twin of WorkflowRunHistoryEntryCreate.
		/// </summary>
		public WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreateJSON(WorkflowRunHistoryEntryCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).WorkflowRunHistoryEntryCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new WorkflowRunHistoryEntryCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("WorkflowRunHistoryEntryCreateJSON", ex, request));
			}
		}

		/// <summary>
		/// Updates a workflow run history entry through
		/// AdminServiceOperations.WorkflowRunHistoryEntryUpdate.
		/// </summary>
		public WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdate(WorkflowRunHistoryEntryUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).WorkflowRunHistoryEntryUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new WorkflowRunHistoryEntryUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("WorkflowRunHistoryEntryUpdate", ex, request));
			}
		}

		/// <summary>
		/// Twin of WorkflowRunHistoryEntryUpdate.
		/// </summary>
		public WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdateJSON(WorkflowRunHistoryEntryUpdateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).WorkflowRunHistoryEntryUpdate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new WorkflowRunHistoryEntryUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("WorkflowRunHistoryEntryUpdateJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads workflow run history via AdminServiceOperations.WorkflowRunHistoryGet.
		/// </summary>
		public WorkflowRunHistoryGetResponse WorkflowRunHistoryGet(WorkflowRunHistoryGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).WorkflowRunHistoryGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new WorkflowRunHistoryGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("WorkflowRunHistoryGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of WorkflowRunHistoryGet.
		/// </summary>
		public WorkflowRunHistoryGetResponse WorkflowRunHistoryGetJSON(WorkflowRunHistoryGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).WorkflowRunHistoryGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new WorkflowRunHistoryGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("WorkflowRunHistoryGetJSON", ex, request));
			}
		}

		/// <summary>
		/// Deletes a workflow run history entry through
		/// AdminServiceOperations.WorkflowRunHistoryEntryDelete.
		/// </summary>
		public WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDelete(WorkflowRunHistoryEntryDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).WorkflowRunHistoryEntryDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new WorkflowRunHistoryEntryDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("WorkflowRunHistoryEntryDelete", ex, request));
			}
		}

		/// <summary>
		/// Twin of WorkflowRunHistoryEntryDelete.
		/// </summary>
		public WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDeleteJSON(WorkflowRunHistoryEntryDeleteRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).WorkflowRunHistoryEntryDelete(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new WorkflowRunHistoryEntryDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("WorkflowRunHistoryEntryDeleteJSON", ex, request));
			}
		}

		#endregion

		#region Workflow Service

		/// <summary>
		/// Records a workflow audit event through AdminServiceOperations.WorkflowAuditEventCreate.
		/// </summary>
		public WorkflowAuditEventCreateResponse WorkflowAuditEventCreate(WorkflowAuditEventCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).WorkflowAuditEventCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new WorkflowAuditEventCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("WorkflowAuditEventCreate", ex, request));
			}
		}

		/// <summary>
		/// Twin of WorkflowAuditEventCreate.
		/// </summary>
		public WorkflowAuditEventCreateResponse WorkflowAuditEventCreateJSON(WorkflowAuditEventCreateRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).WorkflowAuditEventCreate(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new WorkflowAuditEventCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("WorkflowAuditEventCreateJSON", ex, request));
			}
		}

		#endregion

		#region Task Scheduler
		/// <summary>
		/// Uses request and response types from the Connector's FBSchedulerService namespace rather
		/// than the data contracts the other operations use, so the fault path cannot use a
		/// (UserInfo, fault) constructor and instead builds the response by hand.
		/// </summary>
		public DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitor(DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.GetInitialTaskListToMonitorJSONGenericRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GetInitialTaskListToMonitor(request);
			}
			catch (System.Exception ex)
			{
                // The fault is still created by the shared provider, so its message, detail and
                // code match those of the other operations; no password is cleared on this path.
                var resultInfo = FaultingProvider.ProvidePrivirexFault("GetInitialTaskListToMonitor", ex, request);

                // A default response is created and only its ResultInfo is filled, so the other
                // members stay at whatever the scheduler type's constructor sets.
                var response = new DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.GetInitialTaskListToMonitorJSONGenericResponse();
                // A new scheduler-side ResultInfo is needed because the provider's result is a
                // different type; the three fields are copied across one by one.
                response.ResultInfo = new ServiceModel.Connector.FBSchedulerService.ResultInfo();
                response.ResultInfo.ResultMessage = resultInfo.ResultMessage;
                response.ResultInfo.ResultDetail = resultInfo.ResultDetail;
                // Only message, detail and code are carried over; anything else on the provider's
                // result is left out of this response.
                response.ResultInfo.ResultCode = resultInfo.ResultCode;

               return response;
			}
		}

		/// <summary>
		/// Twin of GetInitialTaskListToMonitor; its fault path is built field by field in the same
		/// way and reuses the plain label.
		/// </summary>
		public DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitorJSON(DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.GetInitialTaskListToMonitorJSONGenericRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).GetInitialTaskListToMonitor(request);
			}
			catch (System.Exception ex)
			{
                // Same mapping as the plain method: provider result first, then a hand-built
                // scheduler response.
                var resultInfo = FaultingProvider.ProvidePrivirexFault("GetInitialTaskListToMonitor", ex, request);

                var response = new DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.GetInitialTaskListToMonitorJSONGenericResponse();
                response.ResultInfo = new ServiceModel.Connector.FBSchedulerService.ResultInfo();
                response.ResultInfo.ResultMessage = resultInfo.ResultMessage;
                response.ResultInfo.ResultDetail = resultInfo.ResultDetail;
                response.ResultInfo.ResultCode = resultInfo.ResultCode;

                // The response is returned, not thrown, so the caller sees the failure only
                // through ResultInfo.
                return response;
            }
		}
		#endregion

		#region DocuWare Migration

		/// <summary>
		/// Stores a DocuWare migration map through AdminServiceOperations.DocuWareMigrationMapSet.
		/// </summary>
		public DocuWareMigrationMapSetResponse DocuWareMigrationMapSet(DocuWareMigrationMapSetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocuWareMigrationMapSet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocuWareMigrationMapSetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocuWareMigrationMapSet", ex, request));
			}
		}

		/// <summary>
		/// Twin of DocuWareMigrationMapSet.
		/// </summary>
		public DocuWareMigrationMapSetResponse DocuWareMigrationMapSetJSON(DocuWareMigrationMapSetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocuWareMigrationMapSet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocuWareMigrationMapSetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocuWareMigrationMapSetJSON", ex, request));
			}
		}

		/// <summary>
		/// Reads a DocuWare migration map through AdminServiceOperations.DocuWareMigrationMapGet.
		/// </summary>
		public DocuWareMigrationMapGetResponse DocuWareMigrationMapGet(DocuWareMigrationMapGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocuWareMigrationMapGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocuWareMigrationMapGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocuWareMigrationMapGet", ex, request));
			}
		}

		/// <summary>
		/// Twin of DocuWareMigrationMapGet.
		/// </summary>
		public DocuWareMigrationMapGetResponse DocuWareMigrationMapGetJSON(DocuWareMigrationMapGetRequest request)
		{
			try
			{
				return (new AdminServiceOperations()).DocuWareMigrationMapGet(request);
			}
			catch (System.Exception ex)
			{
				request.UserInfo.Password = "";
				return new DocuWareMigrationMapGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocuWareMigrationMapGetJSON", ex, request));
			}
		}

		#endregion
	}
}
