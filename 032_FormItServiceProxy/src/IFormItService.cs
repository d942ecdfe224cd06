using System.ServiceModel;
using System.ServiceModel.Web;

/// <summary>
///     The FormIt Service contract: the FormIt client's JSON operations, each a POST to its method
///     name taking the request object and answering with the response object.
/// </summary>
[ServiceContract]
public interface IFormItService
{
    /// <summary>
    /// No BodyStyle is set, so it defaults to Bare. The JSON body is the request object itself,
    /// with no wrapper named after the parameter, and the response is returned the same way. Bare
    /// needs exactly one body parameter per operation, so adding a second parameter to any method
    /// here fails when the service opens. It would also require switching to Wrapped, which changes
    /// the JSON every client sends.
    /// </summary>
    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItLogClientErrorJSONResponse FormItLogClientErrorJSON(FormItLogClientErrorJSONRequest request);

    /// <summary>
    /// No UriTemplate is set, so the method name is the URL segment. Renaming any method here
    /// changes the address the FormIt client posts to.
    /// </summary>
    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItAdminLoginJSONResponse FormItAdminLoginJSON(FormItAdminLoginJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItAdminCacheSettingsJSONResponse FormItAdminCacheSettingsJSON(FormItAdminCacheSettingsJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetGeneralJSONResponse FormItGetGeneralJSON(FormItGetGeneralJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItSaveGeneralJSONResponse FormItSaveGeneralJSON(FormItSaveGeneralJSONRequest request);

    /// <summary>
    /// Every operation has its own request and response types, even where they carry nothing. This
    /// lets one contract change without touching the others.
    /// </summary>
    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItUpgradeSettingsJSONResponse FormItUpgradeSettingsJSON(FormItUpgradeSettingsJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItTestImpersonateJSONResponse FormItTestImpersonateJSON(FormItTestImpersonateJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetAllUsersJSONResponse FormItGetAllUsersJSON(FormItGetAllUsersJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItSMTPConfiguredJSONResponse FormItSMTPConfiguredJSON(FormItSMTPConfiguredJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetCollectionModeJSONResponse FormItGetCollectionModeJSON(FormItGetCollectionModeJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItSaveCollectionModeJSONResponse FormItSaveCollectionModeJSON(FormItSaveCollectionModeJSONRequest request);

    /// <summary>
    /// Export and import are separate operations with separate types. Whatever the export response
    /// carries has to be accepted by the import request for settings to round-trip.
    /// </summary>
    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItExportSettingsJSONResponse FormItExportSettingsJSON(FormItExportSettingsJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItImportSettingsJSONResponse FormItImportSettingsJSON(FormItImportSettingsJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetWebFormURLJSONResponse FormItGetWebFormURLJSON(FormItGetWebFormURLJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItSetWebFormURLJSONResponse FormItSetWebFormURLJSON(FormItSetWebFormURLJSONRequest request);

    /// <summary>
    /// The add, remove and change-password operations for standalone users each take their own
    /// request type. None of them shares a type with the other user operations.
    /// </summary>
    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItAddStandaloneUserJSONResponse FormItAddStandaloneUserJSON(FormItAddStandaloneUserJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItRemoveStandaloneUserJSONResponse FormItRemoveStandaloneUserJSON(FormItRemoveStandaloneUserJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItChangeStandaloneUserPasswordJSONResponse FormItChangeStandaloneUserPasswordJSON(FormItChangeStandaloneUserPasswordJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetServiceJSONResponse FormItGetServiceJSON(FormItGetServiceJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItSaveServiceJSONResponse FormItSaveServiceJSON(FormItSaveServiceJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetServiceStatusJSONResponse FormItGetServiceStatusJSON(FormItGetServiceStatusJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItServiceActionJSONResponse FormItServiceActionJSON(FormItServiceActionJSONRequest request);

    /// <summary>
    /// Start, get-log and stop are independent POSTs. Nothing in this contract ties one call to
    /// another, so any ordering between them rests with the implementation.
    /// </summary>
    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItStartMonitoringJSONResponse FormItStartMonitoringJSON(FormItStartMonitoringJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetMonitoringLogJSONResponse FormItGetMonitoringLogJSON(FormItGetMonitoringLogJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItStopMonitoringJSONResponse FormItStopMonitoringJSON(FormItStopMonitoringJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItServiceMonitorSendEmailJSONResponse FormItServiceMonitorSendEmailJSON(FormItServiceMonitorSendEmailJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetAllTemplatesJSONResponse FormItGetAllTemplatesJSON(FormItGetAllTemplatesJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItSaveTemplateJSONResponse FormItSaveTemplateJSON(FormItSaveTemplateJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItDeleteTemplateJSONResponse FormItDeleteTemplateJSON(FormItDeleteTemplateJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetWebFormListJSONResponse FormItGetWebFormListJSON(FormItGetWebFormListJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetAllFormSubmissionsJSONResponse FormItGetAllFormSubmissionsJSON(FormItGetAllFormSubmissionsJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItSaveFormSubmissionJSONResponse FormItSaveFormSubmissionJSON(FormItSaveFormSubmissionJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItDeleteFormSubmissionJSONResponse FormItDeleteFormSubmissionJSON(FormItDeleteFormSubmissionJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetAllTemplateFieldsJSONResponse FormItGetAllTemplateFieldsJSON(FormItGetAllTemplateFieldsJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetAllWebFormFieldsJSONResponse FormItGetAllWebFormFieldsJSON(FormItGetAllWebFormFieldsJSONRequest request);

    /// <summary>
    /// The Validate operations differ only by name and types. Each is its own endpoint, and a
    /// client must call the one that matches what it checks.
    /// </summary>
    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItGetValidationFormDataJSONResponse FormItGetValidationFormDataJSON(FormItGetValidationFormDataJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItValidateTemplateJSONResponse FormItValidateTemplateJSON(FormItValidateTemplateJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItValidateFortisJSONResponse FormItValidateFortisJSON(FormItValidateFortisJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItValidateEmailJSONResponse FormItValidateEmailJSON(FormItValidateEmailJSONRequest request);

    [OperationContract]
    [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    FormItTestEmailJSONResponse FormItTestEmailJSON(FormItTestEmailJSONRequest request);
}
