/*
 * Exposes each operation as a pair of public methods, a plain one and one with a JSON suffix. Both
 * forward the request to a new ServiceOperations instance and return its response unchanged.
 * Because each call creates its own ServiceOperations, nothing is shared between calls at this
 * level. When the forwarded call throws, the method clears the password on the request's UserInfo,
 * then gets a fault from FaultingProvider.ProvidePrivirexFault using a function name, the
 * exception and the request. It then returns a response of the operation's own type that holds
 * that UserInfo and fault, so callers learn of failures from the response rather than from an
 * exception.
 */
using System;
using System.ServiceModel;
using DORLERIA.FortisBlue.ServiceModel.Connector;
using DORLERIA.FortisBlue.ServiceModel.Description;
using DORLERIA.FortisBlue.DataContracts;
// The fault answers built below are the ResultInfo that FaultingProvider returns.
using FaultException = DORLERIA.FortisBlue.DataContracts.ResultInfo;

namespace DORLERIA.FortisBlue.ServiceModel
{
    public partial class DocumentService : IDocumentService
    {
        #region Definitions
        #endregion

        #region Initializations
        #endregion

        #region Service Methods

        /// <summary>
        /// Forwards a federated query update to ServiceOperations.FederatedQueryUpdate. The
        /// try/catch shape used here is repeated in every method of this class, so a change to how
        /// failures are reported has to be made in each method separately.
        /// </summary>
        public FederatedQueryUpdateResponse FederatedQueryUpdate(FederatedQueryUpdateRequest request)
        {
            // Only exceptions are handled here. A response that ServiceOperations returns normally
            // goes straight back to the caller, even if that response itself reports a problem.
            try
            {
                // A new ServiceOperations is built for this call and then discarded, so whatever
                // state it holds lasts only for this one request.
                return (new ServiceOperations()).FederatedQueryUpdate(request);
            }
            catch (Exception exception)
            {
                // The password is cleared before the fault is built, so FaultingProvider and the
                // returned response both see the request without it. This changes the caller's
                // request object itself, not a copy. The catch needs request and request.UserInfo
                // to be non-null. Otherwise this line throws inside the catch, and that new
                // exception leaves the method.
                request.UserInfo.Password = "";
                // The name recorded here differs from the one in FederatedQueryUpdateJSON, so a
                // fault shows which of the two entry points failed.
                string functionName = "FederatedQueryUpdate";
                // The catch takes every Exception type, so any failure inside the operation,
                // expected or not, ends up as this ResultInfo value.
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                // The response is built from the same UserInfo, now without its password, plus the
                // fault. The operation's normal result fields are not filled in on this path.
                return new FederatedQueryUpdateResponse(request.UserInfo, fault);
            }

        }

