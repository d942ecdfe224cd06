/*
 * Exposes five capture-template service operations: delete, list all, list by type, get one, and
 * run against a document. Each one builds a NOAL from the caller's UserInfo and makes one NOAL
 * call. Server-side CaptureTemplate or DocumentResults objects are wrapped in their DataContracts
 * counterparts. The response carries a ResultInfo with code "0" and the caller's UserInfo, now
 * holding the NOAL token and an empty password. There is no try/catch, so any exception from NOAL
 * leaves the method before a response is built.
 */
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    /// <summary>
    /// All service and document related operations performed by Service Model Connectors
    /// are declared within this class.  The methods defined in this class should invoke
    /// the essential OAL methods to execute the operations requested in the service method.
    /// The OAL invocation should occur within a retry context such that IOException errors
    /// are processed correctly by the system.  Temporary network and intermittent failures
    /// should not result in lost operations.
    /// </summary>
    public partial class ServiceOperations
    {
        /// <summary>
        /// Deletes the template named by request.TemplateID; the response carries only the success
        /// ResultInfo and the refreshed UserInfo.
        /// </summary>
        public CaptureTemplateDeleteResponse CaptureTemplateDelete(CaptureTemplateDeleteRequest request)
        {
            CaptureTemplateDeleteResponse response = new CaptureTemplateDeleteResponse();
            ResultInfo result = new ResultInfo();
            // The NOAL is built from the caller's UserInfo, and its Token property is later copied
            // into the returned UserInfo as the authentication token.
            NOAL nDocument = new NOAL(request.UserInfo);

            nDocument.DeleteTemplate(request.TemplateID);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            // This replaces the UserInfo created on the line above, so the response shares the
            // request's object and the next two assignments also change request.UserInfo.
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            // Emptying the password keeps the caller's credential out of the returned response.
            response.UserInfo.Password = "";

            response.ResultInfo = result;

            return response;
        }

        public CaptureTemplateGetListResponse CaptureTemplateGetList(CaptureTemplateGetListRequest request)
        {
            CaptureTemplateGetListResponse response = new CaptureTemplateGetListResponse();
            ResultInfo result = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);

            DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate[] tempTemplates = nDocument.GetTemplates();
            // The output array has the same length as the server result, so an empty result yields
            // an empty array rather than null.
            DataContracts.CaptureTemplate[] templates = new DataContracts.CaptureTemplate[tempTemplates.Length];
            int iCount = 0;
            // Each server template is wrapped in the same order, so 3 server templates fill
            // indexes 0, 1 and 2.
            foreach (DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate template in tempTemplates)
            {
                DataContracts.CaptureTemplate tempDefinition = new DataContracts.CaptureTemplate(template);
                templates[iCount] = tempDefinition;
                iCount++;
            }
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            response.UserInfo.Password = "";
            response.TemplateDefinitions = templates;
            response.ResultInfo = result;

            return response;
        }

        public CaptureTemplateGetByTypeResponse CaptureTemplateGetByType(CaptureTemplateGetByTypeRequest request)
        {
            CaptureTemplateGetByTypeResponse response = new CaptureTemplateGetByTypeResponse();
            ResultInfo result = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);

            // This works like CaptureTemplateGetList, except that NOAL returns only the templates
            // tied to request.TypeID.
            DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate[] tempTemplates = nDocument.GetTypeTemplates(request.TypeID);
            DataContracts.CaptureTemplate[] templates = new DataContracts.CaptureTemplate[tempTemplates.Length];
            int iCount = 0;
            foreach (DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate template in tempTemplates)
            {
                DataContracts.CaptureTemplate tempDefinition = new DataContracts.CaptureTemplate(template);
                templates[iCount] = tempDefinition;
                iCount++;
            }
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            response.UserInfo.Password = "";
            response.TemplateDefinitions = templates;
            response.ResultInfo = result;

            return response;
        }

        public CaptureTemplateGetResponse CaptureTemplateGet(CaptureTemplateGetRequest request)
        {
            CaptureTemplateGetResponse response = new CaptureTemplateGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);

            // Fetches the single template definition for request.TemplateID, which is then wrapped
            // for the response.
            DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate tempTemplate = nDocument.GetCaptureTemplateDefinition(request.TemplateID);
            DataContracts.CaptureTemplate template = new DataContracts.CaptureTemplate(tempTemplate);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;

            response.UserInfo.Password = "";
            response.TemplateDefinitions = new DataContracts.CaptureTemplate();
            response.TemplateDefinitions = template;
            response.ResultInfo = result;

            return response;
        }

        public CaptureTemplateRunResponse CaptureTemplateRun(CaptureTemplateRunRequest request)
        {
            CaptureTemplateRunResponse response = new CaptureTemplateRunResponse();
            ResultInfo result = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);

            // The client's template definition is converted to the server type because NOAL
            // accepts server contracts.
            DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate template = convertToOALTemplate(request.TemplateDefinition);
            // Only the converted template's PageTemplates are passed to the OCR run, together with
            // the source database and version IDs and the destination database and type IDs.
            DORLERIA.FortisBlue.Server.DataContracts.DocumentResults tempResults = nDocument.DocumentCaptureTemplateOCRRun(request.DatabaseId, request.VersionId, template.PageTemplates, request.DestinationDatabaseId, request.DestinationTypeId);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            // The server's DocumentResults are wrapped so the client receives the data-contract
            // form in response.Document.
            response.Document = new DataContracts.DocumentResults(tempResults);
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;

            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }
    }
}
