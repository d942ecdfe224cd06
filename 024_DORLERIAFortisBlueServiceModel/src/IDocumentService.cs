/*
 * Declares a WCF service contract whose operations are exposed over HTTP through WebInvoke. Every
 * operation takes exactly one request object, and all but the one-way operations return one
 * response object. Each operation comes as a pair: a plain-named member that replies in XML,
 * followed by a twin with the same signature whose name ends in JSON and replies in JSON. The
 * interface holds no state and sets no call order. The implementing class does the work, and
 * Helper supplies extra serializable types when the contract description is built. Several pairs
 * reuse another pair's request or response type, so editing one of those shared types changes more
 * than one endpoint.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel.Description;
using DORLERIA.FortisBlue.ServiceModel.Connector;

namespace DORLERIA.FortisBlue.ServiceModel
{
    /// <summary>
    /// WCF looks up a static method named GetKnownTypes on Helper, taking an
    /// ICustomAttributeProvider and returning IEnumerable&lt;Type&gt;. It adds the returned types
    /// to the known types of every operation, which lets a member declared as a base type carry a
    /// derived instance. If that method throws, hosting fails; if it leaves a type out, a message
    /// holding that type fails to serialize. With no Name or Namespace set, the contract is
    /// published under the interface name and WCF's default namespace.
    /// </summary>
    [ServiceContract, ServiceKnownType("GetKnownTypes", typeof(Helper))]
    public interface IDocumentService
    {
        /// <summary>
        /// WebInvoke here sets neither Method nor UriTemplate, so it uses its defaults: HTTP POST,
        /// a path segment equal to the operation name, and a bare body style. Only ResponseFormat
        /// is given, which picks XML for the reply and leaves the request format at the attribute
        /// default. The same defaults apply to every operation below.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DatabaseGetListRespond DatabaseGetList(DatabaseGetListRequest request);

        /// <summary>
        /// This twin has the same request and response types as the member above; only the reply
        /// encoding differs. Operation names must be unique within a WCF contract, so the JSON
        /// variant cannot be an overload. Its separate name also gives it a separate path, ending
        /// in DatabaseGetListJSON instead of DatabaseGetList.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DatabaseGetListRespond DatabaseGetListJSON(DatabaseGetListRequest request);

        /// <summary>
        /// With a bare body and one parameter, the XML reply body is the serialized
        /// FolderGetListRespond itself, with no element named after the operation around it. Adding
        /// a second parameter to a bare operation makes WCF reject the contract when the service
        /// opens, because bare style allows only one body part.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FolderGetListRespond FolderGetList(FolderGetListRequest request);

        /// <summary>
        /// Because the body is bare, the JSON reply puts the response's members at the top level of
        /// the JSON object. With a wrapped body style, the same data would sit under a key named
        /// FolderGetListJSONResult instead.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FolderGetListRespond FolderGetListJSON(FolderGetListRequest request);

        /// <summary>
        /// Every pair in this contract keeps identical parameter and return types for both twins. A
        /// client can therefore switch encodings by adding or removing the JSON suffix on the path
        /// while sending the same request body. Changing the types of one twin alone would break
        /// that pairing.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetListRespond DocumentGetList(DocumentGetListRequest request);

        /// <summary>
        /// When the response contains an enum, the XML twin writes it by member name while the JSON
        /// serializer used by WebInvoke writes the underlying number. For example, a member named
        /// Closed with value 2 reads Closed in the XML reply and 2 in the JSON reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetListRespond DocumentGetListJSON(DocumentGetListRequest request);

        /// <summary>
        /// Each member here is only a declaration; the implementing class must provide a public
        /// method with exactly this signature. Adding, removing or retyping a member therefore
        /// fails to compile until that class is changed to match, twins included.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        PickListItemGetListRespond PickListItemGetList(PickListItemGetListRequest request);

        /// <summary>
        /// Any DateTime member in the JSON reply is written in the JSON serializer's \/Date(...)\/
        /// form rather than as ISO text, so script callers of the JSON twins must parse that form.
        /// The XML twin writes the same value as an XML date-time string.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        PickListItemGetListRespond PickListItemGetListJSON(PickListItemGetListRequest request);

        /// <summary>
        /// OperationContract sets no Action here. If the contract is also placed on a SOAP
        /// endpoint, this operation's action is therefore the contract namespace followed by
        /// IDocumentService/FieldsGetList, and the reply action appends Response. Renaming the
        /// method changes both the action and the HTTP path, which breaks existing callers.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FieldsGetListRespond FieldsGetList(FieldsGetListRequest request);

        /// <summary>
        /// A null reference member of the response is written as null in the JSON twin and as a nil
        /// element in the XML twin, unless its data member settings suppress default values.
        /// Clients of the two twins therefore see a missing value expressed differently.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FieldsGetListRespond FieldsGetListJSON(FieldsGetListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryPromptsGetRespond QueryPromptsGet(QueryPromptsGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryPromptsGetRespond QueryPromptsGetJSON(QueryPromptsGetRequest request);

        /// <summary>
        /// WCF treats the twins as unrelated endpoints. A request posted to QueryRun gets an XML
        /// reply even when its Accept header asks for JSON, unless automatic format selection is
        /// enabled on the endpoint's web behavior. Without that setting, the only way to get JSON
        /// is the JSON-named twin.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryRunResponse QueryRun(QueryRunRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryRunResponse QueryRunJSON(QueryRunRequest request);

        /// <summary>
        /// The return type is a serialized object and not a Stream, so the serializer produces the
        /// whole reply rather than letting the implementation write it piece by piece. A large
        /// export result is therefore limited by the receiving binding's message size quota.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryExportResponse QueryExport(QueryExportRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryExportResponse QueryExportJSON(QueryExportRequest request);

        /// <summary>
        /// RenderPagesRespond is returned both by this pair and by a pair further down that takes a
        /// different request type. A change to this response type alters the reply of those two
        /// pairs, four endpoints in all.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        RenderPagesRespond RenderPages(RenderPagesRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        RenderPagesRespond RenderPagesJSON(RenderPagesRequest request);

        /// <summary>
        /// The path follows the method name, AdhocRenderPages, not the request and response type
        /// names, which start with AdhocRender. Clients that build paths from type names would call
        /// a path that does not exist.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        AdhocRenderResponse AdhocRenderPages(AdhocRenderRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        AdhocRenderResponse AdhocRenderPagesJSON(AdhocRenderRequest request);
        
        /// <summary>
        /// This pair takes its own request type but replies with the same RenderPagesRespond as
        /// RenderPages. Callers of both pairs therefore parse one reply shape, and the two pairs
        /// cannot diverge in what they return without a new response type.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        RenderPagesRespond SharepointRenderPages(SharepointRenderPagesRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        RenderPagesRespond SharepointRenderPagesJSON(SharepointRenderPagesRequest request);

        /// <summary>
        /// Unlike the pair above, this pair has a response type of its own. Its reply shape can
        /// change without touching RenderPages callers.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FBSPWebPartRenderPagesRespond FBSPWebPartRenderPages(FBSPWebPartRenderPagesRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FBSPWebPartRenderPagesRespond FBSPWebPartRenderPagesJSON(FBSPWebPartRenderPagesRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SharePointImportDocumentRespond SharePointImportDocument(SharePointImportDocumentRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SharePointImportDocumentRespond SharePointImportDocumentJSON(SharePointImportDocumentRequest request);

        /// <summary>
        /// DataGet and its JSON twin accept DataGetRequest and return DataGetRespond. No other
        /// operation in this contract uses either type.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DataGetRespond DataGet(DataGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DataGetRespond DataGetJSON(DataGetRequest request);

        /// <summary>
        /// This pair uses its own combined request and response types rather than
        /// RenderPagesRespond or DataGetRespond. Those two response types can change without
        /// affecting this pair, and this pair's types can change without affecting theirs.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        RenderPagesAndDataGetRespond RenderPagesAndDataGet(RenderPagesAndDataGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        RenderPagesAndDataGetRespond RenderPagesAndDataGetJSON(RenderPagesAndDataGetRequest request);

        /// <summary>
        /// The get and set pairs take separate request types. Nothing in the contract ties the
        /// shape a client sends to UserPreferencesSet to the shape UserPreferencesGet returns;
        /// keeping them consistent is left to the data classes.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        UserPreferencesGetRespond UserPreferencesGet(UserPreferencesGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        UserPreferencesGetRespond UserPreferencesGetJSON(UserPreferencesGetRequest request);

        /// <summary>
        /// As with every two-way operation here, the caller learns the outcome of the set only from
        /// UserPreferencesSetRespond. If the implementation throws, the call ends in a failed HTTP
        /// reply rather than a response object.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        UserPreferencesSetRespond UserPreferencesSet(UserPreferencesSetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        UserPreferencesSetRespond UserPreferencesSetJSON(UserPreferencesSetRequest request);

        /// <summary>
        /// The path is TypesGetViewableList even though its types are named TypesGetListRequest and
        /// TypesGetListResponse. No operation named TypesGetList exists in this contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        TypesGetListResponse TypesGetViewableList(TypesGetListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        TypesGetListResponse TypesGetViewableListJSON(TypesGetListRequest request);
        
        /// <summary>
        /// SimpleQueryRun has its own request and response types, separate from QueryRun. The two
        /// query-run pairs can therefore evolve their bodies independently.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SimpleQueryRunResponse SimpleQueryRun(SimpleQueryRunRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SimpleQueryRunResponse SimpleQueryRunJSON(SimpleQueryRunRequest request);

        /// <summary>
        /// The create and update pairs below take different request types. The contract does not
        /// require that a query passed to QueryUpdate was first made by QueryCreate; any such rule
        /// belongs to the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryCreateResponse QueryCreate(QueryCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryCreateResponse QueryCreateJSON(QueryCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryUpdateResponse QueryUpdate(QueryUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryUpdateResponse QueryUpdateJSON(QueryUpdateRequest request);

        /// <summary>
        /// AuthenticateUserRequest is also the parameter of LogoutUser and of the one-way
        /// ReIndexTables pair, and AuthenticateUserResponse is also LogoutUser's reply. A field
        /// added to the request type becomes part of the body of all three pairs.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        AuthenticateUserResponse AuthenticateUser(AuthenticateUserRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        AuthenticateUserResponse AuthenticateUserJSON(AuthenticateUserRequest request);        
        
        /// <summary>
        /// Logout replies with the same AuthenticateUserResponse type as AuthenticateUser. A client
        /// can tell the two results apart only by which path it called, not by the type of the
        /// reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        AuthenticateUserResponse LogoutUser(AuthenticateUserRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        AuthenticateUserResponse LogoutUserJSON(AuthenticateUserRequest request);

        /// <summary>
        /// Delete and purge are separate operations with separate types. Nothing in the contract
        /// requires a query to be deleted before it is purged.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryDeleteResponse QueryDelete(QueryDeleteRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryDeleteResponse QueryDeleteJSON(QueryDeleteRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryPurgeResponse QueryPurge(QueryPurgeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryPurgeResponse QueryPurgeJSON(QueryPurgeRequest request);
        
        /// <summary>
        /// QueryCopy and QueryMove each have dedicated request and response types. A field added to
        /// one does not appear in the other.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryCopyResponse QueryCopy(QueryCopyRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryCopyResponse QueryCopyJSON(QueryCopyRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryMoveResponse QueryMove(QueryMoveRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryMoveResponse QueryMoveJSON(QueryMoveRequest request);

        /// <summary>
        /// TypeGetInfo is distinct from TypesGetDefinition further down; each pair has its own
        /// types. Neither replies with the other's response.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        TypeGetInfoResponse TypeGetInfo(TypeGetInfoRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        TypeGetInfoResponse TypeGetInfoJSON(TypeGetInfoRequest request);

        /// <summary>
        /// The user access pairs here and the role pairs below each use their own request and
        /// response types. None of them shares types with AuthenticateUser.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        UserFeatureAccessGetResponse UserFeatureAccessGet(UserFeatureAccessGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        UserFeatureAccessGetResponse UserFeatureAccessGetJSON(UserFeatureAccessGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        UserObjectGetResponse UserObjectGet(UserObjectGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        UserObjectGetResponse UserObjectGetJSON(UserObjectGetRequest request);        

        /// <summary>
        /// System and database scopes have parallel but separate operations for reading, getting,
        /// updating and creating roles. Each scope has its own request and response types, so
        /// changing one scope's shape leaves the other untouched.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SystemFARolesGetResponse SystemFARolesGet(SystemFARolesGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SystemFARolesGetResponse SystemFARolesGetJSON(SystemFARolesGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DatabaseFARolesGetResponse DatabaseFARolesGet(DatabaseFARolesGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DatabaseFARolesGetResponse DatabaseFARolesGetJSON(DatabaseFARolesGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SystemRoleGetResponse SystemRoleGet(SystemRoleGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SystemRoleGetResponse SystemRoleGetJSON(SystemRoleGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DatabaseRoleGetResponse DatabaseRoleGet(DatabaseRoleGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DatabaseRoleGetResponse DatabaseRoleGetJSON(DatabaseRoleGetRequest request);

        /// <summary>
        /// Update and create are split per scope. A database-level role goes through the
        /// DatabaseRole pairs and a system-level role through the SystemRole pairs, because the
        /// request types differ.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DatabaseRoleUpdateResponse DatabaseRoleUpdate(DatabaseRoleUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DatabaseRoleUpdateResponse DatabaseRoleUpdateJSON(DatabaseRoleUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DatabaseRoleCreateResponse DatabaseRoleCreate(DatabaseRoleCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DatabaseRoleCreateResponse DatabaseRoleCreateJSON(DatabaseRoleCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SystemRoleUpdateResponse SystemRoleUpdate(SystemRoleUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SystemRoleUpdateResponse SystemRoleUpdateJSON(SystemRoleUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SystemRoleCreateResponse SystemRoleCreate(SystemRoleCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SystemRoleCreateResponse SystemRoleCreateJSON(SystemRoleCreateRequest request);

        /// <summary>
        /// RoleDelete is the only role deletion pair, and it serves both scopes through one
        /// FARoleDeleteRequest type. Its method name, and therefore its path, omits the FA part
        /// that the type names carry.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FARoleDeleteResponse RoleDelete(FARoleDeleteRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FARoleDeleteResponse RoleDeleteJSON(FARoleDeleteRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SecurityPoliciesGetResponse SecurityPoliciesGet(SecurityPoliciesGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SecurityPoliciesGetResponse SecurityPoliciesGetJSON(SecurityPoliciesGetRequest request);

        /// <summary>
        /// SimpleQuerySave has its own types, separate from QueryCreate and QueryUpdate. A client
        /// saving a simple query uses this path, not those.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SimpleQuerySaveResponse SimpleQuerySave(SimpleQuerySaveRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SimpleQuerySaveResponse SimpleQuerySaveJSON(SimpleQuerySaveRequest request);

        /// <summary>
        /// ImportRequest is also the parameter of the one-way ImportOneWay pair further down. This
        /// pair returns ImportResponse so the caller learns the result, while the one-way pair
        /// returns nothing and the caller receives only an acknowledgement.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ImportResponse Import(ImportRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ImportResponse ImportJSON(ImportRequest request);

        /// <summary>
        /// Like every operation here, the whole request object travels in one message body. A body
        /// larger than the binding's maximum received message size is rejected before the
        /// implementation runs; for the web HTTP binding that limit is 65,536 bytes unless
        /// configured otherwise.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        UploadResponse Upload(UploadRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        UploadResponse UploadJSON(UploadRequest request);

        /// <summary>
        /// ImportDataAndDocsRequest is shared with the one-way ImportDataAndDocsOneWay pair. A
        /// change to this request type alters the body of four endpoints.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ImportDataAndDocsResponse ImportDataAndDocs(ImportDataAndDocsRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ImportDataAndDocsResponse ImportDataAndDocsJSON(ImportDataAndDocsRequest request);

        /// <summary>
        /// FolderGet returns one FolderGetResponse, while FolderGetList near the top returns
        /// FolderGetListRespond. The two folder reads have no types in common.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FolderGetResponse FolderGet(FolderGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FolderGetResponse FolderGetJSON(FolderGetRequest request);

        /// <summary>
        /// The annotations get and update pairs use distinct request types, and AnnotationsInfoGet
        /// further down has its own as well. These three annotation pairs share no types.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        AnnotationsGetResponse AnnotationsGet(AnnotationsGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        AnnotationsGetResponse AnnotationsGetJSON(AnnotationsGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        AnnotationsUpdateResponse AnnotationsUpdate(AnnotationsUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        AnnotationsUpdateResponse AnnotationsUpdateJSON(AnnotationsUpdateRequest request);

        /// <summary>
        /// RotateDocumentPage is a two-way call, so the caller waits for
        /// RotateDocumentPageResponse. The page operations further down follow the same pattern.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        RotateDocumentPageResponse RotateDocumentPage(RotateDocumentPageRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        RotateDocumentPageResponse RotateDocumentPageJSON(RotateDocumentPageRequest request);

        /// <summary>
        /// TestDocumentExists answers with its own response type rather than a plain boolean.
        /// Because the body style is bare, the reply is that object's serialized members with no
        /// wrapper.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        TestDocumentExistsResponse TestDocumentExists(TestDocumentExistsRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        TestDocumentExistsResponse TestDocumentExistsJSON(TestDocumentExistsRequest request);

        /// <summary>
        /// DocumentGetProperties replies with its own type, separate from DocumentGetResponse. A
        /// client wanting only properties can call this path without receiving the full DocumentGet
        /// reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetPropertiesRespond DocumentGetProperties(DocumentGetPropertiesRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetPropertiesRespond DocumentGetPropertiesJSON(DocumentGetPropertiesRequest request);

        /// <summary>
        /// QueryGet and FederatedQueryGet are parallel pairs with separate types. A federated query
        /// definition is read through its own path and reply shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryGetResponse QueryGet(QueryGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryGetResponse QueryGetJSON(QueryGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FederatedQueryGetResponse FederatedQueryGet(FederatedQueryGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FederatedQueryGetResponse FederatedQueryGetJSON(FederatedQueryGetRequest request);

        /// <summary>
        /// PickListValidateData has its own request and response types, separate from the pick list
        /// read pairs. Any validation result reaches the caller only inside this pair's response
        /// object.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        PickListValidateDataRespond PickListValidateData(PickListValidateDataRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        PickListValidateDataRespond PickListValidateDataJSON(PickListValidateDataRequest request);

        /// <summary>
        /// Create, update and delete for folders are three separate pairs with their own types. The
        /// contract does not order these calls or tie them to each other.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FolderCreateResponse FolderCreate(FolderCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FolderCreateResponse FolderCreateJSON(FolderCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FolderUpdateResponse FolderUpdate(FolderUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FolderUpdateResponse FolderUpdateJSON(FolderUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FolderDeleteResponse FolderDelete(FolderDeleteRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FolderDeleteResponse FolderDeleteJSON(FolderDeleteRequest request);

        /// <summary>
        /// IsOneWay requires a void return and no out or ref parameters; otherwise WCF rejects the
        /// contract when it builds the description. The caller receives only an acknowledgement
        /// with no body once the message is accepted. It cannot see when the work finishes or
        /// whether the implementation threw.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        void FolderFTReindex(FolderFTReindexRequest request);

        /// <summary>
        /// With no reply body produced, the XML and JSON members of this one-way pair differ only
        /// in their path.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        void FolderFTReindexJSON(FolderFTReindexRequest request);

        /// <summary>
        /// FolderPurge is two-way, unlike the FolderFTReindex pair just above. The caller waits for
        /// FolderPurgeResponse and sees a failed reply if the implementation throws.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FolderPurgeResponse FolderPurge(FolderPurgeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FolderPurgeResponse FolderPurgeJSON(FolderPurgeRequest request);

        /// <summary>
        /// OutputDocumentRequest and OutputDocumentResponse are also the types of the PrintDocument
        /// pair. A client can post the same body to either path, and a change to either type alters
        /// four endpoints.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        OutputDocumentResponse OutputDocument(OutputDocumentRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        OutputDocumentResponse OutputDocumentJSON(OutputDocumentRequest request);

        /// <summary>
        /// PrintDocument reuses the OutputDocument pair's types. The operation performed is chosen
        /// by the path alone, not by anything in the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        OutputDocumentResponse PrintDocument(OutputDocumentRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        OutputDocumentResponse PrintDocumentJSON(OutputDocumentRequest request);

        /// <summary>
        /// EmailDocument and RedactDocument each have dedicated request and response types. Neither
        /// shares a type with the output pairs above.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        EmailDocumentResponse EmailDocument(EmailDocumentRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        EmailDocumentResponse EmailDocumentJSON(EmailDocumentRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        RedactDocumentResponse RedactDocument(RedactDocumentRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        RedactDocumentResponse RedactDocumentJSON(RedactDocumentRequest request);

        /// <summary>
        /// DocumentGet and DocumentGetEx take different request types but return the same
        /// DocumentGetResponse. The reply shape is shared across four endpoints.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetResponse DocumentGet(DocumentGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetResponse DocumentGetJSON(DocumentGetRequest request);

        /// <summary>
        /// This pair reuses DocumentGetResponse, so any new member added there appears in both this
        /// reply and DocumentGet's.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetResponse DocumentGetEx(DocumentGetExRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetResponse DocumentGetExJSON(DocumentGetExRequest request);

        /// <summary>
        /// DocumentUpdate, DocumentUpdateAll and DocumentPropertiesUpdate take three distinct
        /// request types. A client must pick the path whose request type matches the body it sends.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentUpdateResponse DocumentUpdate(DocumentUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentUpdateResponse DocumentUpdateJSON(DocumentUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentUpdateAllResponse DocumentUpdateAll(DocumentUpdateAllRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentUpdateAllResponse DocumentUpdateAllJSON(DocumentUpdateAllRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentPropertiesUpdateResponse DocumentPropertiesUpdate(DocumentPropertiesUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentPropertiesUpdateResponse DocumentPropertiesUpdateJSON(DocumentPropertiesUpdateRequest request);

        /// <summary>
        /// The three type definition pairs here use separate types. The ByDB and Picklist variants
        /// do not reuse TypesGetDefinitionResponse.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        TypesGetDefinitionResponse TypesGetDefinition(TypesGetDefinitionRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        TypesGetDefinitionResponse TypesGetDefinitionJSON(TypesGetDefinitionRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        TypesGetDefinitionByDBResponse TypesGetDefinitionByDB(TypesGetDefinitionByDBRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        TypesGetDefinitionByDBResponse TypesGetDefinitionByDBJSON(TypesGetDefinitionByDBRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        TypesPicklistGetDefinitionResponse TypesPicklistGetDefinition(TypesPicklistGetDefinitionRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        TypesPicklistGetDefinitionResponse TypesPicklistGetDefinitionJSON(TypesPicklistGetDefinitionRequest request);

        /// <summary>
        /// DatabaseGetList, this pair and DatabasesTypesGetList all accept DatabaseGetListRequest
        /// and return DatabaseGetListRespond. The path alone decides which operation runs, so the
        /// same body can be posted to any of the three. A change to either type alters all six
        /// endpoints.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DatabaseGetListRespond DatabaseFolderTreeGetList(DatabaseGetListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DatabaseGetListRespond DatabaseFolderTreeGetListJSON(DatabaseGetListRequest request);

        /// <summary>
        /// This pair is the third to use the DatabaseGetList request and response types, so its
        /// reply has the same shape as the two pairs above.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DatabaseGetListRespond DatabasesTypesGetList(DatabaseGetListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DatabaseGetListRespond DatabasesTypesGetListJSON(DatabaseGetListRequest request);

        /// <summary>
        /// The folder-or-inbox and the other-folder type-list pairs have separate request and
        /// response types. Neither replies with DatabaseGetListRespond.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetFolderOrInboxTypesListRespond DocumentGetFolderOrInboxTypesList(DocumentGetFolderOrInboxTypesListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetFolderOrInboxTypesListRespond DocumentGetFolderOrInboxTypesListJSON(DocumentGetFolderOrInboxTypesListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetSharePointFolderTypesListRespond DocumentGetSharePointFolderTypesList(DocumentGetSharePointFolderTypesListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetSharePointFolderTypesListRespond DocumentGetSharePointFolderTypesListJSON(DocumentGetSharePointFolderTypesListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SharePointTypesListGetRespond SharePointTypesListGet(SharePointTypesListGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SharePointTypesListGetRespond SharePointTypesListGetJSON(SharePointTypesListGetRequest request);

        /// <summary>
        /// The two mapping pairs, one per direction, use separate request and response types. The
        /// contract does not guarantee that one reply is the inverse of the other.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SharePointToFortisBlueMappingGetResponse SharePointToFortisBlueMappingGet(SharePointToFortisBlueMappingGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SharePointToFortisBlueMappingGetResponse SharePointToFortisBlueMappingGetJSON(SharePointToFortisBlueMappingGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FortisBlueToSharePointMappingGetResponse FortisBlueToSharePointMappingGet(FortisBlueToSharePointMappingGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FortisBlueToSharePointMappingGetResponse FortisBlueToSharePointMappingGetJSON(FortisBlueToSharePointMappingGetRequest request);

        /// <summary>
        /// The two list-by-type pairs mirror the type-list pairs above but with their own types. A
        /// list-by-type request is not interchangeable with a type-list request.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetSharePointFolderListByTypeRespond DocumentGetSharePointFolderListByType(DocumentGetSharePointFolderListByTypeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetSharePointFolderListByTypeRespond DocumentGetSharePointFolderListByTypeJSON(DocumentGetSharePointFolderListByTypeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetFolderOrInboxListByTypeRespond DocumentGetFolderOrInboxListByType(DocumentGetFolderOrInboxListByTypeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetFolderOrInboxListByTypeRespond DocumentGetFolderOrInboxListByTypeJSON(DocumentGetFolderOrInboxListByTypeRequest request);

        /// <summary>
        /// QueryGetTypesList has its own types. QueryGetTypesAndPrompts further down returns types
        /// and prompts together through a separate pair.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryGetTypesListRespond QueryGetTypesList(QueryGetTypesListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryGetTypesListRespond QueryGetTypesListJSON(QueryGetTypesListRequest request);        

        /// <summary>
        /// QueryRunByTypeRequest and QueryRunByTypeResponse are also used by QueryRunAdHocByType.
        /// The two pairs accept the same body, and the path decides which one handles it.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryRunByTypeResponse QueryRunByType(QueryRunByTypeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryRunByTypeResponse QueryRunByTypeJSON(QueryRunByTypeRequest request);

        /// <summary>
        /// The federated run pair is likewise shared with FederatedQueryRunAdHocByType.
        /// FederatedQueryRunByTypeRequest and FederatedQueryRunByTypeResponse each serve four
        /// endpoints.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FederatedQueryRunByTypeResponse FederatedQueryRunByType(FederatedQueryRunByTypeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FederatedQueryRunByTypeResponse FederatedQueryRunByTypeJSON(FederatedQueryRunByTypeRequest request);

        /// <summary>
        /// FederatedQueryCreate and FederatedQueryUpdate have types separate from QueryCreate and
        /// QueryUpdate. Federated definitions are written only through these two pairs.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FederatedQueryCreateResponse FederatedQueryCreate(FederatedQueryCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FederatedQueryCreateResponse FederatedQueryCreateJSON(FederatedQueryCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FederatedQueryUpdateResponse FederatedQueryUpdate(FederatedQueryUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FederatedQueryUpdateResponse FederatedQueryUpdateJSON(FederatedQueryUpdateRequest request);

        /// <summary>
        /// This pair reuses the QueryRunByType types. A client can switch between the two paths
        /// without changing the request or the way it reads the response.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryRunByTypeResponse QueryRunAdHocByType(QueryRunByTypeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryRunByTypeResponse QueryRunAdHocByTypeJSON(QueryRunByTypeRequest request);

        /// <summary>
        /// This pair reuses the FederatedQueryRunByType types in the same way. The ad hoc and saved
        /// variants are separated only by path.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByType(FederatedQueryRunByTypeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByTypeJSON(FederatedQueryRunByTypeRequest request);

        /// <summary>
        /// This is a one-way pair like FolderFTReindex: a void return and no reply body. The caller
        /// gets no confirmation that the work finished.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        void QueryFTReindex(QueryFTReindexRequest request);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        void QueryFTReindexJSON(QueryFTReindexRequest request);

        /// <summary>
        /// SimpleQueryRunByType has its own types, separate from both QueryRunByType and
        /// SimpleQueryRun.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SimpleQueryRunByTypeResponse SimpleQueryRunByType(SimpleQueryRunByTypeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SimpleQueryRunByTypeResponse SimpleQueryRunByTypeJSON(SimpleQueryRunByTypeRequest request);

        /// <summary>
        /// PickListGetListWithData and PickListItemGetList near the top use different types. Their
        /// replies are parsed differently.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        PickListGetListWithDataRespond PickListGetListWithData(PickListGetListWithDataRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        PickListGetListWithDataRespond PickListGetListWithDataJSON(PickListGetListWithDataRequest request);

        /// <summary>
        /// The path is InboxGetList while the types are named InboxesGetListRequest and
        /// InboxesGetListResponse. The path follows the method name.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        InboxesGetListResponse InboxGetList(InboxesGetListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        InboxesGetListResponse InboxGetListJSON(InboxesGetListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryGetTypesAndPromptsResponse QueryGetTypesAndPrompts(QueryGetTypesAndPromptsRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryGetTypesAndPromptsResponse QueryGetTypesAndPromptsJSON(QueryGetTypesAndPromptsRequest request);

        /// <summary>
        /// Document delete, document purge and database document purge are three separate pairs
        /// with their own types. The contract sets no order among them.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentDeleteResponse DocumentDelete(DocumentDeleteRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentDeleteResponse DocumentDeleteJSON(DocumentDeleteRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentPurgeResponse DocumentPurge(DocumentPurgeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentPurgeResponse DocumentPurgeJSON(DocumentPurgeRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DatabasePurgeDocumentsResponse DatabasePurgeDocuments(DatabasePurgeDocumentsRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DatabasePurgeDocumentsResponse DatabasePurgeDocumentsJSON(DatabasePurgeDocumentsRequest request);

        /// <summary>
        /// DocumentFullTextIndex is two-way, unlike the one-way reindex pairs. The caller waits for
        /// DocumentFullTextIndexResponse and sees any failure.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentFullTextIndexResponse DocumentFullTextIndex(DocumentFullTextIndexRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentFullTextIndexResponse DocumentFullTextIndexJSON(DocumentFullTextIndexRequest request);

        /// <summary>
        /// Zone OCR and full-page OCR take different request types. The two cannot be called with
        /// the same body.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentOCRZoneResponse DocumentOCRZone(DocumentOCRZoneRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentOCRZoneResponse DocumentOCRZoneJSON(DocumentOCRZoneRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentFullPageOCRResponse DocumentFullPageOCR(DocumentFullPageOCRRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentFullPageOCRResponse DocumentFullPageOCRJSON(DocumentFullPageOCRRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentDuplicateResponse DocumentDuplicate(DocumentDuplicateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentDuplicateResponse DocumentDuplicateJSON(DocumentDuplicateRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentBurstResponse DocumentBurst(DocumentBurstRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentBurstResponse DocumentBurstJSON(DocumentBurstRequest request);

        /// <summary>
        /// ImportOneWay takes the same ImportRequest as Import but is one-way. The caller gets an
        /// acknowledgement without ImportResponse and cannot learn from this call whether the
        /// import succeeded.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        void ImportOneWay(ImportRequest request);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        void ImportOneWayJSON(ImportRequest request);

        /// <summary>
        /// This pair is the one-way counterpart of ImportDataAndDocs with the same request type.
        /// Results and exceptions from the implementation do not reach the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        void ImportDataAndDocsOneWay(ImportDataAndDocsRequest request);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        void ImportDataAndDocsOneWayJSON(ImportDataAndDocsRequest request);

        /// <summary>
        /// The copy and move operations for documents and folders each have their own request and
        /// response types. No pair here reuses another's.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentCopyResponse DocumentCopy(DocumentCopyRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentCopyResponse DocumentCopyJSON(DocumentCopyRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FolderCopyResponse FolderCopy(FolderCopyRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FolderCopyResponse FolderCopyJSON(FolderCopyRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FolderMoveResponse FolderMove(FolderMoveRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FolderMoveResponse FolderMoveJSON(FolderMoveRequest request);        

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentMoveResponse DocumentMove(DocumentMoveRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentMoveResponse DocumentMoveJSON(DocumentMoveRequest request);

        /// <summary>
        /// The capture template operations form separate create, update, delete, list, get-by-type,
        /// get and run pairs, each with its own types. No call order between them is enforced by
        /// the contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        CaptureTemplateCreateResponse CaptureTemplateCreate(CaptureTemplateCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        CaptureTemplateCreateResponse CaptureTemplateCreateJSON(CaptureTemplateCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        CaptureTemplateUpdateResponse CaptureTemplateUpdate(CaptureTemplateUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        CaptureTemplateUpdateResponse CaptureTemplateUpdateJSON(CaptureTemplateUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        CaptureTemplateDeleteResponse CaptureTemplateDelete(CaptureTemplateDeleteRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        CaptureTemplateDeleteResponse CaptureTemplateDeleteJSON(CaptureTemplateDeleteRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        CaptureTemplateGetListResponse CaptureTemplateGetList(CaptureTemplateGetListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        CaptureTemplateGetListResponse CaptureTemplateGetListJSON(CaptureTemplateGetListRequest request);

        /// <summary>
        /// CaptureTemplateGetByType and CaptureTemplateGet return different response types. A
        /// client must parse each according to the path it called.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        CaptureTemplateGetByTypeResponse CaptureTemplateGetByType(CaptureTemplateGetByTypeRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        CaptureTemplateGetByTypeResponse CaptureTemplateGetByTypeJSON(CaptureTemplateGetByTypeRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        CaptureTemplateGetResponse CaptureTemplateGet(CaptureTemplateGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        CaptureTemplateGetResponse CaptureTemplateGetJSON(CaptureTemplateGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        CaptureTemplateRunResponse CaptureTemplateRun(CaptureTemplateRunRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        CaptureTemplateRunResponse CaptureTemplateRunJSON(CaptureTemplateRunRequest request);

        /// <summary>
        /// DocumentChangeType has its own types. It shares nothing with the type definition pairs
        /// above.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentChangeTypeResponse DocumentChangeType(DocumentChangeTypeRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentChangeTypeResponse DocumentChangeTypeJSON(DocumentChangeTypeRequest request);
        
        /// <summary>
        /// Insert, replace and replace-by-ID page operations each use a separate request type. A
        /// body meant for one of these paths cannot be posted to another.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentInsertPageResponse DocumentInsertPage(DocumentInsertPageRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentInsertPageResponse DocumentInsertPageJSON(DocumentInsertPageRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentReplacePageResponse DocumentReplacePage(DocumentReplacePageRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentReplacePageResponse DocumentReplacePageJSON(DocumentReplacePageRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentReplacePageByIDResponse DocumentReplacePageByID(DocumentReplacePageByIDRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentReplacePageByIDResponse DocumentReplacePageByIDJSON(DocumentReplacePageByIDRequest request);
        
        /// <summary>
        /// DocumentReplaceDocument has its own types, distinct from the page replacement pairs just
        /// above.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentReplaceDocumentResponse DocumentReplaceDocument(DocumentReplaceDocumentRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentReplaceDocumentResponse DocumentReplaceDocumentJSON(DocumentReplaceDocumentRequest request);        

        /// <summary>
        /// DocumentExtractAttachmentsRequest and DocumentExtractAttachmentsResponse are also used
        /// by DocumentExtractEmbeddedImages. The same body can go to either path, and a change to
        /// either type alters four endpoints.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentExtractAttachmentsResponse DocumentExtractAttachments(DocumentExtractAttachmentsRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentExtractAttachmentsResponse DocumentExtractAttachmentsJSON(DocumentExtractAttachmentsRequest request);

        /// <summary>
        /// This pair reuses the attachment extraction types, so its reply is read exactly like
        /// DocumentExtractAttachments' reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentExtractAttachmentsResponse DocumentExtractEmbeddedImages(DocumentExtractAttachmentsRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentExtractAttachmentsResponse DocumentExtractEmbeddedImagesJSON(DocumentExtractAttachmentsRequest request);

        /// <summary>
        /// The delete, enhance, reorder and merge page pairs below each have their own request and
        /// response types.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentDeletePageResponse DocumentDeletePage(DocumentDeletePageRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentDeletePageResponse DocumentDeletePageJSON(DocumentDeletePageRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ImageEnhanceDocumentPageResponse ImageEnhanceDocumentPages(ImageEnhanceDocumentPageRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ImageEnhanceDocumentPageResponse ImageEnhanceDocumentPagesJSON(ImageEnhanceDocumentPageRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentReorderPagesResponse DocumentReorderPages(DocumentReorderPagesRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentReorderPagesResponse DocumentReorderPagesJSON(DocumentReorderPagesRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentMergeResponse DocumentMerge(DocumentMergeRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentMergeResponse DocumentMergeJSON(DocumentMergeRequest request);

        /// <summary>
        /// The process operations form list, create, update, delete, get, get-queries, run,
        /// rule-run and run-all pairs, each with separate types. The contract does not require a
        /// process to be created before it is run; any such check belongs to the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ProcessGetListResponse ProcessGetList(ProcessGetListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ProcessGetListResponse ProcessGetListJSON(ProcessGetListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ProcessCreateResponse ProcessCreate(ProcessCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ProcessCreateResponse ProcessCreateJSON(ProcessCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ProcessUpdateResponse ProcessUpdate(ProcessUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ProcessUpdateResponse ProcessUpdateJSON(ProcessUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ProcessDeleteResponse ProcessDelete(ProcessDeleteRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ProcessDeleteResponse ProcessDeleteJSON(ProcessDeleteRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ProcessGetResponse ProcessGet(ProcessGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ProcessGetResponse ProcessGetJSON(ProcessGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ProcessGetQueriesResponse ProcessGetQueries(ProcessGetQueriesRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ProcessGetQueriesResponse ProcessGetQueriesJSON(ProcessGetQueriesRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ProcessRunResponse ProcessRun(ProcessRunRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ProcessRunResponse ProcessRunJSON(ProcessRunRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ProcessRuleRunResponse ProcessRuleRun(ProcessRuleRunRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ProcessRuleRunResponse ProcessRuleRunJSON(ProcessRuleRunRequest request);

        /// <summary>
        /// ProcessRunAll is two-way, so the caller waits for ProcessRunAllResponse rather than
        /// getting the bare acknowledgement of a one-way call.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ProcessRunAllResponse ProcessRunAll(ProcessRunAllRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ProcessRunAllResponse ProcessRunAllJSON(ProcessRunAllRequest request);

        /// <summary>
        /// ReIndexTables is one-way and takes AuthenticateUserRequest as its only parameter. A
        /// field added to that type also appears in this pair's body, and the caller receives no
        /// result or error.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        void ReIndexTables(AuthenticateUserRequest request);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        void ReIndexTablesJSON(AuthenticateUserRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        SharePointDocumentGetResponse SharePointDocumentGet(SharePointDocumentGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        SharePointDocumentGetResponse SharePointDocumentGetJSON(SharePointDocumentGetRequest request);

        /// <summary>
        /// FederatedSearch has its own types, separate from the federated query run pairs.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        FederatedSearchResponse FederatedSearch(FederatedSearchRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        FederatedSearchResponse FederatedSearchJSON(FederatedSearchRequest request);        
        
        /// <summary>
        /// The batch import task operations form create, delete, get, list, update and run pairs
        /// with their own types. BatchImportTaskRun is two-way, unlike ImportOneWay.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        BatchImportTaskCreateResponse BatchImportTaskCreate(BatchImportTaskCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        BatchImportTaskCreateResponse BatchImportTaskCreateJSON(BatchImportTaskCreateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        BatchImportTaskDeleteResponse BatchImportTaskDelete(BatchImportTaskDeleteRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        BatchImportTaskDeleteResponse BatchImportTaskDeleteJSON(BatchImportTaskDeleteRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        BatchImportTaskGetResponse BatchImportTaskGet(BatchImportTaskGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        BatchImportTaskGetResponse BatchImportTaskGetJSON(BatchImportTaskGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        BatchImportTaskGetListResponse BatchImportTaskGetList(BatchImportTaskGetListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        BatchImportTaskGetListResponse BatchImportTaskGetListJSON(BatchImportTaskGetListRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        BatchImportTaskUpdateResponse BatchImportTaskUpdate(BatchImportTaskUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        BatchImportTaskUpdateResponse BatchImportTaskUpdateJSON(BatchImportTaskUpdateRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        BatchImportTaskRunResponse BatchImportTaskRun(BatchImportTaskRunRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        BatchImportTaskRunResponse BatchImportTaskRunJSON(BatchImportTaskRunRequest request);

        /// <summary>
        /// AnnotationsInfoGet shares no types with AnnotationsGet. A client needs the separate path
        /// and reply type.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        AnnotationsInfoGetResponse AnnotationsInfoGet(AnnotationsInfoGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        AnnotationsInfoGetResponse AnnotationsInfoGetJSON(AnnotationsInfoGetRequest request);

        /// <summary>
        /// InboxFTReindex is the last of the one-way pairs: a void return, no reply body, and no
        /// visibility into completion or failure.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        void InboxFTReindex(InboxFTReindexRequest request);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        void InboxFTReindexJSON(InboxFTReindexRequest request);

        /// <summary>
        /// Like every operation here, this call is a POST with the request in the body. The
        /// contract itself places no ChangePasswordRequest values in the path or query string. Any
        /// transport protection comes from the endpoint binding, not from this contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ChangePasswordResponse ChangePassword(ChangePasswordRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ChangePasswordResponse ChangePasswordJSON(ChangePasswordRequest request);

        /// <summary>
        /// Check-out, undo check-out and check-in are separate pairs with separate types. The
        /// contract does not enforce that a document is checked out before it is checked in or
        /// before a check-out is undone.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentCheckOutResponse DocumentCheckOut(DocumentCheckOutRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentCheckOutResponse DocumentCheckOutJSON(DocumentCheckOutRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentUndoCheckOutResponse DocumentUndoCheckOut(DocumentUndoCheckOutRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentUndoCheckOutResponse DocumentUndoCheckOutJSON(DocumentUndoCheckOutRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentCheckInResponse DocumentCheckIn(DocumentCheckInRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentCheckInResponse DocumentCheckInJSON(DocumentCheckInRequest request);

        /// <summary>
        /// The version operations here each have their own types. Their results are returned in
        /// separate response objects rather than one combined reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetVersionHistoryResponse DocumentGetVersionHistory(DocumentGetVersionHistoryRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetVersionHistoryResponse DocumentGetVersionHistoryJSON(DocumentGetVersionHistoryRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetRelatedDocsResponse DocumentGetRelatedDocs(DocumentGetRelatedDocsRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetRelatedDocsResponse DocumentGetRelatedDocsJSON(DocumentGetRelatedDocsRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentSetMasterVersionResponse DocumentSetMasterVersion(DocumentSetMasterVersionRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentSetMasterVersionResponse DocumentSetMasterVersionJSON(DocumentSetMasterVersionRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetWorkingVersionIdResponse DocumentGetWorkingVersionId(DocumentGetWorkingVersionIdRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetWorkingVersionIdResponse DocumentGetWorkingVersionIdJSON(DocumentGetWorkingVersionIdRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetMasterVersionIdResponse DocumentGetMasterVersionId(DocumentGetMasterVersionIdRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetMasterVersionIdResponse DocumentGetMasterVersionIdJSON(DocumentGetMasterVersionIdRequest request);

        /// <summary>
        /// DocumentGetUsersCheckedOutDocuments has its own types. It does not reuse the check-out
        /// pairs' responses.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DocumentGetUsersCheckedOutDocumentsResponse DocumentGetUsersCheckedOutDocuments(DocumentGetUsersCheckedOutDocumentsRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DocumentGetUsersCheckedOutDocumentsResponse DocumentGetUsersCheckedOutDocumentsJSON(DocumentGetUsersCheckedOutDocumentsRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DatabaseLookupValuesGetResponse DatabaseLookupValuesGet(DatabaseLookupValuesGetRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DatabaseLookupValuesGetResponse DatabaseLookupValuesGetJSON(DatabaseLookupValuesGetRequest request);
        
        /// <summary>
        /// The two viewer integration pairs use separate types. The contract does not require
        /// ViewerIntegrationInit to be called before ViewerIntegrationGetDocumentLinks.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ViewerIntegrationGetDocumentLinksResponse ViewerIntegrationGetDocumentLinks(ViewerIntegrationGetDocumentLinksRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ViewerIntegrationGetDocumentLinksResponse ViewerIntegrationGetDocumentLinksJSON(ViewerIntegrationGetDocumentLinksRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        ViewerIntegrationInitResponse ViewerIntegrationInit(ViewerIntegrationInitRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        ViewerIntegrationInitResponse ViewerIntegrationInitJSON(ViewerIntegrationInitRequest request);

        /// <summary>
        /// The two friendly-name pairs have their own types and reuse none from DatabaseGetList or
        /// QueryGet.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        DatabaseIdFromFriendlyNameResponse DatabaseIdFromFriendlyName(DatabaseIdFromFriendlyNameRequest request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        DatabaseIdFromFriendlyNameResponse DatabaseIdFromFriendlyNameJSON(DatabaseIdFromFriendlyNameRequest request);
        
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml)]
        QueryIdFromFriendlyNameResponse QueryIdFromFriendlyName(QueryIdFromFriendlyNameRequest request);

        /// <summary>
        /// This is the last twin in the contract. Any new operation added below should follow the
        /// same pattern: an XML member and a JSON-suffixed twin with identical types, each
        /// implemented by the service class.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json)]
        QueryIdFromFriendlyNameResponse QueryIdFromFriendlyNameJSON(QueryIdFromFriendlyNameRequest request);
    }
}
