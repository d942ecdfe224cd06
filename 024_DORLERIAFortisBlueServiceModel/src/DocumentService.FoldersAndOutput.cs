using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel.Connector;
using DORLERIA.FortisBlue.ServiceModel.Description;

namespace DORLERIA.FortisBlue.ServiceModel
{
    public partial class DocumentService : IDocumentService
    {

        #region Methods

        #region FolderGet
        /// <summary>Retrieves a list of folders that are available to the user.</summary>
        /// <param name="request">FolderGetRequest</param>
        /// <returns>FolderGetResponse</returns>
        public FolderGetResponse FolderGet(FolderGetRequest request)
        {

            // Any exception, including one from the ServiceOperations constructor, is turned into
            // a FolderGetResponse carrying a fault instead of reaching the service host.
            try
            {
                // A new ServiceOperations is built for every call, so nothing is shared between
                // requests through this class.
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FolderGet(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                // The fault provider gets the same request object whose UserInfo was just blanked,
                // and that UserInfo is echoed back in the response. Clearing it first keeps the
                // password out of both the fault and the reply.
                return new FolderGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderGet", exc, request));
            }
        }
        /// <summary>Retrieves a list of folders that are available to the user.</summary>
        /// <param name="request">FolderGet Request</param>
        /// <returns>FolderGet Response</returns>
        public FolderGetResponse FolderGetJSON(FolderGetRequest request)
        {
            // Same backend call as FolderGet; this entry point is for JSON clients, and both
            // return the same response type.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FolderGet(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                // The caller's UserInfo, with the password now empty, comes back inside the fault
                // response.
                return new FolderGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderGet", exc, request));
            }
        }
        #endregion FolderGet