        /// <summary>
        /// JSON entry point for the federated query update. It calls the same ServiceOperations
        /// method as FederatedQueryUpdate, so the two methods differ only in the name recorded on
        /// failure.
        /// </summary>
        public FederatedQueryUpdateResponse FederatedQueryUpdateJSON(FederatedQueryUpdateRequest request)
        {
            try
            {
                return (new ServiceOperations()).FederatedQueryUpdate(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                // The JSON suffix in this name is what sets faults from this entry point apart
                // from those of the plain method.
                string functionName = "FederatedQueryUpdateJSON";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new FederatedQueryUpdateResponse(request.UserInfo, fault);
            }

        }

        /// <summary>
        /// Authenticates through ServiceOperations.AuthenticateUser. On failure the response still
        /// carries the caller's UserInfo, but with the password emptied, so a failed attempt does
        /// not send the submitted password back.
        /// </summary>
        public AuthenticateUserResponse AuthenticateUser(AuthenticateUserRequest request)
        {
            try
            {
                return (new ServiceOperations()).AuthenticateUser(request);
            }
            catch (Exception exception)
            {
                // Even a failed authentication gets a response here rather than an exception.
                // Clearing the password first means the fault is created from a request that no
                // longer holds it.
                request.UserInfo.Password = "";
                string functionName = "AuthenticateUser";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new AuthenticateUserResponse(request.UserInfo, fault);
            }

        }

        /// <summary>
        /// JSON entry point for authentication. It runs the same ServiceOperations.AuthenticateUser
        /// call and differs only in the name recorded on failure.
        /// </summary>
        public AuthenticateUserResponse AuthenticateUserJSON(AuthenticateUserRequest request)
        {
            try
            {
                return (new ServiceOperations()).AuthenticateUser(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                // The recorded name carries the JSON suffix, so authentication failures can be
                // traced to this entry point.
                string functionName = "AuthenticateUserJSON";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new AuthenticateUserResponse(request.UserInfo, fault);
            }

        }

        /// <summary>
        /// Logs a user out via ServiceOperations.LogoutUser. It reuses the authentication request
        /// and response types, so the function name is the only thing that tells a logout fault
        /// apart from an authentication fault.
        /// </summary>
        public AuthenticateUserResponse LogoutUser(AuthenticateUserRequest request)
        {
            try
            {
                return (new ServiceOperations()).LogoutUser(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                // LogoutUser is recorded rather than AuthenticateUser, even though the response
                // type is the same one the authentication methods return.
                string functionName = "LogoutUser";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new AuthenticateUserResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for logout. It behaves like LogoutUser apart from the recorded name.
        /// </summary>
        public AuthenticateUserResponse LogoutUserJSON(AuthenticateUserRequest request)
        {
            try
            {
                return (new ServiceOperations()).LogoutUser(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "LogoutUserJSON";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new AuthenticateUserResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// Deletes through ServiceOperations.QueryDelete. A failure yields a QueryDeleteResponse
        /// carrying the fault; the caller can't tell from the response which part of the delete, if
        /// any, was already carried out before the exception.
        /// </summary>
        public QueryDeleteResponse QueryDelete(QueryDeleteRequest request)
        {
            try
            {
                return (new ServiceOperations()).QueryDelete(request);
            }
            catch (Exception exception)
            {
                // The same password clearing happens here, because the fault is built from the
                // whole request object.
                request.UserInfo.Password = "";
                string functionName = "QueryDelete";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new QueryDeleteResponse(request.UserInfo, fault);
            }

        }

        /// <summary>
        /// JSON entry point for the delete. It calls the same operation and records QueryDeleteJSON
        /// if that operation throws.
        /// </summary>
        public QueryDeleteResponse QueryDeleteJSON(QueryDeleteRequest request)
        {
            try
            {
                return (new ServiceOperations()).QueryDelete(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "QueryDeleteJSON";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new QueryDeleteResponse(request.UserInfo, fault);
            }

        }

        /// <summary>
        /// Purges through ServiceOperations.QueryPurge, with the same exception-to-fault conversion
        /// as the delete methods above.
        /// </summary>
        public QueryPurgeResponse QueryPurge(QueryPurgeRequest request)
        {
            try
            {
                return (new ServiceOperations()).QueryPurge(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "QueryPurge";
                // Passing the request lets the fault provider draw on its contents; the password
                // has already been emptied by this point.
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new QueryPurgeResponse(request.UserInfo, fault);
            }

        }

        /// <summary>
        /// JSON entry point for the purge. It records QueryPurgeJSON as the function name on
        /// failure.
        /// </summary>
        public QueryPurgeResponse QueryPurgeJSON(QueryPurgeRequest request)
        {
            try
            {
                return (new ServiceOperations()).QueryPurge(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "QueryPurgeJSON";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new QueryPurgeResponse(request.UserInfo, fault);
            }

        }

        /// <summary>
        /// Fetches type information through ServiceOperations.TypeGetInfo. A failure gives a
        /// TypeGetInfoResponse holding the fault in place of the type data.
        /// </summary>
        public TypeGetInfoResponse TypeGetInfo(TypeGetInfoRequest request)
        {
            try
            {
                return (new ServiceOperations()).TypeGetInfo(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "TypeGetInfo";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new TypeGetInfoResponse(request.UserInfo, fault);
            }

        }

        /// <summary>
        /// JSON entry point for the type lookup. It is the last method in this class whose recorded
        /// name carries the JSON suffix.
        /// </summary>
        public TypeGetInfoResponse TypeGetInfoJSON(TypeGetInfoRequest request)
        {
            try
            {
                return (new ServiceOperations()).TypeGetInfo(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "TypeGetInfoJSON";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new TypeGetInfoResponse(request.UserInfo, fault);
            }

        }

        /// <summary>
        /// Reads feature access for a user via ServiceOperations.UserFeatureAccessGet. The response
        /// on failure echoes UserInfo without its password.
        /// </summary>
        public UserFeatureAccessGetResponse UserFeatureAccessGet(UserFeatureAccessGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).UserFeatureAccessGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "UserFeatureAccessGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new UserFeatureAccessGetResponse(request.UserInfo, fault);
            }


        }

        /// <summary>
        /// This JSON method records UserFeatureAccessGet, the same name as the plain method, so a
        /// fault from either entry point looks the same. Every JSON method from here to the end of
        /// the class records the plain operation name in the same way.
        /// </summary>
        public UserFeatureAccessGetResponse UserFeatureAccessGetJSON(UserFeatureAccessGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).UserFeatureAccessGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                // Because the name matches the plain method's, the fault alone does not show which
                // of the two entry points was called.
                string functionName = "UserFeatureAccessGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new UserFeatureAccessGetResponse(request.UserInfo, fault);
            }


        }

        /// <summary>
        /// Fetches a user object via ServiceOperations.UserObjectGet and wraps any exception as a
        /// fault in a UserObjectGetResponse.
        /// </summary>
        public UserObjectGetResponse UserObjectGet(UserObjectGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).UserObjectGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "UserObjectGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new UserObjectGetResponse(request.UserInfo, fault);
            }


        }

        /// <summary>
        /// JSON entry point for the user object fetch. It records UserObjectGet on failure, the
        /// same name as the plain method.
        /// </summary>
        public UserObjectGetResponse UserObjectGetJSON(UserObjectGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).UserObjectGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "UserObjectGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new UserObjectGetResponse(request.UserInfo, fault);
            }


        }

        /// <summary>
        /// Reads the system FA roles via ServiceOperations.SystemFARolesGet. Only the failure path
        /// differs from a plain pass-through.
        /// </summary>
        public SystemFARolesGetResponse SystemFARolesGet(SystemFARolesGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).SystemFARolesGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "SystemFARolesGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new SystemFARolesGetResponse(request.UserInfo, fault);
            }


        }

        /// <summary>
        /// JSON entry point for the system FA roles. On failure it records SystemFARolesGet,
        /// matching the plain method.
        /// </summary>
        public SystemFARolesGetResponse SystemFARolesGetJSON(SystemFARolesGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).SystemFARolesGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "SystemFARolesGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new SystemFARolesGetResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// Reads the database FA roles via ServiceOperations.DatabaseFARolesGet, following the same
        /// pattern as the system variant above.
        /// </summary>
        public DatabaseFARolesGetResponse DatabaseFARolesGet(DatabaseFARolesGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).DatabaseFARolesGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "DatabaseFARolesGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new DatabaseFARolesGetResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for the database FA roles. It records the same name as
        /// DatabaseFARolesGet when the call throws.
        /// </summary>
        public DatabaseFARolesGetResponse DatabaseFARolesGetJSON(DatabaseFARolesGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).DatabaseFARolesGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "DatabaseFARolesGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new DatabaseFARolesGetResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// Reads a system role via ServiceOperations.SystemRoleGet. A thrown exception becomes a
        /// SystemRoleGetResponse carrying the fault.
        /// </summary>
        public SystemRoleGetResponse SystemRoleGet(SystemRoleGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).SystemRoleGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "SystemRoleGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new SystemRoleGetResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for the system role read. It records SystemRoleGet, shared with the
        /// plain method.
        /// </summary>
        public SystemRoleGetResponse SystemRoleGetJSON(SystemRoleGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).SystemRoleGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "SystemRoleGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new SystemRoleGetResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// Reads a database role via ServiceOperations.DatabaseRoleGet, with the same fault
        /// conversion as the system role read.
        /// </summary>
        public DatabaseRoleGetResponse DatabaseRoleGet(DatabaseRoleGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).DatabaseRoleGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "DatabaseRoleGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new DatabaseRoleGetResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for the database role read. It records DatabaseRoleGet on failure.
        /// </summary>
        public DatabaseRoleGetResponse DatabaseRoleGetJSON(DatabaseRoleGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).DatabaseRoleGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "DatabaseRoleGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new DatabaseRoleGetResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// Updates a database role via ServiceOperations.DatabaseRoleUpdate. Any exception comes
        /// back as a fault in DatabaseRoleUpdateResponse rather than being thrown to the caller.
        /// </summary>
        public DatabaseRoleUpdateResponse DatabaseRoleUpdate(DatabaseRoleUpdateRequest request)
        {
            try
            {
                return (new ServiceOperations()).DatabaseRoleUpdate(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "DatabaseRoleUpdate";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new DatabaseRoleUpdateResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for the database role update. It records the same name as the plain
        /// method.
        /// </summary>
        public DatabaseRoleUpdateResponse DatabaseRoleUpdateJSON(DatabaseRoleUpdateRequest request)
        {
            try
            {
                return (new ServiceOperations()).DatabaseRoleUpdate(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "DatabaseRoleUpdate";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new DatabaseRoleUpdateResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// Creates a database role via ServiceOperations.DatabaseRoleCreate. As everywhere in this
        /// class, the request's password is emptied before the fault is built.
        /// </summary>
        public DatabaseRoleCreateResponse DatabaseRoleCreate(DatabaseRoleCreateRequest request)
        {
            try
            {
                return (new ServiceOperations()).DatabaseRoleCreate(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "DatabaseRoleCreate";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new DatabaseRoleCreateResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for database role creation. It records DatabaseRoleCreate on failure.
        /// </summary>
        public DatabaseRoleCreateResponse DatabaseRoleCreateJSON(DatabaseRoleCreateRequest request)
        {
            try
            {
                return (new ServiceOperations()).DatabaseRoleCreate(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "DatabaseRoleCreate";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new DatabaseRoleCreateResponse(request.UserInfo, fault);
            }
        }


        /// <summary>
        /// Updates a system role via ServiceOperations.SystemRoleUpdate, returning a
        /// SystemRoleUpdateResponse that holds the fault if the call throws.
        /// </summary>
        public SystemRoleUpdateResponse SystemRoleUpdate(SystemRoleUpdateRequest request)
        {
            try
            {
                return (new ServiceOperations()).SystemRoleUpdate(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "SystemRoleUpdate";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new SystemRoleUpdateResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for the system role update. It shares its recorded name with the plain
        /// method.
        /// </summary>
        public SystemRoleUpdateResponse SystemRoleUpdateJSON(SystemRoleUpdateRequest request)
        {
            try
            {
                return (new ServiceOperations()).SystemRoleUpdate(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "SystemRoleUpdate";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new SystemRoleUpdateResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// Creates a system role via ServiceOperations.SystemRoleCreate. A failure produces a
        /// SystemRoleCreateResponse with UserInfo and the fault.
        /// </summary>
        public SystemRoleCreateResponse SystemRoleCreate(SystemRoleCreateRequest request)
        {
            try
            {
                return (new ServiceOperations()).SystemRoleCreate(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "SystemRoleCreate";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new SystemRoleCreateResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for system role creation. It records SystemRoleCreate on failure.
        /// </summary>
        public SystemRoleCreateResponse SystemRoleCreateJSON(SystemRoleCreateRequest request)
        {
            try
            {
                return (new ServiceOperations()).SystemRoleCreate(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "SystemRoleCreate";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new SystemRoleCreateResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// Reads the security policies via ServiceOperations.SecurityPoliciesGet and converts any
        /// exception into a fault response.
        /// </summary>
        public SecurityPoliciesGetResponse SecurityPoliciesGet(SecurityPoliciesGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).SecurityPoliciesGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "SecurityPoliciesGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new SecurityPoliciesGetResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for the security policies read. It records the same name as the plain
        /// method.
        /// </summary>
        public SecurityPoliciesGetResponse SecurityPoliciesGetJSON(SecurityPoliciesGetRequest request)
        {
            try
            {
                return (new ServiceOperations()).SecurityPoliciesGet(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "SecurityPoliciesGet";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new SecurityPoliciesGetResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// The public method is named RoleDelete, but it forwards to ServiceOperations.FARoleDelete
        /// and uses the FARoleDelete request and response types.
        /// </summary>
        public FARoleDeleteResponse RoleDelete(FARoleDeleteRequest request)
        {
            try
            {
                return (new ServiceOperations()).FARoleDelete(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                // The recorded name is FARoleDelete, not the public method name RoleDelete, so
                // faults from this entry point appear under the operation's name.
                string functionName = "FARoleDelete";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new FARoleDeleteResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for role deletion. It also records FARoleDelete, so faults from both
        /// role-delete methods carry the same name.
        /// </summary>
        public FARoleDeleteResponse RoleDeleteJSON(FARoleDeleteRequest request)
        {
            try
            {
                return (new ServiceOperations()).FARoleDelete(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "FARoleDelete";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new FARoleDeleteResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// Imports via ServiceOperations.Import. A failure returns an ImportResponse with the fault
        /// and UserInfo and no import result.
        /// </summary>
        public ImportResponse Import(ImportRequest request)
        {
            try
            {
                return (new ServiceOperations()).Import(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "Import";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new ImportResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for the import. It records Import, the same name as the plain method.
        /// </summary>
        public ImportResponse ImportJSON(ImportRequest request)
        {
            try
            {
                return (new ServiceOperations()).Import(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "Import";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new ImportResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// Uploads via ServiceOperations.Upload. Any exception is turned into an UploadResponse
        /// carrying the fault.
        /// </summary>
        public UploadResponse Upload(UploadRequest request)
        {
            try
            {
                return (new ServiceOperations()).Upload(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "Upload";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new UploadResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for the upload. It records Upload on failure.
        /// </summary>
        public UploadResponse UploadJSON(UploadRequest request)
        {
            try
            {
                return (new ServiceOperations()).Upload(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "Upload";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new UploadResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// Imports data together with documents via ServiceOperations.ImportDataAndDocs, using the
        /// same exception-to-fault pattern as Import.
        /// </summary>
        public ImportDataAndDocsResponse ImportDataAndDocs(ImportDataAndDocsRequest request)
        {
            try
            {
                return (new ServiceOperations()).ImportDataAndDocs(request);
            }
            catch (Exception exception)
            {
                request.UserInfo.Password = "";
                string functionName = "ImportDataAndDocs";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new ImportDataAndDocsResponse(request.UserInfo, fault);
            }
        }

        /// <summary>
        /// JSON entry point for the combined data and document import. It records
        /// ImportDataAndDocs, matching the plain method.
        /// </summary>
        public ImportDataAndDocsResponse ImportDataAndDocsJSON(ImportDataAndDocsRequest request)
        {
            try
            {
                return (new ServiceOperations()).ImportDataAndDocs(request);
            }
            catch (Exception exception)
            {
                // The request's password is cleared here too before the fault is created and
                // UserInfo is echoed in the response.
                request.UserInfo.Password = "";
                string functionName = "ImportDataAndDocs";
                FaultException fault = FaultingProvider.ProvidePrivirexFault(functionName, exception, request);
                return new ImportDataAndDocsResponse(request.UserInfo, fault);
            }
        }

        #endregion
    }
}
