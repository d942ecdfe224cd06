using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DORLERIA.FortisBlue.Util;
using WebflowHelper;
using WebflowServiceProxy.FBAdministrationService;
using WebflowServiceProxy.FBSchedulerService;
using WebflowServiceProxy.FBDocumentService;
using WebflowServiceProxy.FBExportService;
using FortisBlueWebFlow;
using DORLERIA.Fortis.Server.ResourceMgr;

public partial class WebflowService : IWebflowService
{
    /// <summary>
    /// Builds the full list of document types, each with its own capture templates. It fetches the
    /// type list, then the capture templates in a single call, then each type's full definition in
    /// turn. On success Types holds one entry per listed type. On any failure Types is left unset,
    /// and ResultInfo carries the failing call's result or the "-5" exception result.
    /// </summary>
    public WebflowGetAllDocTypesJSONResponse WebflowGetAllDocTypesJSON(WebflowGetAllDocTypesJSONRequest request)
    {
        WebflowGetAllDocTypesJSONResponse response = new WebflowGetAllDocTypesJSONResponse();

        try
        {
            // The activity time is refreshed again inside each proxy call below, so one request
            // refreshes it several times.
            UpdateActiveUserTime(request.UserInfo.AuthenticationToken);

            WebflowServiceProxy.FBAdministrationService.DocumentTypesGetListRequest documenttypesgetlistrequest = new WebflowServiceProxy.FBAdministrationService.DocumentTypesGetListRequest() { UserInfo = request.UserInfo };
            WebflowServiceProxy.FBAdministrationService.DocumentTypesGetListResponse documenttypesgetlistresponse = DocumentTypesGetListJSONProxy(documenttypesgetlistrequest);

            // A ResultCode of "0" means success. Any other code is passed back to the caller
            // unchanged, and nothing more is fetched.
            if (documenttypesgetlistresponse.ResultInfo.ResultCode != "0")
            {
                response.ResultInfo = documenttypesgetlistresponse.ResultInfo;
                return response;
            }

            // Capture templates come from the document service, whose UserInfo type differs from
            // the administration one, so the caller's UserInfo is converted first. All templates
            // are fetched once here rather than once per type.
            WebflowServiceProxy.FBDocumentService.CaptureTemplateGetListRequest capturetemplategetlistrequest = new WebflowServiceProxy.FBDocumentService.CaptureTemplateGetListRequest() { UserInfo = FBConvertUserInfo(request.UserInfo) };
            WebflowServiceProxy.FBDocumentService.CaptureTemplateGetListResponse capturetemplategetlistresponse = CaptureTemplateGetListJSONProxy(capturetemplategetlistrequest);

            if (capturetemplategetlistresponse.ResultInfo.ResultCode != "0")
            {
                // The response uses the administration ResultInfo type, so the document service
                // result must be converted before it can be returned.
                response.ResultInfo = FBConvertResultInfo(capturetemplategetlistresponse.ResultInfo);
                return response;
            }

            List<WebflowTypeDefinition> webflowtypedefinitions = new List<WebflowTypeDefinition>();

            // Every listed type costs one more call to the administration service, so the number
            // of back-end calls grows with the number of types. An empty type list skips the loop
            // and produces a success with an empty Types array.
            foreach (WebflowServiceProxy.FBAdministrationService.TypeInfo typeinfo in documenttypesgetlistresponse.TypeList)
            {
                WebflowServiceProxy.FBAdministrationService.DocumentTypeGetRequest documenttypegetrequest = new WebflowServiceProxy.FBAdministrationService.DocumentTypeGetRequest() { UserInfo = request.UserInfo, TypeID = typeinfo.ID };
                WebflowServiceProxy.FBAdministrationService.DocumentTypeGetResponse documenttypegetresponse = DocumentTypeGetJSONProxy(documenttypegetrequest);

                // A failure on one type stops the whole loop. Types gathered so far are discarded,
                // because Types is only assigned when ResultInfo is still null after the loop.
                if (documenttypegetresponse.ResultInfo.ResultCode != "0")
                {
                    response.ResultInfo = documenttypegetresponse.ResultInfo;
                    break;
                }

                List<WebflowServiceProxy.FBDocumentService.CaptureTemplate> captureTemplateList = new List<WebflowServiceProxy.FBDocumentService.CaptureTemplate>();
                // Templates are matched to types by scanning the whole template list for every
                // type. For example, 3 types and 10 templates give 30 comparisons. A template
                // whose TypeID matches no listed type appears under no type, and a type with no
                // templates gets an empty array.
                foreach (WebflowServiceProxy.FBDocumentService.CaptureTemplate captureTemplate in capturetemplategetlistresponse.TemplateDefinitions)
                {
                    // The match uses the ID from the fetched definition, not the ID from the list
                    // entry.
                    if (captureTemplate.TypeID == documenttypegetresponse.Type.ID)
                    {
                        captureTemplateList.Add(captureTemplate);
                    }
                }

                WebflowTypeDefinition webflowTypeDefinition = new WebflowTypeDefinition(documenttypegetresponse.Type);
                webflowTypeDefinition.CaptureTemplateDefinitions = captureTemplateList.ToArray();
                webflowtypedefinitions.Add(webflowTypeDefinition);
            }

            // ResultInfo is still null here only if no per-type call failed, so null is the
            // success signal for the loop.
            if (response.ResultInfo == null)
            {
                response.ResultInfo = new WebflowServiceProxy.FBAdministrationService.ResultInfo
                {
                    ResultCode = "0",
                    ResultDetail = rsMgr.GetText("WebflowSvcSuccess"),
                    ResultMessage = rsMgr.GetText("WebflowSvcSuccess"),
                };
                response.Types = webflowtypedefinitions.ToArray();
            }
        }
        catch (Exception ex)
        {
            DebugOut oDbgO = new DebugOut();
            oDbgO.LogError("WebflowGetAllDocTypesJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            oDbgO.LogError(" " + ex.Source, "Webflow");
            oDbgO.LogError(" " + ex.StackTrace, "Webflow");
            oDbgO.LogError("---------------------------------------------------------------------", "Webflow");

            // ResultInfo may already hold a failure from an earlier call. It is reused, and its
            // fields are overwritten with the exception result.
            if (response.ResultInfo == null)
            {
                response.ResultInfo = new WebflowServiceProxy.FBAdministrationService.ResultInfo();
            }
            // "-5" is the result code these methods use for an exception caught in this service,
            // as opposed to an error code returned by a back-end service. ResultDetail carries the
            // stack trace and ResultMessage the exception message.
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
    public AuthenticateAdminResponse AuthenticateAdminJSONProxy(WebflowServiceProxy.FBAdministrationService.AuthenticateAdminRequest request)
    {
        // The string names the client endpoint entry in the service configuration. Renaming it
        // there breaks every call that uses it. This call does not refresh the active-user time,
        // since it comes before a session exists.
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").AuthenticateAdminJSON(request);
    }

    #region FBDocumentSvc Proxy functions

    /// <summary>
    /// This call does not refresh the active-user time, since it runs during authentication.
    /// </summary>
    public WebflowServiceProxy.FBDocumentService.AuthenticateUserResponse AuthenticateUserJSONProxy(WebflowServiceProxy.FBDocumentService.AuthenticateUserRequest request)
    {
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").AuthenticateUserJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.AuthenticateUserResponse LogoutUserJSONProxy(WebflowServiceProxy.FBDocumentService.AuthenticateUserRequest request)
    {
        // The user is removed from the active list before the remote logout. Removal therefore
        // happens even if the logout call throws.
        RemoveActiveUser(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").LogoutUser(request);
    }

    public WebflowServiceProxy.FBAdministrationService.LicenseInfoGetResponse LicenceInfoGetJSONProxy(WebflowServiceProxy.FBAdministrationService.LicenseInfoGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").LicenseInfoGetJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.DatabaseGetListRespond DatabaseFolderTreeGetListJSONProxy(WebflowServiceProxy.FBDocumentService.DatabaseGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").DatabaseFolderTreeGetListJSON(request);
    }

    /// <summary>
    /// The document and administration proxies let exceptions from the remote call reach their
    /// caller. WebflowGetAllDocTypesJSON relies on its own catch block for those calls.
    /// </summary>
    public WebflowServiceProxy.FBAdministrationService.DocumentTypesGetListResponse DocumentTypesGetListJSONProxy(WebflowServiceProxy.FBAdministrationService.DocumentTypesGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").DocumentTypesGetListJSON(request);
    }

    public WebflowServiceProxy.FBAdministrationService.DocumentTypeGetResponse DocumentTypeGetJSONProxy(WebflowServiceProxy.FBAdministrationService.DocumentTypeGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").DocumentTypeGetJSON(request);
    }    
      
    public WebflowServiceProxy.FBAdministrationService.GroupsAndUsersGetResponse GroupsAndUsersGetJSONProxy(WebflowServiceProxy.FBAdministrationService.GroupsAndUsersGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").GroupsAndUsersGetJSON(request);        
    }

    public WebflowServiceProxy.FBAdministrationService.GroupNamesOfUserGetResponse GroupNamesOfUserGetJSONProxy(WebflowServiceProxy.FBAdministrationService.GroupNamesOfUserGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").GroupNamesOfUserGetJSON(request);
    }

    /// <summary>
    /// Unlike its neighbours, this call does not refresh the active-user time.
    /// </summary>
    public WebflowServiceProxy.FBAdministrationService.GroupGetResponse GroupGetJSONProxy(WebflowServiceProxy.FBAdministrationService.GroupGetRequest request)
    {
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").GroupGetJSON(request);
    }    

    public WebflowServiceProxy.FBAdministrationService.ConfigAdminGetResponse ConfigAdminGetJSONProxy(WebflowServiceProxy.FBAdministrationService.ConfigAdminGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").ConfigAdminGetJSON(request);
    }

    public WebflowServiceProxy.FBAdministrationService.WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreateJSONProxy(WebflowServiceProxy.FBAdministrationService.WorkflowRunHistoryEntryCreateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").WorkflowRunHistoryEntryCreateJSON(request);
    }

    public WebflowServiceProxy.FBAdministrationService.WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdateJSONProxy(WebflowServiceProxy.FBAdministrationService.WorkflowRunHistoryEntryUpdateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").WorkflowRunHistoryEntryUpdateJSON(request);
    }

    public WebflowServiceProxy.FBAdministrationService.WorkflowRunHistoryGetResponse WorkflowRunHistoryGetJSONProxy(WebflowServiceProxy.FBAdministrationService.WorkflowRunHistoryGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").WorkflowRunHistoryGetJSON(request);
    }

    public WebflowServiceProxy.FBAdministrationService.WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDeleteJSONProxy(WebflowServiceProxy.FBAdministrationService.WorkflowRunHistoryEntryDeleteRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").WorkflowRunHistoryEntryDeleteJSON(request); 
    }

    public WebflowServiceProxy.FBDocumentService.QueryGetResponse QueryGetJSONProxy(WebflowServiceProxy.FBDocumentService.QueryGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").QueryGetJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.QueryPromptsGetRespond QueryPromptsGetJSONProxy(WebflowServiceProxy.FBDocumentService.QueryPromptsGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").QueryPromptsGetJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.QueryGetTypesAndPromptsResponse QueryGetTypesAndPromptsJSONProxy(WebflowServiceProxy.FBDocumentService.QueryGetTypesAndPromptsRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").QueryGetTypesAndPromptsJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.QueryRunResponse QueryRunJSONProxy(WebflowServiceProxy.FBDocumentService.QueryRunRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        // Forwards to QueryRun, the operation without the JSON suffix, on the document service.
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").QueryRun(request);
    }

    public WebflowServiceProxy.FBDocumentService.QueryRunByTypeResponse QueryRunByTypeJSONProxy(WebflowServiceProxy.FBDocumentService.QueryRunByTypeRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").QueryRunByTypeJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.SimpleQueryRunResponse SimpleQueryRunJSONProxy(WebflowServiceProxy.FBDocumentService.SimpleQueryRunRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        // Forwards to SimpleQueryRun, the operation without the JSON suffix.
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").SimpleQueryRun(request);
    }

    public WebflowServiceProxy.FBDocumentService.SimpleQueryRunByTypeResponse SimpleQueryRunByTypeJSONProxy(WebflowServiceProxy.FBDocumentService.SimpleQueryRunByTypeRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").SimpleQueryRunByTypeJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.PickListGetListWithDataRespond PickListGetJSONProxy(WebflowServiceProxy.FBDocumentService.PickListGetListWithDataRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").PickListGetListWithDataJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.DocumentGetResponse DocumentGetJSONProxy(WebflowServiceProxy.FBDocumentService.DocumentGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").DocumentGetJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.DocumentUpdateResponse DocumentUpdateJSONProxy(WebflowServiceProxy.FBDocumentService.DocumentUpdateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").DocumentUpdateJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.OutputDocumentResponse OutputDocumentJSONProxy(WebflowServiceProxy.FBDocumentService.OutputDocumentRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").OutputDocumentJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.RenderPagesAndDataGetRespond DocumentRenderAndGetJSONProxy(WebflowServiceProxy.FBDocumentService.RenderPagesAndDataGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").RenderPagesAndDataGetJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.DocumentMoveResponse DocumentMoveJSONProxy(WebflowServiceProxy.FBDocumentService.DocumentMoveRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").DocumentMoveJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.FolderGetResponse FolderGetJSONProxy(WebflowServiceProxy.FBDocumentService.FolderGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").FolderGetJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.FolderGetListRespond FolderGetListJSONProxy(WebflowServiceProxy.FBDocumentService.FolderGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").FolderGetListJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.FolderCreateResponse FolderCreateJSONProxy(WebflowServiceProxy.FBDocumentService.FolderCreateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").FolderCreateJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.DocumentDeleteResponse DocumentDeleteJSONProxy(WebflowServiceProxy.FBDocumentService.DocumentDeleteRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").DocumentDeleteJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.DatabaseGetListRespond DatabaseGetListJSONProxy(WebflowServiceProxy.FBDocumentService.DatabaseGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").DatabaseGetListJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.InboxesGetListResponse InboxGetListJSONProxy(WebflowServiceProxy.FBDocumentService.InboxesGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").InboxGetListJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByTypeJSONProxy(WebflowServiceProxy.FBDocumentService.FederatedQueryRunByTypeRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").FederatedQueryRunAdHocByTypeJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.FederatedQueryGetResponse FederatedQueryGetJSONProxy(WebflowServiceProxy.FBDocumentService.FederatedQueryGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        // Forwards to FederatedQueryGet, the operation without the JSON suffix.
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").FederatedQueryGet(request);
    }

    public WebflowServiceProxy.FBDocumentService.TypeGetInfoResponse TypeGetInfoJSONProxy(WebflowServiceProxy.FBDocumentService.TypeGetInfoRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").TypeGetInfoJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.TypesGetDefinitionByDBResponse TypeGetDefinitionByDBJSONProxy(WebflowServiceProxy.FBDocumentService.TypesGetDefinitionByDBRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        // Forwards to TypesGetDefinitionByDB, the operation without the JSON suffix.
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").TypesGetDefinitionByDB(request);
    }

    public WebflowServiceProxy.FBDocumentService.SecurityPoliciesGetResponse SecurityPoliciesGetJSONProxy(WebflowServiceProxy.FBDocumentService.SecurityPoliciesGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").SecurityPoliciesGetJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.DocumentPropertiesUpdateResponse DocumentPropertiesUpdateJSONProxy(WebflowServiceProxy.FBDocumentService.DocumentPropertiesUpdateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").DocumentPropertiesUpdateJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.DatabaseLookupValuesGetResponse DatabaseLookupValuesGetJSONProxy(WebflowServiceProxy.FBDocumentService.DatabaseLookupValuesGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").DatabaseLookupValuesGetJSON(request);
    }

    public WebflowServiceProxy.FBAdministrationService.WorkflowAuditEventCreateResponse WorkflowAuditEventCreateJSONProxy(WebflowServiceProxy.FBAdministrationService.WorkflowAuditEventCreateRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").WorkflowAuditEventCreateJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.CaptureTemplateGetListResponse CaptureTemplateGetListJSONProxy(WebflowServiceProxy.FBDocumentService.CaptureTemplateGetListRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CaptureTemplateGetListJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.CaptureTemplateGetResponse CaptureTemplateGetJSONProxy(WebflowServiceProxy.FBDocumentService.CaptureTemplateGetRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CaptureTemplateGetJSON(request);
    }

    public WebflowServiceProxy.FBDocumentService.CaptureTemplateRunResponse CaptureTemplateRunJSONProxy(WebflowServiceProxy.FBDocumentService.CaptureTemplateRunRequest request)
    {
        UpdateActiveUserTime(request.UserInfo.AuthenticationToken);
        return new DocumentServiceClient("BasicHttpBinding_IDocumentService").CaptureTemplateRunJSON(request);
    }    

    #endregion

    #region FBSchedulerSvc proxy methods

    /// <summary>
    /// The scheduler proxies use the net.tcp endpoint entry and do not refresh the active-user
    /// time. Unlike the document and administration proxies, they catch every exception and return
    /// it as a "-5" result instead of throwing.
    /// </summary>
    public WebflowServiceProxy.FBSchedulerService.GetAllSchedulesJSONResponse GetAllSchedulesJSONProxy(WebflowServiceProxy.FBSchedulerService.GetAllSchedulesJSONRequest request)
    {
        // The response is created before the call so the catch block always has an object to
        // attach the error result to. After a failure the caller gets this otherwise empty
        // response with only ResultInfo set.
        GetAllSchedulesJSONResponse response = new GetAllSchedulesJSONResponse();
        
        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
            response = client.GetAllSchedulesJSON(request);
            client.Close();
        }
        catch (Exception ex)
        {
            DebugOut oDbgO = new DebugOut();
            oDbgO.LogError("GetAllSchedulesJSONProxy - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            oDbgO.LogError(" " + ex.Source, "Webflow");
            oDbgO.LogError(" " + ex.StackTrace, "Webflow");
            oDbgO.LogError("---------------------------------------------------------------------", "Webflow");

            // The error result is built in the scheduler service's own ResultInfo type, with the
            // same "-5" code, stack trace and message as the other methods.
            response.ResultInfo = new WebflowServiceProxy.FBSchedulerService.ResultInfo()
            {
                ResultCode = "-5",
                ResultDetail = ex.StackTrace,
                ResultMessage = ex.Message
            };
        }
        
        return response;
                
    }

    /// <summary>
    /// Same pattern as GetAllSchedulesJSONProxy: a failure comes back as an empty response carrying
    /// a "-5" ResultInfo.
    /// </summary>
    public WebflowServiceProxy.FBSchedulerService.SaveScheduleJSONResponse SaveScheduleJSONProxy(WebflowServiceProxy.FBSchedulerService.SaveScheduleJSONRequest request)
    {
        SaveScheduleJSONResponse response = new SaveScheduleJSONResponse();

        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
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

            response.ResultInfo = new WebflowServiceProxy.FBSchedulerService.ResultInfo()
            {
                ResultCode = "-5",
                ResultDetail = ex.StackTrace,
                ResultMessage = ex.Message
            };
        }

        return response;
    }

    /// <summary>
    /// Same pattern as GetAllSchedulesJSONProxy. A failed delete is reported only through
    /// ResultInfo, never by an exception.
    /// </summary>
    public WebflowServiceProxy.FBSchedulerService.DeleteScheduleJSONResponse DeleteScheduleJSONProxy(WebflowServiceProxy.FBSchedulerService.DeleteScheduleJSONRequest request)
    {
        DeleteScheduleJSONResponse response = new DeleteScheduleJSONResponse();

        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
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

            response.ResultInfo = new WebflowServiceProxy.FBSchedulerService.ResultInfo()
            {
                ResultCode = "-5",
                ResultDetail = ex.StackTrace,
                ResultMessage = ex.Message
            };
        }

        return response;
    }

    /// <summary>
    /// Same pattern as GetAllSchedulesJSONProxy. Callers must check ResultInfo before reading run
    /// times, because after a failure the response holds no data.
    /// </summary>
    public WebflowServiceProxy.FBSchedulerService.GetMultipleNextRunTimesJSONResponse GetMultipleNextRunTimesJSONProxy(WebflowServiceProxy.FBSchedulerService.GetMultipleNextRunTimesJSONRequest request)
    {
        GetMultipleNextRunTimesJSONResponse response = new GetMultipleNextRunTimesJSONResponse();

        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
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

            response.ResultInfo = new WebflowServiceProxy.FBSchedulerService.ResultInfo()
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
    /// The monitoring-task proxies use the same scheduler client and endpoint, and the same error
    /// handling, as the schedule proxies.
    /// </summary>
    public WebflowServiceProxy.FBSchedulerService.GetAllMonitoringTasksJSONResponse GetAllMonitoringTasksJSONProxy(WebflowServiceProxy.FBSchedulerService.GetAllMonitoringTasksJSONRequest request)
    {
        GetAllMonitoringTasksJSONResponse response = new GetAllMonitoringTasksJSONResponse();

        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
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

            response.ResultInfo = new WebflowServiceProxy.FBSchedulerService.ResultInfo()
            {
                ResultCode = "-5",
                ResultDetail = ex.StackTrace,
                ResultMessage = ex.Message
            };
        }

        return response;
    }

    /// <summary>
    /// Same pattern as GetAllMonitoringTasksJSONProxy. A failed removal is reported only through
    /// ResultInfo.
    /// </summary>
    public WebflowServiceProxy.FBSchedulerService.RemoveAllMonitoringTasksJSONResponse RemoveAllMonitoringTasksJSONProxy(WebflowServiceProxy.FBSchedulerService.RemoveAllMonitoringTasksJSONRequest request)
    {
        RemoveAllMonitoringTasksJSONResponse response = new RemoveAllMonitoringTasksJSONResponse();

        try
        {
            SchedulerWebServicesClient client = new SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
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

            response.ResultInfo = new WebflowServiceProxy.FBSchedulerService.ResultInfo()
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