        #region AnnotationsGet
        /// <summary>Retrieves the annotations of a document.</summary>
        /// <param name="request">AnnotationsGetRequest</param>
        /// <returns>AnnotationsGetResponse</returns>
        public AnnotationsGetResponse AnnotationsGet(AnnotationsGetRequest request)
        {

            // Every exception is turned into an AnnotationsGetResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.AnnotationsGet(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new AnnotationsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AnnotationsGet", exc, request));
            }
        }
        /// <summary>Retrieves the annotations of a document.</summary>
        /// <param name="request">AnnotationsGet Request</param>
        /// <returns>AnnotationsGet Response</returns>
        public AnnotationsGetResponse AnnotationsGetJSON(AnnotationsGetRequest request)
        {
            // JSON entry point for the same AnnotationsGet operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.AnnotationsGet(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new AnnotationsGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AnnotationsGet", exc, request));
            }
        }
        #endregion AnnotationsGet

        #region AnnotationsUpdate
        /// <summary>Updates the annotations of a document.</summary>
        /// <param name="request">AnnotationsUpdateRequest</param>
        /// <returns>AnnotationsUpdateResponse</returns>
        public AnnotationsUpdateResponse AnnotationsUpdate(AnnotationsUpdateRequest request)
        {

            // Every exception is turned into an AnnotationsUpdateResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.AnnotationsUpdate(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new AnnotationsUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AnnotationsUpdate", exc, request));
            }
        }
        /// <summary>Updates the annotations of a document.</summary>
        /// <param name="request">AnnotationsUpdate Request</param>
        /// <returns>AnnotationsUpdate Response</returns>
        public AnnotationsUpdateResponse AnnotationsUpdateJSON(AnnotationsUpdateRequest request)
        {
            // JSON entry point for the same AnnotationsUpdate operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.AnnotationsUpdate(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new AnnotationsUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("AnnotationsUpdate", exc, request));
            }
        }
        #endregion AnnotationsUpdate

        #region TestDocumentExists

        /// <summary>Tests for the existance of the doc(s) in a folder by the indices.</summary>
        /// <param name="request">TestDocumentExistsRequest Request</param>
        /// <returns>TestDocumentExists Response</returns>
        public TestDocumentExistsResponse TestDocumentExists(TestDocumentExistsRequest request)
        {

            // Every exception is turned into a TestDocumentExistsResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.TestDocumentExists(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new TestDocumentExistsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("TestDocumentExists", exc, request));
            }
        }
        /// <summary>Tests for the existance of the doc(s) in a folder by the indices.</summary>
        /// <param name="request">TestDocumentExistsRequest Request</param>
        /// <returns>TestDocumentExists Response</returns>
        public TestDocumentExistsResponse TestDocumentExistsJSON(TestDocumentExistsRequest request)
        {
            // JSON entry point for the same TestDocumentExists operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.TestDocumentExists(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                // The operation name passed here carries the JSON suffix, so faults from this
                // endpoint can be told apart from the plain one.
                return new TestDocumentExistsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("TestDocumentExistsJSON", exc, request));
            }
        }
        #endregion TestDocumentExists

        #region DocumentGetProperties
        /// <summary>Retrieves the properties of a docment.</summary>
        /// <param name="request">DocumentGetPropertiesRequest</param>
        /// <returns>DocumentGetPropertiesRespond</returns>
        public DocumentGetPropertiesRespond DocumentGetProperties(DocumentGetPropertiesRequest request)
        {

            // Every exception is turned into a DocumentGetPropertiesRespond carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.DocumentGetProperties(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new DocumentGetPropertiesRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetProperties", exc, request));
            }
        }
        /// <summary>Retrieves the properties of a document.</summary>
        /// <param name="request">DocumentGetProperties Request</param>
        /// <returns>DocumentGetProperties Respond</returns>
        public DocumentGetPropertiesRespond DocumentGetPropertiesJSON(DocumentGetPropertiesRequest request)
        {
            // JSON entry point for the same DocumentGetProperties operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.DocumentGetProperties(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new DocumentGetPropertiesRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetPropertiesJSON", exc, request));
            }
        }
        #endregion DocumentGetProperties

        #region QueryGet
        /// <summary>Retrieves a query of folders that are available to the user.</summary>
        /// <param name="request">QueryGetRequest</param>
        /// <returns>QueryGetResponse</returns>
        public QueryGetResponse QueryGet(QueryGetRequest request)
        {

            // Every exception is turned into a QueryGetResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.QueryGet(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new QueryGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryGet", exc, request));
            }
        }
        /// <summary>Retrieves a query of folders that are available to the user.</summary>
        /// <param name="request">QueryGet Request</param>
        /// <returns>QueryGet Response</returns>
        public QueryGetResponse QueryGetJSON(QueryGetRequest request)
        {
            // JSON entry point for the same QueryGet operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.QueryGet(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new QueryGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("QueryGetJSON", exc, request));
            }
        }
        #endregion QueryGet

        #region FederatedQueryGet
        /// <summary>Retrieves a query of folders that are available to the user.</summary>
        /// <param name="request">FederatedQueryGetRequest</param>
        /// <returns>FederatedQueryGetResponse</returns>
        public FederatedQueryGetResponse FederatedQueryGet(FederatedQueryGetRequest request)
        {

            // Every exception is turned into a FederatedQueryGetResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FederatedQueryGet(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new FederatedQueryGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FederatedQueryGet", exc, request));
            }
        }
        /// <summary>Retrieves a query of folders accross datasets that are available to the user.</summary>
        /// <param name="request">FederatedQueryGet Request</param>
        /// <returns>FederatedQueryGet Response</returns>
        public FederatedQueryGetResponse FederatedQueryGetJSON(FederatedQueryGetRequest request)
        {
            // JSON entry point for the same FederatedQueryGet operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FederatedQueryGet(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new FederatedQueryGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FederatedQueryGetJSON", exc, request));
            }
        }
        #endregion FederatedQueryGet

        #region PickListValidateData
        /// <summary>Validate the value in a dataset's column against the list of picklists.</summary>
        /// <param name="request">Value in a dataset's column to be validated.</param>
        /// <returns>PickListValidateDataResult</returns>
        public PickListValidateDataRespond PickListValidateData(PickListValidateDataRequest request)
        {

            // Every exception is turned into a PickListValidateDataRespond carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.PickListValidateData(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new PickListValidateDataRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PickListValidateData", exc, request));
            }
        }
        /// <summary>Validate the value in a dataset's column against the list of picklists.</summary>
        /// <param name="request">Value in a dataset's column to be validated.</param>
        /// <returns>PickListValidateDataResult</returns>
        public PickListValidateDataRespond PickListValidateDataJSON(PickListValidateDataRequest request)
        {
            // JSON entry point for the same PickListValidateData operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.PickListValidateData(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new PickListValidateDataRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PickListValidateDataJSON", exc, request));
            }
        }
        #endregion PickListValidateData

        #region FolderCreate
        /// <summary>Creates a new folder with the given unique indices.</summary>
        /// <param name="request">FolderCreate Addin Request</param>
        /// <returns>FolderCreateResponse</returns>
        public FolderCreateResponse FolderCreate(FolderCreateRequest request)
        {

            // Every exception is turned into a FolderCreateResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FolderCreate(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new FolderCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderCreate", exc, request));
            }
        }
        /// <summary>Creates a new folder with the given unique indices.</summary>
        /// <param name="request">FolderCreate Addin Request</param>
        /// <returns>FolderCreateResponse</returns>
        public FolderCreateResponse FolderCreateJSON(FolderCreateRequest request)
        {
            // JSON entry point for the same FolderCreate operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FolderCreate(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new FolderCreateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderCreateJSON", exc, request));
            }
        }
        #endregion FolderCreate

        #region FolderUpdate
        /// <summary>Updates the index values for an existing folder.</summary>
        /// <param name="request">FolderUpdate Request</param>
        /// <returns>FolderUpdateResponse</returns>
        public FolderUpdateResponse FolderUpdate(FolderUpdateRequest request)
        {

            // Every exception is turned into a FolderUpdateResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FolderUpdate(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new FolderUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderUpdate", exc, request));
            }
        }

        /// <summary>Updates the index values for an existing folder.</summary>
        /// <param name="request">FolderUpdate Request</param>
        /// <returns>FolderUpdateResponse</returns>
        public FolderUpdateResponse FolderUpdateJSON(FolderUpdateRequest request)
        {
            // JSON entry point for the same FolderUpdate operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FolderUpdate(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new FolderUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderUpdateJSON", exc, request));
            }
        }
        #endregion FolderUpdate

        #region FolderDelete
        /// <summary>Deletes an existing folder.</summary>
        /// <param name="request">FolderDelete Request</param>
        /// <returns>FolderDeleteResponse</returns>
        public FolderDeleteResponse FolderDelete(FolderDeleteRequest request)
        {

            // Every exception is turned into a FolderDeleteResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FolderDelete(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new FolderDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderDelete", exc, request));
            }
        }

        /// <summary>Deletes an existing folder.</summary>
        /// <param name="request">FolderDelete Request</param>
        /// <returns>FolderDeleteResponse</returns>
        public FolderDeleteResponse FolderDeleteJSON(FolderDeleteRequest request)
        {
            // JSON entry point for the same FolderDelete operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FolderDelete(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new FolderDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderDeleteJSON", exc, request));
            }
        }
        #endregion FolderDelete

        #region FolderFTReindex
        /// <summary>Re-index a folder's documents into the Full Text database.</summary>
        /// <param name="request">FolderFTReindex Request</param>
        /// <returns>void</returns>
        public void FolderFTReindex(FolderFTReindexRequest request)
        {

            // This operation returns nothing, so the caller gets no response object whether or not
            // the re-index succeeds.
            try
            {
                var serviceOperations = new ServiceOperations();
                serviceOperations.FolderFTReindex(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                // The password is still cleared on the caller's request object before the fault is
                // built.
                new FolderFTReindexResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderFTReindex", exc, request));
            }
        }
        /// <summary>Re-index a folder's documents into the Full Text database.</summary>
        /// <param name="request">FolderFTReindex Request</param>
        /// <returns>void</returns>
        public void FolderFTReindexJSON(FolderFTReindexRequest request)
        {
            // JSON entry point for the same FolderFTReindex operation; it also returns nothing.
            try
            {
                var serviceOperations = new ServiceOperations();
                serviceOperations.FolderFTReindex(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                new FolderFTReindexResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderFTReindexJSON", exc, request));
            }
        }
        #endregion FolderFTReindex

        #region FolderPurge
        /// <summary>Purges an existing folder.</summary>
        /// <param name="request">FolderPurge Request</param>
        /// <returns>FolderPurgeResponse</returns>
        public FolderPurgeResponse FolderPurge(FolderPurgeRequest request)
        {

            // Every exception is turned into a FolderPurgeResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FolderPurge(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new FolderPurgeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderPurge", exc, request));
            }
        }

        /// <summary>Purges an existing folder.</summary>
        /// <param name="request">FolderPurge Request</param>
        /// <returns>FolderPurgeResponse</returns>
        public FolderPurgeResponse FolderPurgeJSON(FolderPurgeRequest request)
        {
            // JSON entry point for the same FolderPurge operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.FolderPurge(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new FolderPurgeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FolderPurgeJSON", exc, request));
            }
        }
        #endregion FolderPurge


        #region OutputDocument

        /// <summary>Fetches the requested document and wraps it in a format for output on the current platform.</summary>
        /// <param name="request">OutputDocument Request</param>
        /// <returns>OutputDocument Response</returns>
        public OutputDocumentResponse OutputDocument(OutputDocumentRequest request)
        {

            // Every exception is turned into an OutputDocumentResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.OutputDocument(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new OutputDocumentResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("OutputDocument", exc, request));
            }
        }

        /// <summary>Fetches the requested document and wraps it in a format for output on the current platform.</summary>
        /// <param name="request">OutputDocument Request</param>
        /// <returns>OutputDocument Response</returns>
        public OutputDocumentResponse OutputDocumentJSON(OutputDocumentRequest request)
        {
            // JSON entry point for the same OutputDocument operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.OutputDocument(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new OutputDocumentResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("OutputDocumentJSON", exc, request));
            }
        }
        #endregion OutputDocument



        #region PrintDocument

        /// <summary>Fetches the requested document and wraps it in a format for printing.</summary>
        /// <param name="request">PrintDocument Request</param>
        /// <returns>PrintDocument Response</returns>
        public OutputDocumentResponse PrintDocument(OutputDocumentRequest request)
        {

            // Printing uses the same request and response types as OutputDocument but calls a
            // separate backend operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.PrintDocument(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                // The fault is reported under the PrintDocument name even though the response type
                // is OutputDocumentResponse.
                return new OutputDocumentResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PrintDocument", exc, request));
            }
        }

        /// <summary>Fetches the requested document and wraps it in a format for printing.</summary>
        /// <param name="request">PrintDocument Request</param>
        /// <returns>PrintDocument Response</returns>
        public OutputDocumentResponse PrintDocumentJSON(OutputDocumentRequest request)
        {
            // JSON entry point for the same PrintDocument operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.PrintDocument(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new OutputDocumentResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("PrintDocumentJSON", exc, request));
            }
        }
        #endregion PrintDocument


        #region EmailDocument

        /// <summary>Sends email message with one or more attachments.</summary>
        /// <param name="request">EmailDocument Request</param>
        /// <returns>EmailDocument Response</returns>
        public EmailDocumentResponse EmailDocument(EmailDocumentRequest request)
        {

            // Every exception is turned into an EmailDocumentResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.EmailDocument(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new EmailDocumentResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailDocument", exc, request));
            }
        }

        /// <summary>Sends email message with one or more attachments.</summary>
        /// <param name="request">EmailDocument Request</param>
        /// <returns>EmailDocument Response</returns>
        public EmailDocumentResponse EmailDocumentJSON(EmailDocumentRequest request)
        {
            // JSON entry point for the same EmailDocument operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.EmailDocument(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new EmailDocumentResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("EmailDocumentJSON", exc, request));
            }
        }
        #endregion EmailDocument



        #region RedactDocument

        /// <summary>Fetches the requested document and redacts it per the given list of blocks.</summary>
        /// <param name="request">RedactDocument Request</param>
        /// <returns>RedactDocument Response</returns>
        public RedactDocumentResponse RedactDocument(RedactDocumentRequest request)
        {

            // Every exception is turned into a RedactDocumentResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.RedactDocument(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new RedactDocumentResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("RedactDocument", exc, request));
            }
        }

        /// <summary>Fetches the requested document and redacts it per the given list of blocks.</summary>
        /// <param name="request">RedactDocument Request</param>
        /// <returns>RedactDocument Response</returns>
        public RedactDocumentResponse RedactDocumentJSON(RedactDocumentRequest request)
        {
            // JSON entry point for the same RedactDocument operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.RedactDocument(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new RedactDocumentResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("RedactDocumentJSON", exc, request));
            }
        }
        #endregion RedactDocument

        #region ImageEnhanceDocumentPage

        /// <summary>Attempting to enhance the image or images.</summary>
        /// <param name="request">ImageEnhanceDocumentPage Request</param>
        /// <returns>ImageEnhanceDocumentPage Response</returns>
        public ImageEnhanceDocumentPageResponse ImageEnhanceDocumentPages(ImageEnhanceDocumentPageRequest request)
        {

            // The service method name differs from the backend name, DocumentImageEnhancePages.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.DocumentImageEnhancePages(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new ImageEnhanceDocumentPageResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ImageEnhanceDocumentPage", exc, request));
            }
        }

        /// <summary>Attempting to enhance the image or images.</summary>
        /// <param name="request">ImageEnhanceDocumentPage Request</param>
        /// <returns>ImageEnhanceDocumentPage Response</returns>
        public ImageEnhanceDocumentPageResponse ImageEnhanceDocumentPagesJSON(ImageEnhanceDocumentPageRequest request)
        {
            // JSON entry point for the same image enhancement operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.DocumentImageEnhancePages(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new ImageEnhanceDocumentPageResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("ImageEnhanceDocumentPageJSON", exc, request));
            }
        }
        #endregion ImageEnhanceDocumentPage

        #region RotateDocumentPage

        /// <summary>Attempting to rotate the image or images.</summary>
        /// <param name="request">RotateDocumentPage Request</param>
        /// <returns>RotateDocumentPage Response</returns>
        public RotateDocumentPageResponse RotateDocumentPage(RotateDocumentPageRequest request)
        {

            // Every exception is turned into a RotateDocumentPageResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.DocumentRotatePage(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new RotateDocumentPageResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("RotateDocumentPage", exc, request));
            }
        }

        /// <summary>Attempting to rotate the image or images.</summary>
        /// <param name="request">RotateDocumentPage Request</param>
        /// <returns>RotateDocumentPage Response</returns>
        public RotateDocumentPageResponse RotateDocumentPageJSON(RotateDocumentPageRequest request)
        {
            // JSON entry point for the same single-page rotation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.DocumentRotatePage(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new RotateDocumentPageResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("RotateDocumentPageJSON", exc, request));
            }
        }

        /// <summary>Attempting to rotate the image or images.</summary>
        /// <param name="request">RotateDocumentBatchPages Request</param>
        /// <returns>RotateDocumentPage Response</returns>
        public RotateDocumentPageResponse RotateDocumentBatchPages(RotateDocumentBatchPagesRequest request)
        {

            // Batch rotation takes its own request type but answers with the single-page response
            // type.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.DocumentRotateBatchPages(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new RotateDocumentPageResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("RotateDocumentPage", exc, request));
            }
        }

        /// <summary>Attempting to rotate the image or images.</summary>
        /// <param name="request">RotateDocumentBatchPages Request</param>
        /// <returns>RotateDocumentPage Response</returns>
        public RotateDocumentPageResponse RotateDocumentBatchPagesJSON(RotateDocumentBatchPagesRequest request)
        {
            // JSON entry point for the same batch rotation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.DocumentRotateBatchPages(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new RotateDocumentPageResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("RotateDocumentBatchPagesJSON", exc, request));
            }
        }
        #endregion RotateDocumentPage



        #region SimpleQuerySave
        /// <summary>Save the provided query to the server.</summary>
        /// <param name="request">SimpleQuerySave Addin Request</param>
        /// <returns>SimpleQuerySaveResponse</returns>
        public SimpleQuerySaveResponse SimpleQuerySave(SimpleQuerySaveRequest request)
        {

            // Every exception is turned into a SimpleQuerySaveResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.SimpleQuerySave(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new SimpleQuerySaveResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SimpleQuerySave", exc, request));
            }
        }
        /// <summary>Save the provided query to the server..</summary>
        /// <param name="request">SimpleQuerySave Request</param>
        /// <returns>SimpleQuerySave Response</returns>
        public SimpleQuerySaveResponse SimpleQuerySaveJSON(SimpleQuerySaveRequest request)
        {
            // JSON entry point for the same SimpleQuerySave operation.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.SimpleQuerySave(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new SimpleQuerySaveResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SimpleQuerySaveJSON", exc, request));
            }
        }
        #endregion SimpleQuerySave

        #region DocumentGet
        /// <summary>Fetches the requested documents from the directory.</summary>
        /// <param name="request">Fetch Documents Request</param>
        /// <returns>Fetch Document Response</returns>
        public DocumentGetResponse DocumentGet(DocumentGetRequest request)
        {
            // Unlike the other operations in this class, DocumentGet has only this one entry
            // point. Every exception is turned into a DocumentGetResponse carrying a fault.
            try
            {
                var serviceOperations = new ServiceOperations();
                return serviceOperations.DocumentGet(request);
            }
            catch (System.Exception exc)
            {
                //Clear the password before returning exception message.
                request.UserInfo.Password = "";
                return new DocumentGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGet", exc, request));
            }
        }
        #endregion DocumentGet
        #endregion Methods

    }
}
