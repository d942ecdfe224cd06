/*
 * Declares a WCF service contract in which every operation exchanges JSON, taking exactly one
 * request object and returning one response object. When the contract is served through a web HTTP
 * endpoint, a WebInvoke that sets neither Method nor UriTemplate makes each method a POST at a
 * path equal to its name. The default bare body style then lets the JSON serializer build the
 * request type straight from the posted body. Many members come in GetAll, Save and Delete sets
 * over one kind of record, each member with its own request and response types, while some members
 * reuse types from the external DataContracts and SchedulerService namespaces. The interface holds
 * no state and fixes no call order, and any implementing class must supply every member.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using DORLERIA.FortisBlue.Util;
using System.Web;
using System.Xml.Serialization;

namespace WebflowServiceProxy
{
    /// <summary>
    /// With no Name or Namespace set, the contract takes the interface name and WCF's default
    /// namespace, so renaming the interface changes the contract name that endpoint configuration
    /// and generated clients must match. No OperationContract here sets Name, so each method name
    /// is also its operation name and its path. It must stay unique: an overload sharing a name
    /// would stop the contract from loading, and a rename moves the URL that callers post to.
    /// </summary>
    [ServiceContract]
    public interface IWebflowService
    {

        /// <summary>
        /// WebInvoke with no Method means POST, and with no BodyStyle the body is Bare, so a client
        /// posts the request object's own members at the top level, as in {…}, not {"request":
        /// {…}}. Setting BodyStyle to Wrapped on this or any member would oblige every client of
        /// that member to add the outer object keyed by the parameter name request.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowLogClientErrorJSONResponse WebflowLogClientErrorJSON(WebflowLogClientErrorJSONRequest request);

        /// <summary>
        /// No member of the contract uses WebGet, so this and every other operation must be called
        /// with POST and a JSON body. A caller with no values to send posts an empty object {}, and
        /// the web HTTP layer refuses a GET to these paths as a method mismatch.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetLoggedInUsersJSONResponse WebflowGetLoggedInUsersJSON(WebflowGetLoggedInUsersJSONRequest request);


        /// <summary>
        /// Like every operation here, the login call declares no FaultContract, so an exception
        /// inside the implementation reaches the client as a general WCF fault or HTTP error rather
        /// than as the typed response. Any error detail a client is meant to parse has to travel
        /// inside the response type.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowAdminLoginJSONResponse WebflowAdminLoginJSON(WebflowAdminLoginJSONRequest request);

        /// <summary>
        /// Get and Save here use separate request and response types, so the JSON that
        /// WebflowGetGeneralJSON returns and the JSON that WebflowSaveGeneralJSON accepts are
        /// shaped independently. Changing the data members of one type leaves the other operation's
        /// wire format as it was.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetGeneralJSONResponse WebflowGetGeneralJSON(WebflowGetGeneralJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveGeneralJSONResponse WebflowSaveGeneralJSON(WebflowSaveGeneralJSONRequest request);


        /// <summary>
        /// OperationContract leaves IsOneWay false, so each call, this one included, keeps the HTTP
        /// request open until the implementation returns its response object. A slow implementation
        /// therefore runs into the binding's and the client's timeouts rather than completing in
        /// the background.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowUpgradeSettingsJSONResponse WebflowUpgradeSettingsJSON(WebflowUpgradeSettingsJSONRequest request);

        /// <summary>
        /// Every response type is serialized whole as one JSON object into the reply body. No
        /// member returns a Stream or a raw Message, so even a large result passes through the JSON
        /// serializer as a single object graph.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowTestImpersonateJSONResponse WebflowTestImpersonateJSON(WebflowTestImpersonateJSONRequest request);


        /// <summary>
        /// The default UriTemplate is the method name, so with an endpoint address written as
        /// &lt;base&gt;, this member is reached by POST &lt;base&gt;/WebflowEmailLogsJSON. The same
        /// rule gives every other member its path.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowEmailLogsJSONResponse WebflowEmailLogsJSON(WebflowEmailLogsJSONRequest request);

        /// <summary>
        /// Processes open the first GetAll, Save and Delete triple. Because paths come from method
        /// names, the three URLs differ in their verb and in number, plural for GetAll and singular
        /// for the others: WebflowGetAllProcessesJSON, WebflowSaveProcessJSON and
        /// WebflowDeleteProcessJSON.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllProcessesJSONResponse WebflowGetAllProcessesJSON(WebflowGetAllProcessesJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveProcessJSONResponse WebflowSaveProcessJSON(WebflowSaveProcessJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteProcessJSONResponse WebflowDeleteProcessJSON(WebflowDeleteProcessJSONRequest request);


        /// <summary>
        /// Steps keep the plural-then-singular naming, Steps for GetAll and Step for Save and
        /// Delete. Since names are paths, a client posting to WebflowSaveStepsJSON finds no
        /// matching operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllStepsJSONResponse WebflowGetAllStepsJSON(WebflowGetAllStepsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveStepJSONResponse WebflowSaveStepJSON(WebflowSaveStepJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteStepJSONResponse WebflowDeleteStepJSON(WebflowDeleteStepJSONRequest request);


        /// <summary>
        /// The two named arguments appear in the other order here, which changes nothing: named
        /// attribute arguments bind by name, so this member is configured exactly like its
        /// neighbours.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        WebflowTestDateJSONResponse WebflowTestDateJSON(WebflowTestDateJSONRequest request);



        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllWebShortcutsJSONResponse WebflowGetAllWebShortcutsJSON(WebflowGetAllWebShortcutsJSONRequest request);

        /// <summary>
        /// The default JSON serializer matches posted member names to the request type
        /// case-sensitively and skips members it does not know rather than rejecting them. A
        /// misspelled member in a Save call such as this one therefore arrives as that member's
        /// default value without an error.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveWebShortcutJSONResponse WebflowSaveWebShortcutJSON(WebflowSaveWebShortcutJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteWebShortcutJSONResponse WebflowDeleteWebShortcutJSON(WebflowDeleteWebShortcutJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllFormItFormsJSONResponse WebflowGetAllFormItFormsJSON(WebflowGetAllFormItFormsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveFormItFormJSONResponse WebflowSaveFormItFormJSON(WebflowSaveFormItFormJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteFormItFormJSONResponse WebflowDeleteFormItFormJSON(WebflowDeleteFormItFormJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllRolesJSONResponse WebflowGetAllRolesJSON(WebflowGetAllRolesJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveRoleJSONResponse WebflowSaveRoleJSON(WebflowSaveRoleJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteRoleJSONResponse WebflowDeleteRoleJSON(WebflowDeleteRoleJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllUsersJSONResponse WebflowGetAllUsersJSON(WebflowGetAllUsersJSONRequest request);

        /// <summary>
        /// The users group has four members rather than three: GetAll, Toggle, Save and Delete.
        /// This member's path is its full method name, with Webflow appearing twice, as
        /// WebflowToggleWebflowUsersJSON.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowToggleWebflowUsersJSONResponse WebflowToggleWebflowUsersJSON(WebflowToggleWebflowUsersJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveUserJSONResponse WebflowSaveUserJSON(WebflowSaveUserJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteUserJSONResponse WebflowDeleteUserJSON(WebflowDeleteUserJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetUsersStepsJSONResponse WebflowGetUsersStepsJSON(WebflowGetUsersStepsJSONRequest request);



        /// <summary>
        /// Global actions have only a GetAll member in this contract, while the action kinds that
        /// follow each add Save and Delete members. There is no WebflowSaveGlobalActionJSON or
        /// WebflowDeleteGlobalActionJSON path to post to.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllGlobalActionsJSONResponse WebflowGetAllGlobalActionsJSON(WebflowGetAllGlobalActionsJSONRequest request);

        /// <summary>
        /// From email actions through capture-template actions, twelve action kinds each get a full
        /// GetAll, Save and Delete triple in that order, each triple with its own request and
        /// response types. A new kind added to this pattern needs all three members here and in
        /// every implementing class.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllEmailActionsJSONResponse WebflowGetAllEmailActionsJSON(WebflowGetAllEmailActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveEmailActionJSONResponse WebflowSaveEmailActionJSON(WebflowSaveEmailActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteEmailActionJSONResponse WebflowDeleteEmailActionJSON(WebflowDeleteEmailActionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllFieldActionsJSONResponse WebflowGetAllFieldActionsJSON(WebflowGetAllFieldActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveFieldActionJSONResponse WebflowSaveFieldActionJSON(WebflowSaveFieldActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteFieldActionJSONResponse WebflowDeleteFieldActionJSON(WebflowDeleteFieldActionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllFolderActionsJSONResponse WebflowGetAllFolderActionsJSON(WebflowGetAllFolderActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveFolderActionJSONResponse WebflowSaveFolderActionJSON(WebflowSaveFolderActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteFolderActionJSONResponse WebflowDeleteFolderActionJSON(WebflowDeleteFolderActionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllProgramActionsJSONResponse WebflowGetAllProgramActionsJSON(WebflowGetAllProgramActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveProgramActionJSONResponse WebflowSaveProgramActionJSON(
            WebflowSaveProgramActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteProgramActionJSONResponse WebflowDeleteProgramActionJSON(WebflowDeleteProgramActionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllScriptActionsJSONResponse WebflowGetAllScriptActionsJSON(WebflowGetAllScriptActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveScriptActionJSONResponse WebflowSaveScriptActionJSON(WebflowSaveScriptActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteScriptActionJSONResponse WebflowDeleteScriptActionJSON(WebflowDeleteScriptActionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllSQLCommandActionsJSONResponse WebflowGetAllSQLCommandActionsJSON(WebflowGetAllSQLCommandActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveSQLCommandActionJSONResponse WebflowSaveSQLCommandActionJSON(WebflowSaveSQLCommandActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteSQLCommandActionJSONResponse WebflowDeleteSQLCommandActionJSON(WebflowDeleteSQLCommandActionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllSecurityPolicyChangeActionsJSONResponse WebflowGetAllSecurityPolicyChangeActionsJSON(WebflowGetAllSecurityPolicyChangeActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveSecurityPolicyChangeActionJSONResponse WebflowSaveSecurityPolicyChangeActionJSON(WebflowSaveSecurityPolicyChangeActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteSecurityPolicyChangeActionJSONResponse WebflowDeleteSecurityPolicyChangeActionJSON(WebflowDeleteSecurityPolicyChangeActionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllDocumentDeleteActionsJSONResponse WebflowGetAllDocumentDeleteActionsJSON(WebflowGetAllDocumentDeleteActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveDocumentDeleteActionJSONResponse WebflowSaveDocumentDeleteActionJSON(WebflowSaveDocumentDeleteActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteDocumentDeleteActionJSONResponse WebflowDeleteDocumentDeleteActionJSON(WebflowDeleteDocumentDeleteActionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllDataExportActionsJSONResponse WebflowGetAllDataExportActionsJSON(WebflowGetAllDataExportActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveDataExportActionJSONResponse WebflowSaveDataExportActionJSON(WebflowSaveDataExportActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteDataExportActionJSONResponse WebflowDeleteDataExportActionJSON(WebflowDeleteDataExportActionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllStepExecuteActionsJSONResponse WebflowGetAllStepExecuteActionsJSON(WebflowGetAllStepExecuteActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveStepExecuteActionJSONResponse WebflowSaveStepExecuteActionJSON(WebflowSaveStepExecuteActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteStepExecuteActionJSONResponse WebflowDeleteStepExecuteActionJSON(WebflowDeleteStepExecuteActionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllDatabaseLookupActionsJSONResponse WebflowGetAllDatabaseLookupActionsJSON(WebflowGetAllDatabaseLookupActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveDatabaseLookupActionJSONResponse WebflowSaveDatabaseLookupActionJSON(WebflowSaveDatabaseLookupActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteDatabaseLookupActionJSONResponse WebflowDeleteDatabaseLookupActionJSON(WebflowDeleteDatabaseLookupActionJSONRequest request);


        /// <summary>
        /// These capture-template action members use Webflow-prefixed types. They are separate from
        /// the CaptureTemplateGetListJSONProxy, CaptureTemplateGetJSONProxy and
        /// CaptureTemplateRunJSONProxy members near the end, which pass types from the external
        /// DataContracts namespace.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllCaptureTemplateActionsJSONResponse WebflowGetAllCaptureTemplateActionsJSON(WebflowGetAllCaptureTemplateActionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveCaptureTemplateActionJSONResponse WebflowSaveCaptureTemplateActionJSON(WebflowSaveCaptureTemplateActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteCaptureTemplateActionJSONResponse WebflowDeleteCaptureTemplateActionJSON(WebflowDeleteCaptureTemplateActionJSONRequest request);


        /// <summary>
        /// Conditions repeat the layout of actions: two full triples, for action conditions and
        /// required-field conditions, followed by a GetAll-only member for global action conditions
        /// with no Save or Delete path.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllActionConditionsJSONResponse WebflowGetAllActionConditionsJSON(WebflowGetAllActionConditionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveActionConditionJSONResponse WebflowSaveActionConditionJSON(WebflowSaveActionConditionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteActionConditionJSONResponse WebflowDeleteActionConditionJSON(WebflowDeleteActionConditionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllRequiredFieldConditionsJSONResponse WebflowGetAllRequiredFieldConditionsJSON(WebflowGetAllRequiredFieldConditionsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveRequiredFieldConditionJSONResponse WebflowSaveRequiredFieldConditionJSON(WebflowSaveRequiredFieldConditionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteRequiredFieldConditionJSONResponse WebflowDeleteRequiredFieldConditionJSON(WebflowDeleteRequiredFieldConditionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllGlobalActionConditionsJSONResponse WebflowGetAllGlobalActionConditionsJSON(WebflowGetAllGlobalActionConditionsJSONRequest request);



        /// <summary>
        /// Options use Register and Remove in place of Save and Delete, and their GetAll member
        /// reads GetAllRegisteredOptions. The triple pattern of the other groups therefore does not
        /// predict these three paths.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowOptionRegisterJSONResponse WebflowOptionRegisterJSON(WebflowOptionRegisterJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowOptionRemoveJSONResponse WebflowOptionRemoveJSON(WebflowOptionRemoveJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllRegisteredOptionsJSONResponse WebflowGetAllRegisteredOptionsJSON(WebflowGetAllRegisteredOptionsJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowWebLoginJSONResponse WebflowWebLoginJSON(WebflowWebLoginJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowWebQueryJSONResponse WebflowWebQueryJSON(WebflowWebQueryJSONRequest request);


        /// <summary>
        /// This member takes and returns the same external FederatedQueryRunByType request and
        /// response types as FederatedQueryRunAdHocByTypeJSONProxy further down. The two differ
        /// only in name and path, so any change to those types alters both wire formats at once.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeResponse WebflowFederatedQueryRunAdHocByTypeJSON(DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeRequest request);

        /// <summary>
        /// The request and response type names here drop the JSON suffix that the other Webflow
        /// types carry, while the method name keeps it. The path follows the method name,
        /// WebflowGetQueryParametersJSON.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetQueryParametersResponse WebflowGetQueryParametersJSON(WebflowGetQueryParametersRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowWebGetDocumentJSONResponse WebflowWebGetDocumentJSON(WebflowWebGetDocumentJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowWebCleanDocumentsJSONResponse WebflowWebCleanDocumentsJSON(WebflowWebCleanDocumentsJSONRequest request);


        /// <summary>
        /// Among the document members, only this one takes an external type: the request is the
        /// DataContracts DocumentGetRequest while the response is Webflow-prefixed. The JSON it
        /// accepts is therefore governed by the external type.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowWebGetDocumentDataJSONResponse WebflowWebGetDocumentDataJSON(DORLERIA.FortisBlue.DataContracts.DocumentGetRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowWebProcessDocumentActionJSONResponse WebflowWebProcessDocumentActionJSON(WebflowWebProcessDocumentActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetPickListCollectionJSONResponse WebflowGetPickListCollectionJSON(WebflowGetPickListCollectionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllEmailOOTOsJSONResponse WebflowGetAllEmailOOTOsJSON(WebflowGetAllEmailOOTOsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveEmailOOTOJSONResponse WebflowSaveEmailOOTOJSON(WebflowSaveEmailOOTOJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteEmailOOTOJSONResponse WebflowDeleteEmailOOTOJSON(WebflowDeleteEmailOOTOJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowTestEmailJSONResponse WebflowTestEmailJSON(WebflowTestEmailJSONRequest request);



        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowTestQueryJSONResponse WebflowTestQueryJSON(WebflowTestQueryJSONRequest request);

        /// <summary>
        /// Like WebflowGetQueryParametersJSON, this member's request and response types lack the
        /// JSON suffix that its method name and path carry.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetTestQueryParametersResponse WebflowGetTestQueryParametersJSON(WebflowGetTestQueryParametersRequest request);


        /// <summary>
        /// The three SQL Server members, Test, Command and Select, form a set of their own rather
        /// than a GetAll, Save and Delete triple, each with distinct request and response types.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSQLServerTestJSONResponse WebflowSQLServerTestJSON(WebflowSQLServerTestJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSQLServerCommandJSONResponse WebflowSQLServerCommandJSON(WebflowSQLServerCommandJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSQLServerSelectJSONResponse WebflowSQLServerSelectJSON(WebflowSQLServerSelectJSONRequest request);


        /// <summary>
        /// Custom SQL settings keep the plural Settings in all three names, unlike the singular
        /// Save and Delete names of most other triples. The Save and Delete paths are
        /// WebflowSaveCustomSQLSettingsJSON and WebflowDeleteCustomSQLSettingsJSON.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllCustomSQLSettingsJSONResponse WebflowGetAllCustomSQLSettingsJSON(WebflowGetAllCustomSQLSettingsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveCustomSQLSettingsJSONResponse WebflowSaveCustomSQLSettingsJSON(WebflowSaveCustomSQLSettingsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteCustomSQLSettingsJSONResponse WebflowDeleteCustomSQLSettingsJSON(WebflowDeleteCustomSQLSettingsJSONRequest request);


        /// <summary>
        /// The service members number four, GetServiceStatus, ServiceAction, GetService and
        /// SaveService, with no Delete member. The snapshot member after them stands alone.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetServiceStatusJSONResponse WebflowGetServiceStatusJSON(WebflowGetServiceStatusJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowServiceActionJSONResponse WebflowServiceActionJSON(WebflowServiceActionJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetServiceJSONResponse WebflowGetServiceJSON(WebflowGetServiceJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveServiceJSONResponse WebflowSaveServiceJSON(WebflowSaveServiceJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSnapshotExecuteProcessStepsJSONResponse WebflowSnapshotExecuteProcessStepsJSON(WebflowSnapshotExecuteProcessStepsJSONRequest request);


        // Scheduler


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllScheduledProcessesJSONResponse WebflowGetAllScheduledProcessesJSON(WebflowGetAllScheduledProcessesJSONRequest request);

        /// <summary>
        /// Scheduled processes have GetAll, Save and Delete plus a fourth member for a manual run.
        /// Like the other Webflow members, each uses its own request and response types.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveScheduledProcessJSONResponse WebflowSaveScheduledProcessJSON(WebflowSaveScheduledProcessJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteScheduledProcessJSONResponse WebflowDeleteScheduledProcessJSON(WebflowDeleteScheduledProcessJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowManuallyRunScheduledProcessJSONResponse WebflowManuallyRunScheduledProcessJSON(WebflowManuallyRunScheduledProcessJSONRequest request);


        /// <summary>
        /// The three schedule members pass request and response types from the external
        /// SchedulerService namespace. This contract fixes only their paths and JSON format, while
        /// the shape of their bodies is set by those external types.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.SchedulerService.GetAllSchedulesJSONResponse WebflowGetAllSchedulesJSON(DORLERIA.FortisBlue.SchedulerService.GetAllSchedulesJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.SchedulerService.SaveScheduleJSONResponse WebflowSaveScheduleJSON(DORLERIA.FortisBlue.SchedulerService.SaveScheduleJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.SchedulerService.DeleteScheduleJSONResponse WebflowDeleteScheduleJSON(DORLERIA.FortisBlue.SchedulerService.DeleteScheduleJSONRequest request);

        /// <summary>
        /// The path is the method name WebflowGetMultipleNextRunTimesJSON, while the request and
        /// response types are named WebflowGetMultipleJSON. Clients must post to the method name,
        /// and searching for the type names will not lead to this operation's path.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetMultipleJSONResponse WebflowGetMultipleNextRunTimesJSON(WebflowGetMultipleJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllScheduledStepsJSONResponse WebflowGetAllScheduledStepsJSON(WebflowGetAllScheduledStepsJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveScheduledStepJSONResponse WebflowSaveScheduledStepJSON(WebflowSaveScheduledStepJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteScheduledStepJSONResponse WebflowDeleteScheduledStepJSON(WebflowDeleteScheduledStepJSONRequest request);


        /// <summary>
        /// Run history has five members: GetAll, Save, Email, Delete and Retention. The GetAll name
        /// spells Historys as shown, and since it is the path, clients must use that exact
        /// spelling.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllScheduledRunHistorysJSONResponse WebflowGetAllScheduledRunHistorysJSON(WebflowGetAllScheduledRunHistorysJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowSaveScheduledRunHistoryJSONResponse WebflowSaveScheduledRunHistoryJSON(
            WebflowSaveScheduledRunHistoryJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowEmailScheduledRunHistoryJSONResponse WebflowEmailScheduledRunHistoryJSON(
            WebflowEmailScheduledRunHistoryJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowDeleteScheduledRunHistoryJSONResponse WebflowDeleteScheduledRunHistoryJSON(
            WebflowDeleteScheduledRunHistoryJSONRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowScheduledRunHistoryRetentionJSONResponse WebflowScheduledRunHistoryRetentionJSON(
            WebflowScheduledRunHistoryRetentionJSONRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetServerFoldersJSONResponse WebflowGetServerFoldersJSON(WebflowGetServerFoldersJSONRequest request);





        /// <summary>
        /// This member uses its own WebflowGetAllDocTypesJSON request and response types and is a
        /// separate operation from DocumentTypesGetListJSONProxy below, which passes external
        /// DataContracts types. The two paths and wire formats are independent.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WebflowGetAllDocTypesJSONResponse WebflowGetAllDocTypesJSON(WebflowGetAllDocTypesJSONRequest request);

        /// <summary>
        /// The logout member's request and response are the external AuthenticateUser pair, not a
        /// logout-specific pair. Any change to those types also changes what this operation accepts
        /// and returns.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse LogoutUserJSONProxy(DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest request);



        /// <summary>
        /// DatabaseFolderTreeGetListJSONProxy and DatabaseGetListJSONProxy take the same
        /// DatabaseGetListRequest and return the same DatabaseGetListRespond. Only the method name,
        /// and so the path, tells the two apart.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond DatabaseFolderTreeGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.DocumentTypesGetListResponse DocumentTypesGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.DocumentTypesGetListRequest request);


        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond DatabaseGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.DocumentTypeGetResponse DocumentTypeGetJSONProxy(DORLERIA.FortisBlue.DataContracts.DocumentTypeGetRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetResponse GroupsAndUsersGetJSONProxy(DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.ConfigAdminGetResponse ConfigAdminGetJSONProxy(DORLERIA.FortisBlue.DataContracts.ConfigAdminGetRequest request);

        /// <summary>
        /// The five query members each pass their own DataContracts request and response types.
        /// Their response names mix the Response and Respond endings, as with
        /// QueryPromptsGetRespond beside QueryGetResponse, so types must be looked up by the exact
        /// names shown.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.QueryGetResponse QueryGetJSONProxy(DORLERIA.FortisBlue.DataContracts.QueryGetRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRespond QueryPromptsGetJSONProxy(DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.QueryGetTypesAndPromptsResponse QueryGetTypesAndPromptsJSONProxy(DORLERIA.FortisBlue.DataContracts.QueryGetTypesAndPromptsRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.QueryRunResponse QueryRunJSONProxy(DORLERIA.FortisBlue.DataContracts.QueryRunRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.SimpleQueryRunResponse SimpleQueryRunJSONProxy(DORLERIA.FortisBlue.DataContracts.SimpleQueryRunRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.FolderGetListRespond FolderGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.FolderGetListRequest request);

        /// <summary>
        /// The method name PickListGetJSONProxy is shorter than its types,
        /// PickListGetListWithDataRequest and PickListGetListWithDataRespond. The path follows the
        /// method name.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.PickListGetListWithDataRespond PickListGetJSONProxy(DORLERIA.FortisBlue.DataContracts.PickListGetListWithDataRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.SecurityPoliciesGetResponse SecurityPoliciesGetJSONProxy(DORLERIA.FortisBlue.DataContracts.SecurityPoliciesGetRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.DatabaseLookupValuesGetResponse DatabaseLookupValuesGetJSONProxy(DORLERIA.FortisBlue.DataContracts.DatabaseLookupValuesGetRequest request);

        /// <summary>
        /// This member uses the same request and response types as
        /// WebflowFederatedQueryRunAdHocByTypeJSON above, so the two operations accept and return
        /// identical JSON under different paths.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByTypeJSONProxy(
            DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeRequest request);

        /// <summary>
        /// Three distinct external request and response pairs back the list, get and run members. A
        /// change to CaptureTemplateGetListRequest therefore affects only the list path.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetListResponse CaptureTemplateGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetListRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetResponse CaptureTemplateGetJSONProxy(DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.CaptureTemplateRunResponse CaptureTemplateRunJSONProxy(DORLERIA.FortisBlue.DataContracts.CaptureTemplateRunRequest request);



        /// <summary>
        /// The final member passes SchedulerService types, like the three schedule members earlier,
        /// but its name follows the JSONProxy pattern of this last block instead of the Webflow
        /// prefix. Any implementing class must supply it along with every other member.
        /// </summary>
        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.SchedulerService.GetAllMonitoringTasksJSONResponse GetAllMonitoringTasksJSONProxy(DORLERIA.FortisBlue.SchedulerService.GetAllMonitoringTasksJSONRequest request);

    }

}
