/*
 * Forwards web-flow requests to three backend WCF services (administration, document and
 * scheduler) and passes their responses back to the caller. Most administration and document
 * proxies first refresh the caller's activity through UpdateActiveUserTime with the request's
 * authentication token, then open a channel from a named endpoint configuration and return the
 * backend response as is. WebflowGetAllDocTypesJSON chains several of these proxies to build one
 * combined list of document types with their capture templates. The scheduler proxies catch every
 * exception, log it and return a ResultInfo with code "-5"; the other proxies let exceptions reach
 * their caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DORLERIA.FortisBlue.Util;
using WebflowServiceProxy.FBAdministrationService;
using WebflowServiceProxy.FBSchedulerService;
using DORLERIA.FortisBlue.SchedulerService;
using WebflowServiceProxy.FBDocumentService;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService
{
    /// <summary>
    /// Builds the combined type list in three stages: one call for the list of type summaries, one
    /// call for all capture templates, then one DocumentTypeGet call per type, pairing each full
    /// type with its templates. For example, with three types the backend sees five calls: one type
    /// list, one template list and three type fetches. Only a ResultCode of "0" counts as success.
    /// Any other code, or any exception, ends with Types left unset.
    /// </summary>
    public WebflowGetAllDocTypesJSONResponse WebflowGetAllDocTypesJSON(WebflowGetAllDocTypesJSONRequest request)
    {
        WebflowGetAllDocTypesJSONResponse response = new WebflowGetAllDocTypesJSONResponse();

        // Every failure inside this block, including a null UserInfo or a null list from a backend
        // response, ends in the catch below and becomes code "-5".
        try
        {
            // Each nested proxy below refreshes the same token again, so one call to this method
            // touches the user's active time several times.
            UpdateActiveUserTime(request.UserInfo.AuthenticationToken);

            // The type-list request reuses the caller's UserInfo object directly, while the
            // capture-template request below passes it through FBConvertUserInfo first.
            DORLERIA.FortisBlue.DataContracts.DocumentTypesGetListRequest documenttypesgetlistrequest = new DORLERIA.FortisBlue.DataContracts.DocumentTypesGetListRequest() { UserInfo = request.UserInfo };
            DORLERIA.FortisBlue.DataContracts.DocumentTypesGetListResponse documenttypesgetlistresponse = DocumentTypesGetListJSONProxy(documenttypesgetlistrequest);

            // A non-"0" code returns at once with the backend's own ResultInfo, so no template or
            // per-type calls are made and Types stays null.
            if (documenttypesgetlistresponse.ResultInfo.ResultCode != "0")
            {
                response.ResultInfo = documenttypesgetlistresponse.ResultInfo;
                return response;
            }

            // The templates are fetched once here, before the loop, so each type is matched
            // against this in-memory list rather than fetched with its own backend call.
            DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetListRequest capturetemplategetlistrequest = new DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetListRequest() { UserInfo = FBConvertUserInfo(request.UserInfo) };
            DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetListResponse capturetemplategetlistresponse = CaptureTemplateGetListJSONProxy(capturetemplategetlistrequest);

            // This failure is reported through FBConvertResultInfo, while the type-service
            // failures copy ResultInfo over unchanged.
            if (capturetemplategetlistresponse.ResultInfo.ResultCode != "0")
            {
                response.ResultInfo = FBConvertResultInfo(capturetemplategetlistresponse.ResultInfo);
                return response;
            }

            List<WebflowTypeDefinition> webflowtypedefinitions = new List<WebflowTypeDefinition>();

            // The order of the output follows the order of TypeList, since each type is appended
            // once as it is processed.
            foreach (DORLERIA.FortisBlue.DataContracts.TypeInfo typeinfo in documenttypesgetlistresponse.TypeList)
            {
                DORLERIA.FortisBlue.DataContracts.DocumentTypeGetRequest documenttypegetrequest = new DORLERIA.FortisBlue.DataContracts.DocumentTypeGetRequest() { UserInfo = request.UserInfo, TypeID = typeinfo.ID };
                DORLERIA.FortisBlue.DataContracts.DocumentTypeGetResponse documenttypegetresponse = DocumentTypeGetJSONProxy(documenttypegetrequest);

                // On the first failed type fetch its ResultInfo is kept and the loop stops. The
                // non-null ResultInfo then acts as the error flag checked after the loop, so
                // definitions built for earlier types are dropped and Types is never set.
                if (documenttypegetresponse.ResultInfo.ResultCode != "0")
                {
                    response.ResultInfo = documenttypegetresponse.ResultInfo;
                    break;
                }

                // A fresh list per type; a type with no matching templates still gets an empty
                // array, not null.
                List<DORLERIA.FortisBlue.DataContracts.CaptureTemplate> captureTemplateList = new List<DORLERIA.FortisBlue.DataContracts.CaptureTemplate>();
                // Scans the full template list once per type, so the work is types times
                // templates. Example: for type ID 7 and templates with TypeIDs 7, 3 and 7, two
                // templates are attached. A template whose TypeID matches no listed type appears
                // nowhere in the output.
                foreach (DORLERIA.FortisBlue.DataContracts.CaptureTemplate captureTemplate in capturetemplategetlistresponse.TemplateDefinitions)
                {
                    // Matching uses the ID of the fully fetched type rather than the summary's
                    // typeinfo.ID.
                    if (captureTemplate.TypeID == documenttypegetresponse.Type.ID)
                    {
                        captureTemplateList.Add(captureTemplate);
                    }
                }

                // The definition is built from the full type returned by DocumentTypeGet, not from
                // the summary in TypeList.
                WebflowTypeDefinition webflowTypeDefinition = new WebflowTypeDefinition(documenttypegetresponse.Type);
                webflowTypeDefinition.CaptureTemplateDefinitions = captureTemplateList.ToArray();
                webflowtypedefinitions.Add(webflowTypeDefinition);
            }

            // Still null only when no per-type call failed. In that case success is reported, and
            // the same localized "WebflowSvcSuccess" text is used for both detail and message.
            if (response.ResultInfo == null)
            {
                response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo
                {
                    ResultCode = "0",
                    ResultDetail = rsMgr.GetText("WebflowSvcSuccess"),
                    ResultMessage = rsMgr.GetText("WebflowSvcSuccess"),
                };
                // Types is set only inside this success branch, so every error path returns with
                // Types null.
                response.Types = webflowtypedefinitions.ToArray();
            }
        }
        catch (Exception ex)
        {
            // Writes four entries to the "Webflow" log category: the message, the source, the
            // stack trace and a separator line.
            DebugOut oDbgO = new DebugOut();
            oDbgO.LogError("WebflowGetAllDocTypesJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            oDbgO.LogError(" " + ex.Source, "Webflow");
            oDbgO.LogError(" " + ex.StackTrace, "Webflow");
            oDbgO.LogError("---------------------------------------------------------------------", "Webflow");

            // If a ResultInfo object already exists it is reused and its three fields are
            // overwritten, so the caller always sees "-5" after any exception.
            if (response.ResultInfo == null)
            {
                response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            }
            // "-5" marks an exception caught here rather than a code returned by a backend
            // service. The detail carries the stack trace and the message carries the exception
            // text.
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }        
    
    /// <summary>
    /// Forwards a request to the Administration Web Service, and returns the response
    /// </summary>
    /// <param name="request">The request message</param>
    /// <returns>The response message</returns>
    public AuthenticateAdminResponse AuthenticateAdminJSONProxy(DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest request)
    {
        // Does not refresh any active-user time. Endpoint settings come from the
        // "BasicHttpBinding_IAdministrationService" client configuration entry, and any
        // communication exception goes straight to the caller.
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().AuthenticateAdminJSON(request);
    }

    #region FBDocumentSvc Proxy functions

    /// <summary>
    /// Does not touch active-user tracking either; the document service's authentication response
    /// is returned unchanged.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse AuthenticateUserJSONProxy(DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest request)
    {
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().AuthenticateUserJSON(request);
    }

    /// <summary>
    /// The request and response types are the authentication contracts, and the backend operation
    /// invoked is LogoutUser rather than a JSON-named operation.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse LogoutUserJSONProxy(DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest request)
    {
        // The local active-user entry is removed before the backend call, so it is gone even if
        // the logout call then throws.
        RemoveActiveUser(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().LogoutUser(request);
    }

    /// <summary>
    /// License information comes from the administration service, unlike the neighbouring
    /// document-service calls.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.LicenseInfoGetResponse LicenceInfoGetJSONProxy(DORLERIA.FortisBlue.DataContracts.LicenseInfoGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().LicenseInfoGetJSON(request);
    }

    /// <summary>
    /// Takes the same request type as DatabaseGetListJSONProxy but calls the folder-tree operation,
    /// which returns folder structure in the same response type.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond DatabaseFolderTreeGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().DatabaseFolderTreeGetListJSON(request);
    }

    /// <summary>
    /// Also the first stage of WebflowGetAllDocTypesJSON, which relies on its ResultCode being "0"
    /// before it continues.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.DocumentTypesGetListResponse DocumentTypesGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.DocumentTypesGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().DocumentTypesGetListJSON(request);
    }

    /// <summary>
    /// Called once per listed type by WebflowGetAllDocTypesJSON; each call opens its own channel.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.DocumentTypeGetResponse DocumentTypeGetJSONProxy(DORLERIA.FortisBlue.DataContracts.DocumentTypeGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().DocumentTypeGetJSON(request);
    }    
      
    /// <summary>
    /// Returns groups and users from the administration service after refreshing the caller's
    /// activity.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetResponse GroupsAndUsersGetJSONProxy(DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().GroupsAndUsersGetJSON(request);        
    }

    public DORLERIA.FortisBlue.DataContracts.GroupNamesOfUserGetResponse GroupNamesOfUserGetJSONProxy(DORLERIA.FortisBlue.DataContracts.GroupNamesOfUserGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().GroupNamesOfUserGetJSON(request);
    }

    /// <summary>
    /// Unlike its neighbours, this proxy does not call UpdateActiveUserTime before forwarding.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.GroupGetResponse GroupGetJSONProxy(DORLERIA.FortisBlue.DataContracts.GroupGetRequest request)
    {
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().GroupGetJSON(request);
    }    

    /// <summary>
    /// Reads administration configuration for the caller after refreshing their active time.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.ConfigAdminGetResponse ConfigAdminGetJSONProxy(DORLERIA.FortisBlue.DataContracts.ConfigAdminGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().ConfigAdminGetJSON(request);
    }

    /// <summary>
    /// Creates a workflow run history entry. Together with the update, get and delete proxies
    /// below, it covers the full lifecycle of run history on the administration service.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreateJSONProxy(DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryCreateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().WorkflowRunHistoryEntryCreateJSON(request);
    }

    /// <summary>
    /// Updates an existing run history entry; the entry is identified by the request, and this
    /// proxy does not check it.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdateJSONProxy(DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryUpdateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().WorkflowRunHistoryEntryUpdateJSON(request);
    }

    /// <summary>
    /// Reads run history from the administration service with the caller's refreshed token.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryGetResponse WorkflowRunHistoryGetJSONProxy(DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().WorkflowRunHistoryGetJSON(request);
    }

    /// <summary>
    /// Deletes a run history entry after refreshing the caller's active time.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDeleteJSONProxy(DORLERIA.FortisBlue.DataContracts.WorkflowRunHistoryEntryDeleteRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().WorkflowRunHistoryEntryDeleteJSON(request); 
    }

    /// <summary>
    /// The query proxies from here on all use the document service endpoint
    /// "BasicHttpBinding_IDocumentService".
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.QueryGetResponse QueryGetJSONProxy(DORLERIA.FortisBlue.DataContracts.QueryGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().QueryGetJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRespond QueryPromptsGetJSONProxy(DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().QueryPromptsGetJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.QueryGetTypesAndPromptsResponse QueryGetTypesAndPromptsJSONProxy(DORLERIA.FortisBlue.DataContracts.QueryGetTypesAndPromptsRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().QueryGetTypesAndPromptsJSON(request);
    }

    /// <summary>
    /// Maps to the backend operation QueryRun, which has no JSON suffix, unlike QueryRunByTypeJSON
    /// below.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.QueryRunResponse QueryRunJSONProxy(DORLERIA.FortisBlue.DataContracts.QueryRunRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().QueryRun(request);
    }

    public DORLERIA.FortisBlue.DataContracts.QueryRunByTypeResponse QueryRunByTypeJSONProxy(DORLERIA.FortisBlue.DataContracts.QueryRunByTypeRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().QueryRunByTypeJSON(request);
    }

    /// <summary>
    /// Likewise maps to SimpleQueryRun without a JSON suffix, while the by-type variant uses
    /// SimpleQueryRunByTypeJSON.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.SimpleQueryRunResponse SimpleQueryRunJSONProxy(DORLERIA.FortisBlue.DataContracts.SimpleQueryRunRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().SimpleQueryRun(request);
    }

    public DORLERIA.FortisBlue.DataContracts.SimpleQueryRunByTypeResponse SimpleQueryRunByTypeJSONProxy(DORLERIA.FortisBlue.DataContracts.SimpleQueryRunByTypeRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().SimpleQueryRunByTypeJSON(request);
    }

    /// <summary>
    /// The proxy name says PickListGet, but it calls PickListGetListWithDataJSON, which returns the
    /// lists with their data.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.PickListGetListWithDataRespond PickListGetJSONProxy(DORLERIA.FortisBlue.DataContracts.PickListGetListWithDataRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().PickListGetListWithDataJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.DocumentGetResponse DocumentGetJSONProxy(DORLERIA.FortisBlue.DataContracts.DocumentGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().DocumentGetJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.DocumentUpdateResponse DocumentUpdateJSONProxy(DORLERIA.FortisBlue.DataContracts.DocumentUpdateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().DocumentUpdateJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.OutputDocumentResponse OutputDocumentJSONProxy(DORLERIA.FortisBlue.DataContracts.OutputDocumentRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().OutputDocumentJSON(request);
    }

    /// <summary>
    /// Forwards to RenderPagesAndDataGetJSON, which returns rendered pages together with document
    /// data in one response.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.RenderPagesAndDataGetRespond DocumentRenderAndGetJSONProxy(DORLERIA.FortisBlue.DataContracts.RenderPagesAndDataGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().RenderPagesAndDataGetJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.DocumentMoveResponse DocumentMoveJSONProxy(DORLERIA.FortisBlue.DataContracts.DocumentMoveRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().DocumentMoveJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.FolderGetResponse FolderGetJSONProxy(DORLERIA.FortisBlue.DataContracts.FolderGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().FolderGetJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.FolderGetListRespond FolderGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.FolderGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().FolderGetListJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.FolderCreateResponse FolderCreateJSONProxy(DORLERIA.FortisBlue.DataContracts.FolderCreateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().FolderCreateJSON(request);
    }

    /// <summary>
    /// Deletion is passed to the document service without any local check; the backend's ResultInfo
    /// reports the outcome.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.DocumentDeleteResponse DocumentDeleteJSONProxy(DORLERIA.FortisBlue.DataContracts.DocumentDeleteRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().DocumentDeleteJSON(request);
    }

    /// <summary>
    /// Lists databases using the same request and response types as the folder-tree proxy above.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond DatabaseGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().DatabaseGetListJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.InboxesGetListResponse InboxGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.InboxesGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().InboxGetListJSON(request);
    }

    /// <summary>
    /// Runs an ad hoc federated query by type through the document service.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByTypeJSONProxy(DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().FederatedQueryRunAdHocByTypeJSON(request);
    }

    /// <summary>
    /// Maps to the backend operation FederatedQueryGet, without a JSON suffix.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.FederatedQueryGetResponse FederatedQueryGetJSONProxy(DORLERIA.FortisBlue.DataContracts.FederatedQueryGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().FederatedQueryGet(request);
    }

    public DORLERIA.FortisBlue.DataContracts.TypeGetInfoResponse TypeGetInfoJSONProxy(DORLERIA.FortisBlue.DataContracts.TypeGetInfoRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().TypeGetInfoJSON(request);
    }

    /// <summary>
    /// Maps to TypesGetDefinitionByDB, without a JSON suffix, and returns the type definitions for
    /// a database.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.TypesGetDefinitionByDBResponse TypeGetDefinitionByDBJSONProxy(DORLERIA.FortisBlue.DataContracts.TypesGetDefinitionByDBRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().TypesGetDefinitionByDB(request);
    }

    public DORLERIA.FortisBlue.DataContracts.SecurityPoliciesGetResponse SecurityPoliciesGetJSONProxy(DORLERIA.FortisBlue.DataContracts.SecurityPoliciesGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().SecurityPoliciesGetJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.DocumentPropertiesUpdateResponse DocumentPropertiesUpdateJSONProxy(DORLERIA.FortisBlue.DataContracts.DocumentPropertiesUpdateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().DocumentPropertiesUpdateJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.DatabaseLookupValuesGetResponse DatabaseLookupValuesGetJSONProxy(DORLERIA.FortisBlue.DataContracts.DatabaseLookupValuesGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().DatabaseLookupValuesGetJSON(request);
    }

    /// <summary>
    /// Sits in the document-service region but uses the administration service client and endpoint.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.WorkflowAuditEventCreateResponse WorkflowAuditEventCreateJSONProxy(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEventCreateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel().WorkflowAuditEventCreateJSON(request);
    }

    /// <summary>
    /// Also the second stage of WebflowGetAllDocTypesJSON, which filters its TemplateDefinitions by
    /// type ID.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetListResponse CaptureTemplateGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().CaptureTemplateGetListJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetResponse CaptureTemplateGetJSONProxy(DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().CaptureTemplateGetJSON(request);
    }

    /// <summary>
    /// Runs a capture template on the document service after refreshing the caller's active time.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.CaptureTemplateRunResponse CaptureTemplateRunJSONProxy(DORLERIA.FortisBlue.DataContracts.CaptureTemplateRunRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CreateChannel().CaptureTemplateRunJSON(request);
    }    

    #endregion

    #region FBSchedulerSvc proxy methods

    /// <summary>
    /// The scheduler proxies use a NetTcp endpoint configuration and catch all exceptions, unlike
    /// the proxies above.
    /// </summary>
    public DORLERIA.FortisBlue.SchedulerService.GetAllSchedulesJSONResponse GetAllSchedulesJSONProxy(DORLERIA.FortisBlue.SchedulerService.GetAllSchedulesJSONRequest request)
    {
        // Created up front so the catch block has an object to attach the error ResultInfo to when
        // the call fails before any response arrives.
        GetAllSchedulesJSONResponse response = new GetAllSchedulesJSONResponse();
        
        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
            // On success the placeholder is replaced by the backend's response object.
            response = client.GetAllSchedulesJSON(request);
            // If Close throws after a successful call, the catch still runs and overwrites
            // ResultInfo on the response already received.
            client.Close();
        }
        catch (Exception ex)
        {
            DebugOut oDbgO = new DebugOut();
            oDbgO.LogError("GetAllSchedulesJSONProxy - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            oDbgO.LogError(" " + ex.Source, "Webflow");
            oDbgO.LogError(" " + ex.StackTrace, "Webflow");
            oDbgO.LogError("---------------------------------------------------------------------", "Webflow");

            // Any earlier ResultInfo is replaced with a new "-5" result that carries the stack
            // trace and the exception message.
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo()
            {
                ResultCode = "-5",
                ResultDetail = ex.StackTrace,
                ResultMessage = ex.Message
            };
        }
        
        return response;
                
    }

    /// <summary>
    /// Same pattern as GetAllSchedulesJSONProxy: placeholder response, call, Close, and a "-5"
    /// ResultInfo on any exception.
    /// </summary>
    public DORLERIA.FortisBlue.SchedulerService.SaveScheduleJSONResponse SaveScheduleJSONProxy(DORLERIA.FortisBlue.SchedulerService.SaveScheduleJSONRequest request)
    {
        SaveScheduleJSONResponse response = new SaveScheduleJSONResponse();

        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
            // The backend's response, including its own ResultInfo, is returned unchanged when no
            // exception occurs.
            response = client.SaveScheduleJSON(request);
            client.Close();
        }
        catch (Exception ex)
        {
            DebugOut oDbgO = new DebugOut();
            oDbgO.LogError("SaveScheduleJSONProxy - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            oDbgO.LogError(" " + ex.Source, "Webflow");
            oDbgO.LogError(" " + ex.StackTrace, "Webflow");
            oDbgO.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo()
            {
                ResultCode = "-5",
                ResultDetail = ex.StackTrace,
                ResultMessage = ex.Message
            };
        }

        return response;
    }

    /// <summary>
    /// Deletes a schedule through the scheduler service, following the same error pattern.
    /// </summary>
    public DORLERIA.FortisBlue.SchedulerService.DeleteScheduleJSONResponse DeleteScheduleJSONProxy(DORLERIA.FortisBlue.SchedulerService.DeleteScheduleJSONRequest request)
    {
        DeleteScheduleJSONResponse response = new DeleteScheduleJSONResponse();

        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
            // A failure here skips Close and goes straight to the logging and "-5" result below.
            response = client.DeleteScheduleJSON(request);
            client.Close();
        }
        catch (Exception ex)
        {
            DebugOut oDbgO = new DebugOut();
            oDbgO.LogError("DeleteScheduleJSONProxy - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            oDbgO.LogError(" " + ex.Source, "Webflow");
            oDbgO.LogError(" " + ex.StackTrace, "Webflow");
            oDbgO.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo()
            {
                ResultCode = "-5",
                ResultDetail = ex.StackTrace,
                ResultMessage = ex.Message
            };
        }

        return response;
    }

    /// <summary>
    /// Asks the scheduler for the next run times of several schedules in one call.
    /// </summary>
    public DORLERIA.FortisBlue.SchedulerService.GetMultipleNextRunTimesJSONResponse GetMultipleNextRunTimesJSONProxy(DORLERIA.FortisBlue.SchedulerService.GetMultipleNextRunTimesJSONRequest request)
    {
        GetMultipleNextRunTimesJSONResponse response = new GetMultipleNextRunTimesJSONResponse();

        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
            // The backend response replaces the placeholder whole, so its fields come only from
            // the scheduler.
            response = client.GetMultipleNextRunTimesJSON(request);
            client.Close();
        }
        catch (Exception ex)
        {
            DebugOut oDbgO = new DebugOut();
            oDbgO.LogError("GetMultipleNextRunTimesJSONProxy - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            oDbgO.LogError(" " + ex.Source, "Webflow");
            oDbgO.LogError(" " + ex.StackTrace, "Webflow");
            oDbgO.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo()
            {
                ResultCode = "-5",
                ResultDetail = ex.StackTrace,
                ResultMessage = ex.Message
            };
        }

        return response;
    }
    #endregion

    #region FBSchedulerMonitoringTasks proxy methods

    /// <summary>
    /// Lists monitoring tasks through the same scheduler client and endpoint as the schedule
    /// proxies.
    /// </summary>
    public DORLERIA.FortisBlue.SchedulerService.GetAllMonitoringTasksJSONResponse GetAllMonitoringTasksJSONProxy(DORLERIA.FortisBlue.SchedulerService.GetAllMonitoringTasksJSONRequest request)
    {
        GetAllMonitoringTasksJSONResponse response = new GetAllMonitoringTasksJSONResponse();

        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
            // Exceptions from this call or from Close both end in the catch below with code "-5".
            response = client.GetAllMonitoringTasksJSON(request);
            client.Close();
        }
        catch (Exception ex)
        {
            DebugOut oDbgO = new DebugOut();
            oDbgO.LogError("GetAllMonitoringTasksJSONProxy - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            oDbgO.LogError(" " + ex.Source, "Webflow");
            oDbgO.LogError(" " + ex.StackTrace, "Webflow");
            oDbgO.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo()
            {
                ResultCode = "-5",
                ResultDetail = ex.StackTrace,
                ResultMessage = ex.Message
            };
        }

        return response;
    }

    /// <summary>
    /// Removes all monitoring tasks in one scheduler call; this proxy does not filter them itself.
    /// </summary>
    public DORLERIA.FortisBlue.SchedulerService.RemoveAllMonitoringTasksJSONResponse RemoveAllMonitoringTasksJSONProxy(DORLERIA.FortisBlue.SchedulerService.RemoveAllMonitoringTasksJSONRequest request)
    {
        RemoveAllMonitoringTasksJSONResponse response = new RemoveAllMonitoringTasksJSONResponse();

        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
            // As in the other scheduler proxies, the backend's response is returned as is when the
            // call and Close both succeed.
            response = client.RemoveAllMonitoringTasksJSON(request);
            client.Close();
        }
        catch (Exception ex)
        {
            DebugOut oDbgO = new DebugOut();
            oDbgO.LogError("RemoveAllMonitoringTasksJSONProxy - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            oDbgO.LogError(" " + ex.Source, "Webflow");
            oDbgO.LogError(" " + ex.StackTrace, "Webflow");
            oDbgO.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo()
            {
                ResultCode = "-5",
                ResultDetail = ex.StackTrace,
                ResultMessage = ex.Message
            };
        }

        return response;
    }
    #endregion
}
}
