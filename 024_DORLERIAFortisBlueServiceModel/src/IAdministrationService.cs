/*
 * Declares the WCF service contract for the administration endpoint: a host exposes it over web
 * HTTP, and each operation takes one request object and returns one response object. Every
 * operation comes in a pair with the same request and response types. The plain-named method
 * replies in XML and the method ending in JSON replies in JSON, so an implementing class must
 * provide both methods of every pair. The contract declares no order between calls, such as
 * requiring authentication first. Any sequencing or session rules come from the implementing
 * service, not from these attributes.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel.Description;
using DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService;

namespace DORLERIA.FortisBlue.ServiceModel
{
	/// <summary>
	/// With no Name or Namespace set, the contract takes the interface name and the default WCF
	/// namespace in any generated metadata, so renaming the interface changes what metadata-based
	/// clients see. The ServiceKnownType attribute on the next line makes WCF call a static
	/// GetKnownTypes method on Helper. That method takes an ICustomAttributeProvider and returns
	/// IEnumerable&lt;Type&gt;, and its types are added to the serializers of every operation here.
	/// A runtime type that does not appear in that list, and that sits in a member declared as a
	/// base type or object, fails to serialize.
	/// </summary>
	[ServiceContract]
	[ServiceKnownType("GetKnownTypes", typeof(Helper))]
	public interface IAdministrationService
	{
		/// <summary>
		/// WebInvoke sets no Method or UriTemplate, so this operation answers HTTP POST at a
		/// relative address equal to the method name. With the default bare body style, the whole
		/// request body is one serialized PicklistsGetRequest. The same defaults hold for every
		/// operation below, so renaming any method changes both its operation name and its address,
		/// and existing callers stop resolving it.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		PicklistsGetResponse PicklistsGet( PicklistsGetRequest request );

		/// <summary>
		/// WCF requires operation names within a contract to be unique, so the JSON form of a call
		/// is a separate method with a suffix, not an overload. It takes and returns the same types
		/// as its XML twin. Only ResponseFormat differs, which switches the reply from XML
		/// serialization to JSON serialization of the same data contract, so both replies carry the
		/// same members.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		PicklistsGetResponse PicklistsGetJSON( PicklistsGetRequest request );

		/// <summary>
		/// The identifier for this lookup has to travel inside PicklistGetByIDRequest. No
		/// UriTemplate binds path or query segments to parameters, so an ID placed in the query
		/// string never reaches the method.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		PicklistGetByIDResponse PicklistGetByID( PicklistGetByIDRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		PicklistGetByIDResponse PicklistGetByIDJSON( PicklistGetByIDRequest request );

		/// <summary>
		/// Bare body style allows exactly one body parameter per web operation. Adding a second
		/// parameter to this method, or to any other here, makes the web host reject the contract
		/// when the service opens, unless the body style is changed to wrapped. Extra inputs
		/// therefore belong as members of the request class.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		PicklistUpdateResponse PicklistUpdate( PicklistUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		PicklistUpdateResponse PicklistUpdateJSON( PicklistUpdateRequest request );

		/// <summary>
		/// Deletes are POST operations as well, not HTTP DELETE, because WebInvoke defaults its
		/// method to POST. A client that sends the DELETE verb to this address gets a
		/// method-not-allowed reply and never reaches the method.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		PicklistDeleteResponse PicklistDelete( PicklistDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		PicklistDeleteResponse PicklistDeleteJSON( PicklistDeleteRequest request );

		/// <summary>
		/// Formats have a list call, an update and a delete, with no lookup by ID declared. Each
		/// call has its own response type, so a change to FormatsGetResponse affects only
		/// FormatsGet and FormatsGetJSON.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		FormatsGetResponse FormatsGet( FormatsGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		FormatsGetResponse FormatsGetJSON( FormatsGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		FormatUpdateResponse FormatUpdate( FormatUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		FormatUpdateResponse FormatUpdateJSON( FormatUpdateRequest request );

		/// <summary>
		/// Read and write calls alike are POST, so HTTP caches and proxies treat each call as a
		/// fresh request. Repeating a delete from the client repeats it at the service.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		FormatDeleteResponse FormatDelete( FormatDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		FormatDeleteResponse FormatDeleteJSON( FormatDeleteRequest request );

		/// <summary>
		/// Credentials arrive in the body of an ordinary POST, like any other request type here.
		/// Nothing on this interface marks the remaining operations as requiring this call
		/// beforehand.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		AuthenticateAdminResponse AuthenticateAdmin( AuthenticateAdminRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		AuthenticateAdminResponse AuthenticateAdminJSON( AuthenticateAdminRequest request );

		/// <summary>
		/// LogoutAdminUser reuses the authentication request and response types. A member added to
		/// AuthenticateAdminRequest or AuthenticateAdminResponse therefore appears in the login and
		/// logout messages alike, in both formats.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		AuthenticateAdminResponse LogoutAdminUser( AuthenticateAdminRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		AuthenticateAdminResponse LogoutAdminUserJSON( AuthenticateAdminRequest request );

		/// <summary>
		/// RefreshUsers, GetLoggedInUsers and InvalidateUserToken each have their own request and
		/// response classes, unlike the login and logout pair above. Their message shapes can
		/// change independently of the authentication types.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		RefreshUsersResponse RefreshUsers( RefreshUsersRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		RefreshUsersResponse RefreshUsersJSON( RefreshUsersRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		GetLoggedInUsersResponse GetLoggedInUsers( GetLoggedInUsersRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		GetLoggedInUsersResponse GetLoggedInUsersJSON( GetLoggedInUsersRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		InvalidateUserTokenResponse InvalidateUserToken( InvalidateUserTokenRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		InvalidateUserTokenResponse InvalidateUserTokenJSON( InvalidateUserTokenRequest request );

		/// <summary>
		/// The method name keeps a trailing Get after the name its types share. Because the address
		/// comes from the method name, callers must post to that exact name, and the JSON form adds
		/// its suffix after the trailing Get.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DataDictionaryGetFieldDataTypesResponse DataDictionaryGetFieldDataTypesGet( DataDictionaryGetFieldDataTypesRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DataDictionaryGetFieldDataTypesResponse DataDictionaryGetFieldDataTypesGetJSON( DataDictionaryGetFieldDataTypesRequest request );


		/// <summary>
		/// Data dictionary fields have distinct add, update and delete calls, while picklists and
		/// formats above declare only an update call. Each field call carries its own request
		/// class, so a field added to one is not visible to the others.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DataDictionariesGetResponse DataDictionariesGet( DataDictionariesGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DataDictionariesGetResponse DataDictionariesGetJSON( DataDictionariesGetRequest request );

		/// <summary>
		/// The single-field get has its own request type, separate from the list call's, and any
		/// field selector a caller supplies travels in the body.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DataDictionaryFieldGetResponse DataDictionaryFieldGet( DataDictionaryFieldGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DataDictionaryFieldGetResponse DataDictionaryFieldGetJSON( DataDictionaryFieldGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DataDictionaryFieldAddResponse DataDictionaryFieldAdd( DataDictionaryFieldAddRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DataDictionaryFieldAddResponse DataDictionaryFieldAddJSON( DataDictionaryFieldAddRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DataDictionaryFieldUpdateResponse DataDictionaryFieldUpdate( DataDictionaryFieldUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DataDictionaryFieldUpdateResponse DataDictionaryFieldUpdateJSON( DataDictionaryFieldUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DataDictionaryFieldDeleteResponse DataDictionaryFieldDelete( DataDictionaryFieldDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DataDictionaryFieldDeleteResponse DataDictionaryFieldDeleteJSON( DataDictionaryFieldDeleteRequest request );

		/// <summary>
		/// Document types use Create for new entries and GetList for the listing. Verbs differ
		/// between groups in this contract, so one group's operation names cannot be derived from
		/// another's.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DocumentTypesGetListResponse DocumentTypesGetList( DocumentTypesGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DocumentTypesGetListResponse DocumentTypesGetListJSON( DocumentTypesGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DocumentTypeGetResponse DocumentTypeGet( DocumentTypeGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DocumentTypeGetResponse DocumentTypeGetJSON( DocumentTypeGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DocumentTypeCreateResponse DocumentTypeCreate( DocumentTypeCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DocumentTypeCreateResponse DocumentTypeCreateJSON( DocumentTypeCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DocumentTypeDeleteResponse DocumentTypeDelete( DocumentTypeDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DocumentTypeDeleteResponse DocumentTypeDeleteJSON( DocumentTypeDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DocumentTypeUpdateResponse DocumentTypeUpdate( DocumentTypeUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DocumentTypeUpdateResponse DocumentTypeUpdateJSON( DocumentTypeUpdateRequest request );

		/// <summary>
		/// Database calls cover create, update, delete and get, plus an admin listing declared
		/// below. DatabaseGet and DatabaseAdminGetList use different response types, so a single
		/// record and the admin list are serialized under separate data contracts.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DatabaseCreateResponse DatabaseCreate( DatabaseCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DatabaseCreateResponse DatabaseCreateJSON( DatabaseCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DatabaseUpdateResponse DatabaseUpdate( DatabaseUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DatabaseUpdateResponse DatabaseUpdateJSON( DatabaseUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DatabaseDeleteResponse DatabaseDelete( DatabaseDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DatabaseDeleteResponse DatabaseDeleteJSON( DatabaseDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DatabaseGetResponse DatabaseGet( DatabaseGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DatabaseGetResponse DatabaseGetJSON( DatabaseGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DatabaseAdminGetListResponse DatabaseAdminGetList( DatabaseAdminGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DatabaseAdminGetListResponse DatabaseAdminGetListJSON( DatabaseAdminGetListRequest request );

		/// <summary>
		/// The folder tree listing has its own request and response pair, apart from the database
		/// listing above. Any nesting in its reply is whatever its response type holds, with no
		/// extra shaping from the contract.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DatabaseFolderTreeAdminGetListResponse DatabaseFolderTreeAdminGetList( DatabaseFolderTreeAdminGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DatabaseFolderTreeAdminGetListResponse DatabaseFolderTreeAdminGetListJSON( DatabaseFolderTreeAdminGetListRequest request );

		/// <summary>
		/// Groups are read here through GroupsGet, GroupNamesOfUserGet and GroupsAndUsersGet, and
		/// written further down through GroupCreate, GroupUpdate, GroupGet and GroupDelete. None of
		/// these pairs shares a request or response type.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		GroupsGetResponse GroupsGet( GroupsGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		GroupsGetResponse GroupsGetJSON( GroupsGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		GroupNamesOfUserGetResponse GroupNamesOfUserGet( GroupNamesOfUserGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		GroupNamesOfUserGetResponse GroupNamesOfUserGetJSON( GroupNamesOfUserGetRequest request );

		/// <summary>
		/// SecurityPoliciesGet shares its request and response types with
		/// SecurityPoliciesAdminGetList, declared further down.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SecurityPoliciesGetResponse SecurityPoliciesGet( SecurityPoliciesGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SecurityPoliciesGetResponse SecurityPoliciesGetJSON( SecurityPoliciesGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		GroupsAndUsersGetResponse GroupsAndUsersGet( GroupsAndUsersGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		GroupsAndUsersGetResponse GroupsAndUsersGetJSON( GroupsAndUsersGetRequest request );

		/// <summary>
		/// The single-policy get, create, update and delete calls below each use their own type
		/// pair. Only the two list calls for policies share types.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SecurityPolicyGetResponse SecurityPolicyGet( SecurityPolicyGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SecurityPolicyGetResponse SecurityPolicyGetJSON( SecurityPolicyGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SecurityPolicyCreateResponse SecurityPolicyCreate( SecurityPolicyCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SecurityPolicyCreateResponse SecurityPolicyCreateJSON( SecurityPolicyCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SecurityPolicyUpdateResponse SecurityPolicyUpdate( SecurityPolicyUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SecurityPolicyUpdateResponse SecurityPolicyUpdateJSON( SecurityPolicyUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SecurityPolicyDeleteResponse SecurityPolicyDelete( SecurityPolicyDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SecurityPolicyDeleteResponse SecurityPolicyDeleteJSON( SecurityPolicyDeleteRequest request );

		/// <summary>
		/// Takes and returns exactly the same types as SecurityPoliciesGet, so the two operations
		/// differ on the wire only by address. A field added to either type shows up in both calls,
		/// in XML and JSON.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SecurityPoliciesGetResponse SecurityPoliciesAdminGetList( SecurityPoliciesGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SecurityPoliciesGetResponse SecurityPoliciesAdminGetListJSON( SecurityPoliciesGetRequest request );

		/// <summary>
		/// ReasonCodeListsGet and ReasonCodeListGet, declared later, differ by one letter in their
		/// method names and in their types, so their addresses also differ by one letter. A client
		/// that drops or adds that letter reaches the other operation with a body built for a
		/// different type.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ReasonCodeListsGetResponse ReasonCodeListsGet( ReasonCodeListsGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ReasonCodeListsGetResponse ReasonCodeListsGetJSON( ReasonCodeListsGetRequest request );

		/// <summary>
		/// The audit calls read settings, a report and event attributes, update settings and
		/// archive records. Each has its own type pair, so, for example, the report request can
		/// grow without touching the settings request.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		AuditSettingsGetResponse AuditSettingsGet( AuditSettingsGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		AuditSettingsGetResponse AuditSettingsGetJSON( AuditSettingsGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		AuditReportGetResponse AuditReportGet( AuditReportGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		AuditReportGetResponse AuditReportGetJSON( AuditReportGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		AuditEventAttributesGetResponse AuditEventAttributesGet( AuditEventAttributesGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		AuditEventAttributesGetResponse AuditEventAttributesGetJSON( AuditEventAttributesGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		AuditSettingsUpdateResponse AuditSettingsUpdate( AuditSettingsUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		AuditSettingsUpdateResponse AuditSettingsUpdateJSON( AuditSettingsUpdateRequest request );

		/// <summary>
		/// Archiving is a normal request-reply operation, not one-way. The caller's HTTP request
		/// stays open until the implementation returns AuditRecordsArchiveResponse or faults.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		AuditRecordsArchiveResponse AuditRecordsArchive( AuditRecordsArchiveRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		AuditRecordsArchiveResponse AuditRecordsArchiveJSON( AuditRecordsArchiveRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ReasonCodeListGetResponse ReasonCodeListGet( ReasonCodeListGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ReasonCodeListGetResponse ReasonCodeListGetJSON( ReasonCodeListGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ReasonCodeListUpdateResponse ReasonCodeListUpdate( ReasonCodeListUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ReasonCodeListUpdateResponse ReasonCodeListUpdateJSON( ReasonCodeListUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ReasonCodeListDeleteResponse ReasonCodeListDelete( ReasonCodeListDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ReasonCodeListDeleteResponse ReasonCodeListDeleteJSON( ReasonCodeListDeleteRequest request );

		/// <summary>
		/// Configuration has a list, a single get and an update, each with its own type pair; no
		/// create or delete call is declared for it here.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ConfigAdminGetListResponse ConfigAdminGetList( ConfigAdminGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ConfigAdminGetListResponse ConfigAdminGetListJSON( ConfigAdminGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ConfigAdminGetResponse ConfigAdminGet( ConfigAdminGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ConfigAdminGetResponse ConfigAdminGetJSON( ConfigAdminGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ConfigAdminUpdateResponse ConfigAdminUpdate( ConfigAdminUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ConfigAdminUpdateResponse ConfigAdminUpdateJSON( ConfigAdminUpdateRequest request );

		/// <summary>
		/// The system log has only a get and a delete call. Whatever range or filter the delete
		/// uses must be carried in SystemLogDeleteRequest, since nothing on the address can express
		/// it.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SystemLogGetResponse SystemLogGet( SystemLogGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SystemLogGetResponse SystemLogGetJSON( SystemLogGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SystemLogDeleteResponse SystemLogDelete( SystemLogDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SystemLogDeleteResponse SystemLogDeleteJSON( SystemLogDeleteRequest request );


		/// <summary>
		/// Inbox create, update, delete and purge use four separate request types, so purge and
		/// delete can carry different inputs even though both are removal-style calls.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		InboxCreateResponse InboxCreate( InboxCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		InboxCreateResponse InboxCreateJSON( InboxCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		InboxUpdateResponse InboxUpdate( InboxUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		InboxUpdateResponse InboxUpdateJSON( InboxUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		InboxDeleteResponse InboxDelete( InboxDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		InboxDeleteResponse InboxDeleteJSON( InboxDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		InboxPurgeResponse InboxPurge( InboxPurgeRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		InboxPurgeResponse InboxPurgeJSON( InboxPurgeRequest request );

		/// <summary>
		/// The method name InboxGetList differs from its types' InboxesGetList prefix. The address
		/// follows the method, so callers post to InboxGetList while the body and reply carry the
		/// InboxesGetList data contracts.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		InboxesGetListResponse InboxGetList( InboxesGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		InboxesGetListResponse InboxGetListJSON( InboxesGetListRequest request );

		/// <summary>
		/// The list call uses the plainly named EmailInboxMonitorRequest and
		/// EmailInboxMonitorResponse types. The single-monitor calls that follow use the Data-named
		/// types instead.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		EmailInboxMonitorResponse EmailInboxMonitorGetList( EmailInboxMonitorRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		EmailInboxMonitorResponse EmailInboxMonitorGetListJSON( EmailInboxMonitorRequest request );

		/// <summary>
		/// EmailInboxMonitorGet and EmailInboxMonitorUpdate take and return the same request and
		/// response types. Changing either type changes both operations, and the address alone
		/// tells the service which one a caller meant.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		EmailInboxMonitorDataResponse EmailInboxMonitorGet( EmailInboxMonitorDataRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		EmailInboxMonitorDataResponse EmailInboxMonitorGetJSON( EmailInboxMonitorDataRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		EmailInboxMonitorDataResponse EmailInboxMonitorUpdate( EmailInboxMonitorDataRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		EmailInboxMonitorDataResponse EmailInboxMonitorUpdateJSON( EmailInboxMonitorDataRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		EmailInboxMonitorDeleteResponse EmailInboxMonitorDelete( EmailInboxMonitorDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		EmailInboxMonitorDeleteResponse EmailInboxMonitorDeleteJSON( EmailInboxMonitorDeleteRequest request );

		/// <summary>
		/// Execute is request-reply, unlike the one-way re-index call below. The caller waits on
		/// the HTTP request until EmailInboxMonitorExecuteResponse comes back or the call faults.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		EmailInboxMonitorExecuteResponse EmailInboxMonitorExecute( EmailInboxMonitorExecuteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		EmailInboxMonitorExecuteResponse EmailInboxMonitorExecuteJSON( EmailInboxMonitorExecuteRequest request );

		/// <summary>
		/// Mail folder listing and Init each have their own type pair, so any connection details
		/// they need travel in their own request classes, independent of the monitor data type.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		EmailInboxMonitorMailFoldersGetResponse EmailInboxMonitorMailFoldersGet( EmailInboxMonitorMailFoldersGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		EmailInboxMonitorMailFoldersGetResponse EmailInboxMonitorMailFoldersGetJSON( EmailInboxMonitorMailFoldersGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		EmailInboxMonitorInitResponse EmailInboxMonitorInit( EmailInboxMonitorInitRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		EmailInboxMonitorInitResponse EmailInboxMonitorInitJSON( EmailInboxMonitorInitRequest request );

		/// <summary>
		/// InboxGet is declared after the monitor calls, away from the other inbox calls.
		/// Declaration order has no effect on WCF dispatch, and each operation is still found by
		/// its own address.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		InboxGetResponse InboxGet( InboxGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		InboxGetResponse InboxGetJSON( InboxGetRequest request );

		/// <summary>
		/// License information has a get call, and reserved licenses have both set and get calls.
		/// The reserved-license pair uses separate request and response types for the two
		/// directions.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		LicenseInfoGetResponse LicenseInfoGet( LicenseInfoGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		LicenseInfoGetResponse LicenseInfoGetJSON( LicenseInfoGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ReservedLicensesSetResponse ReservedLicensesSet( ReservedLicensesSetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ReservedLicensesSetResponse ReservedLicensesSetJSON( ReservedLicensesSetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ReservedLicensesGetResponse ReservedLicensesGet( ReservedLicensesGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ReservedLicensesGetResponse ReservedLicensesGetJSON( ReservedLicensesGetRequest request );

		/// <summary>
		/// Repositories and servers in this family each have a get, a list, a set and a delete
		/// call, with Set as the only declared write and no separate create. Each of those calls
		/// has its own type pair.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointRepositoryGetResponse SharePointRepositoryGet( SharePointRepositoryGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointRepositoryGetResponse SharePointRepositoryGetJSON( SharePointRepositoryGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointRepositoryGetListResponse SharePointRepositoryGetList( SharePointRepositoryGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointRepositoryGetListResponse SharePointRepositoryGetListJSON( SharePointRepositoryGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointRepositorySetResponse SharePointRepositorySet( SharePointRepositorySetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointRepositorySetResponse SharePointRepositorySetJSON( SharePointRepositorySetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointRepositoryDeleteResponse SharePointRepositoryDelete( SharePointRepositoryDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointRepositoryDeleteResponse SharePointRepositoryDeleteJSON( SharePointRepositoryDeleteRequest request );

		/// <summary>
		/// Mappings in this family are listed with GetAll and written with Create, Modify and
		/// Delete. Modify is a distinct verb from the Update used by most other groups here, and
		/// the address follows that name.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointMappingsGetAllResponse SharePointMappingsGetAll( SharePointMappingsGetAllRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointMappingsGetAllResponse SharePointMappingsGetAllJSON( SharePointMappingsGetAllRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointMappingCreateResponse SharePointMappingCreate( SharePointMappingCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointMappingCreateResponse SharePointMappingCreateJSON( SharePointMappingCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointMappingModifyResponse SharePointMappingModify( SharePointMappingModifyRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointMappingModifyResponse SharePointMappingModifyJSON( SharePointMappingModifyRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointMappingDeleteResponse SharePointMappingDelete( SharePointMappingDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointMappingDeleteResponse SharePointMappingDeleteJSON( SharePointMappingDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointServerGetResponse SharePointServerGet( SharePointServerGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointServerGetResponse SharePointServerGetJSON( SharePointServerGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointServerGetListResponse SharePointServerGetList( SharePointServerGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointServerGetListResponse SharePointServerGetListJSON( SharePointServerGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointServerSetResponse SharePointServerSet( SharePointServerSetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointServerSetResponse SharePointServerSetJSON( SharePointServerSetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointServerDeleteResponse SharePointServerDelete( SharePointServerDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		SharePointServerDeleteResponse SharePointServerDeleteJSON( SharePointServerDeleteRequest request );

		/// <summary>
		/// The server authorization check is an ordinary request-reply pair. Its result comes back
		/// only inside the response type, since the contract maps nothing to HTTP status codes.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		SharePointServerAuthorizedResponse SharePointServerAuthorized( SharePointServerAuthorizedRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]
		SharePointServerAuthorizedResponse SharePointServerAuthorizedJSON( SharePointServerAuthorizedRequest request );

		/// <summary>
		/// IsOneWay makes the HTTP call return as soon as the message is accepted, with no reply
		/// body, which is why the method returns void. Any exception thrown in the implementation
		/// never reaches the caller, so the outcome can only be seen through other calls.
		/// </summary>
		[OperationContract(IsOneWay = true)]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		void FullTextReIndex( FTReIndexTaskRunRequest request );

		/// <summary>
		/// A one-way operation sends no reply, so ResponseFormat has nothing to shape. This JSON
		/// twin differs from FullTextReIndex only by its address, and both take
		/// FTReIndexTaskRunRequest.
		/// </summary>
		[OperationContract(IsOneWay = true)]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		void FullTextReIndexJSON( FTReIndexTaskRunRequest request );

		/// <summary>
		/// The re-index task calls below, create, delete, get, list and update, are request-reply.
		/// Unlike the one-way run call above, each returns its own response type to the caller.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		FTReIndexTaskCreateResponse FTReIndexTaskCreate( FTReIndexTaskCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		FTReIndexTaskCreateResponse FTReIndexTaskCreateJSON( FTReIndexTaskCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		FTReIndexTaskDeleteResponse FTReIndexTaskDelete( FTReIndexTaskDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		FTReIndexTaskDeleteResponse FTReIndexTaskDeleteJSON( FTReIndexTaskDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		FTReIndexTaskGetResponse FTReIndexTaskGet( FTReIndexTaskGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		FTReIndexTaskGetResponse FTReIndexTaskGetJSON( FTReIndexTaskGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		FTReIndexTaskGetListResponse FTReIndexTaskGetList( FTReIndexTaskGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		FTReIndexTaskGetListResponse FTReIndexTaskGetListJSON( FTReIndexTaskGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		FTReIndexTaskUpdateResponse FTReIndexTaskUpdate( FTReIndexTaskUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		FTReIndexTaskUpdateResponse FTReIndexTaskUpdateJSON( FTReIndexTaskUpdateRequest request );

		/// <summary>
		/// The activities listing is a request-reply call with its own type pair, with nothing in
		/// its request shared by any other operation here.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ActivitiesGetListResponse ActivitiesGetList( ActivitiesGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ActivitiesGetListResponse ActivitiesGetListJSON( ActivitiesGetListRequest request );

		/// <summary>
		/// The method name puts the verb first, while its types are named ServerFolderGetList.
		/// Callers post to GetServerFolderStructure, the address taken from the method, not to a
		/// name built from the type.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ServerFolderGetListResponse GetServerFolderStructure( ServerFolderGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ServerFolderGetListResponse GetServerFolderStructureJSON( ServerFolderGetListRequest request );

		/// <summary>
		/// CreateServerFolder is also verb-first and uses ServerFolderCreate types, so its address
		/// and its type names differ in the same way as the folder listing above.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		ServerFolderCreateResponse CreateServerFolder( ServerFolderCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		ServerFolderCreateResponse CreateServerFolderJSON( ServerFolderCreateRequest request );

		/// <summary>
		/// Users are created, updated, read and deleted through separate type pairs below. Deleted
		/// users are listed with DeletedUsersGet and restored with UserUnDelete, again each with
		/// its own pair.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		UserCreateResponse UserCreate( UserCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		UserCreateResponse UserCreateJSON( UserCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		UserUpdateResponse UserUpdate( UserUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		UserUpdateResponse UserUpdateJSON( UserUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		UserGetResponse UserGet( UserGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		UserGetResponse UserGetJSON( UserGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		GroupCreateResponse GroupCreate( GroupCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		GroupCreateResponse GroupCreateJSON( GroupCreateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		GroupUpdateResponse GroupUpdate( GroupUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		GroupUpdateResponse GroupUpdateJSON( GroupUpdateRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		GroupGetResponse GroupGet( GroupGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		GroupGetResponse GroupGetJSON( GroupGetRequest request );

		/// <summary>
		/// UserDelete and GroupDelete are declared after the get calls rather than beside their own
		/// groups' other calls. Only the method name decides which one a request reaches.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		UserDeleteResponse UserDelete( UserDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		UserDeleteResponse UserDeleteJSON( UserDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		GroupDeleteResponse GroupDelete( GroupDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		GroupDeleteResponse GroupDeleteJSON( GroupDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DeletedUsersGetResponse DeletedUsersGet( DeletedUsersGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DeletedUsersGetResponse DeletedUsersGetJSON( DeletedUsersGetRequest request );

		/// <summary>
		/// UserUnDelete has its own request type, separate from UserDeleteRequest, so the
		/// identifier for the user being restored is carried in a type independent of the delete
		/// call.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		UserUnDeleteResponse UserUnDelete( UserUnDeleteRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		UserUnDeleteResponse UserUnDeleteJSON( UserUnDeleteRequest request );

		/// <summary>
		/// Lookup tables and columns are separate calls. The columns call's response type is named
		/// DatabaseLookupColumnsResponse, without the Get in its request and method names, and the
		/// address still follows the method name DatabaseLookupColumnsGet.
		/// </summary>
		[OperationContract]		
		[WebInvoke( ResponseFormat = WebMessageFormat.Xml )]
		DatabaseLookupTablesGetResponse DatabaseLookupTablesGet( DatabaseLookupTablesGetRequest request );

        [OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DatabaseLookupTablesGetResponse DatabaseLookupTablesGetJSON( DatabaseLookupTablesGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]		
		DatabaseLookupColumnsResponse DatabaseLookupColumnsGet( DatabaseLookupColumnsGetRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		DatabaseLookupColumnsResponse DatabaseLookupColumnsGetJSON( DatabaseLookupColumnsGetRequest request );

		/// <summary>
		/// Queue errors can be deleted or retried one at a time, or all at once, and listed. The
		/// single and all-at-once forms use different request types, so the all form can take
		/// inputs the single form lacks, and the reverse.
		/// </summary>
		[OperationContract]
		[WebInvoke( ResponseFormat = WebMessageFormat.Xml )]		
		QueueErrorDeleteResponse QueueErrorDelete( QueueErrorDeleteRequest request );
        
	    [OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		QueueErrorDeleteResponse QueueErrorDeleteJSON( QueueErrorDeleteRequest request );

		[OperationContract]
		[WebInvoke( ResponseFormat = WebMessageFormat.Xml )]
		QueueErrorGetListResponse QueueErrorGetList( QueueErrorGetListRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		QueueErrorGetListResponse QueueErrorGetListJSON( QueueErrorGetListRequest request );

		[OperationContract]
		[WebInvoke( ResponseFormat = WebMessageFormat.Xml )]		
		QueueErrorRetryResponse QueueErrorRetry( QueueErrorRetryRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		QueueErrorRetryResponse QueueErrorRetryJSON( QueueErrorRetryRequest request );

		/// <summary>
		/// RetryAll is request-reply like the single retry, so the caller is held until the
		/// implementation finishes and returns QueueErrorRetryAllResponse or faults.
		/// </summary>
		[OperationContract]
		[WebInvoke( ResponseFormat = WebMessageFormat.Xml )]		
		QueueErrorRetryAllResponse QueueErrorRetryAll( QueueErrorRetryAllRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		QueueErrorRetryAllResponse QueueErrorRetryAllJSON( QueueErrorRetryAllRequest request );

		[OperationContract]
		[WebInvoke( ResponseFormat = WebMessageFormat.Xml )]		
		QueueErrorDeleteAllResponse QueueErrorDeleteAll( QueueErrorDeleteAllRequest request );

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		QueueErrorDeleteAllResponse QueueErrorDeleteAllJSON( QueueErrorDeleteAllRequest request );

		/// <summary>
		/// Run history entries are created, updated, read and deleted through four separate type
		/// pairs. A change to the entry carried by one request does not alter the others.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreate(WorkflowRunHistoryEntryCreateRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreateJSON(WorkflowRunHistoryEntryCreateRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdate(WorkflowRunHistoryEntryUpdateRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdateJSON(WorkflowRunHistoryEntryUpdateRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		WorkflowRunHistoryGetResponse WorkflowRunHistoryGet(WorkflowRunHistoryGetRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		WorkflowRunHistoryGetResponse WorkflowRunHistoryGetJSON(WorkflowRunHistoryGetRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDelete(WorkflowRunHistoryEntryDeleteRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDeleteJSON(WorkflowRunHistoryEntryDeleteRequest request);

		/// <summary>
		/// The workflow audit event call has only a create form here. No read, update or delete for
		/// these events appears in this contract.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		WorkflowAuditEventCreateResponse WorkflowAuditEventCreate(WorkflowAuditEventCreateRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		WorkflowAuditEventCreateResponse WorkflowAuditEventCreateJSON(WorkflowAuditEventCreateRequest request);

		/// <summary>
		/// The request and response types carry JSON in their names, yet this is the XML form. The
		/// reply format comes only from ResponseFormat, so the same types serialize to XML here and
		/// to JSON in the twin below.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitor(GetInitialTaskListToMonitorJSONGenericRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]		
		GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitorJSON( GetInitialTaskListToMonitorJSONGenericRequest request );

		/// <summary>
		/// The migration map pair at the end of the contract has a Set call and a Get call, each
		/// with its own request and response types, and like every other write here the Set call is
		/// a POST to an address equal to its method name.
		/// </summary>
		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DocuWareMigrationMapSetResponse DocuWareMigrationMapSet(DocuWareMigrationMapSetRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]
		DocuWareMigrationMapSetResponse DocuWareMigrationMapSetJSON(DocuWareMigrationMapSetRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
		DocuWareMigrationMapGetResponse DocuWareMigrationMapGet(DocuWareMigrationMapGetRequest request);

		[OperationContract]
		[WebInvoke(ResponseFormat = WebMessageFormat.Json)]
		DocuWareMigrationMapGetResponse DocuWareMigrationMapGetJSON(DocuWareMigrationMapGetRequest request);
	}
}
