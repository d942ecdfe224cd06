using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;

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
        /// The DocumentInsertPage operation will enable a third party to insert one or more
        /// pages into an exisitng document at the specified insert position within the
        /// identified document version.
        /// </summary>
        /// <param name="request">This <paramref name="request"/> object will contain the
        /// identity of the <paramref name="VersionID"/> and <paramref name="DatabaseID"/>
        /// along with additional <paramref name="FileInfo"/> and file details for all files
        /// that will need to be added to this identified document.  Users must be authorized
        /// to update this document.
        /// </param>
        /// <returns>Should the operation succeed then a simple success will be returned
        /// within the <paramref name="ResultInfo"/> of the response.</returns>
        public DocumentInsertPageResponse DocumentInsertPage(DocumentInsertPageRequest request)
        {
            DocumentInsertPageResponse response = new DocumentInsertPageResponse();
            ResultInfo result = new ResultInfo();
            // Every handler in this class builds its own NOAL instance from request.UserInfo, so
            // nothing is shared between calls.
            NOAL nDocument = new NOAL(request.UserInfo);
            //Insert pages first
            nDocument.InsertPages(request.DatabaseID, request.VersionID, request.FileInfo, request.InsertPage, request.InsertBefore);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            response.UserInfo.Password = "";
            // The result is attached only after the OAL call returns, so a success response means
            // the insert completed without throwing.
            response.ResultInfo = result;

            return response;
        }

        /// <summary>
        /// The DocumentReplacePage operation will enable a third party to replace an existing
        /// page within a single page file or multiple page file with the provided file.
        /// </summary>
        /// <param name="request">This <paramref name="request"/> object will contain the
        /// identity of the <paramref name="DatabaseID"/> and <paramref name="VersionID"/>
        /// of the document along with the <paramref name="InsertPage"/> number and the
        /// briefcast <paramref name="FileInfo"/> that will be sent over to accompany the
        /// process.  Users must be authorized to update the specified document.
        /// </param>
        /// <returns>Should the operation succeed then a simple success will be returned
        /// within the <paramref name="ResultInfo"/> of the response.</returns>
        public DocumentReplacePageResponse DocumentReplacePage(DocumentReplacePageRequest request)
        {
            DocumentReplacePageResponse response = new DocumentReplacePageResponse();
            // Here the NOAL instance is created before the ResultInfo. The order has no effect
            // because neither depends on the other.
            NOAL nDocument = new NOAL(request.UserInfo);

            ResultInfo result = new ResultInfo();
            // InsertPage names the page to replace, not an insertion point. The supplied FileInfo
            // provides the new content.
            nDocument.ReplacePages(request.DatabaseID, request.VersionID, request.FileInfo, request.InsertPage);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }

        /// <summary>
        /// The DocumentReplacePageByID operation will allow a caller to replace a page
        /// with another page elsewhere in the NorlaNex system at the specified source.
        /// </summary>
        /// <param name="request">This <paramref name="request"/> object will contain the
        /// identity of the <paramref name="DatabaseID"/> and <paramref name="VersionID"/>
        /// of the document along with the <paramref name="PageFileID"/> that will be sent
        /// over to accompany the process.  Users must be authorized to update the
        /// specified document and source.
        /// </param>
        /// <returns>Should the operation succeed then a simple success will be returned
        /// within the <paramref name="ResultInfo"/> of the response.</returns>
        public DocumentReplacePageByIDResponse DocumentReplacePageByID(DocumentReplacePageByIDRequest request)
        {
            DocumentReplacePageByIDResponse response = new DocumentReplacePageByIDResponse();
            ResultInfo result = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);

            // The page is replaced by the stored page PageFileID rather than by uploaded content.
            // FileInfo is still passed through to the OAL.
            nDocument.ReplacePagesByID(request.DatabaseID, request.VersionID, request.FileInfo, request.PageFileID);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }

        /// <summary>
        /// The DocumentReplaceDocument operation will enable a third party to replace the existing
        /// document with all of the pages from the provided document.  This can be multiple pages.
        /// </summary>
        /// <param name="request">This <paramref name="request"/> object will contain the
        /// identity of the <paramref name="DatabaseID"/> and <paramref name="VersionID"/>
        /// of the document along with the <paramref name="FileInfo"/> that will be sent
        /// over to accompany the process.  Users must be authorized to update the
        /// specified document.
        /// </param>
        /// <returns>Should the operation succeed then a simple success will be returned
        /// within the <paramref name="ResultInfo"/> of the response.</returns>
        public DocumentReplaceDocumentResponse DocumentReplaceDocument(DocumentReplaceDocumentRequest request)
        {
            DocumentReplaceDocumentResponse response = new DocumentReplaceDocumentResponse();
            NOAL nDocument = new NOAL(request.UserInfo);

            ResultInfo result = new ResultInfo();


            // The whole content of the version is replaced by the pages in FileInfo, which may be
            // several.
            nDocument.ReplaceDocument(request.DatabaseID, request.VersionID, request.FileInfo);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;


            return response;
        }

        /// <summary>
        /// The DocumentExtractAttachments operation will enable a third party to extract the
        /// attachments associated with the identified page and store those attachments into
        /// the system as new documents.
        /// </summary>
        /// <param name="request">This <paramref name="request"/> object will contain the
        /// identity of the <paramref name="DatabaseID"/> and <paramref name="VersionID"/>
        /// of the document along with the <paramref name="PageNumber"/> value to specify
        /// which page of the document should be checked.  Users must be authorized to
        /// update the specified document.
        /// </param>
        /// <returns>Should the operation succeed then a simple success will be returned
        /// within the <paramref name="ResultInfo"/> of the response.</returns>
        public DocumentExtractAttachmentsResponse DocumentExtractAttachments(DocumentExtractAttachmentsRequest request)
        {
            DocumentExtractAttachmentsResponse response = new DocumentExtractAttachmentsResponse();
            // This ResultInfo is named resultCode but is used the same way as result in the other
            // handlers.
            ResultInfo resultCode = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);


            // Only the page given by PageNumber is examined. Any new documents created from its
            // attachments are not returned in the response.
            nDocument.ExtractAttachments(request.DatabaseID, request.VersionID, request.PageNumber);
            resultCode.ResultCode = "0";
            resultCode.ResultDetail = "Success";
            resultCode.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultCode;

            return response;
        }

        /// <summary>
        /// The DocumentExtractEmbeddedImages operation will enable a third party to extract the
        /// embedded images associated with the identified page and store those attachments into
        /// the system as new documents.
        /// </summary>
        /// <param name="request">This <paramref name="request"/> object will contain the
        /// identity of the <paramref name="DatabaseID"/> and <paramref name="VersionID"/>
        /// of the document along with the <paramref name="PageNumber"/> value to specify
        /// which page of the document should be checked.  Users must be authorized to
        /// update the specified document.
        /// </param>
        /// <returns>Should the operation succeed then a simple success will be returned
        /// within the <paramref name="ResultInfo"/> of the response.</returns>
        public DocumentExtractAttachmentsResponse DocumentExtractEmbeddedImages(DocumentExtractAttachmentsRequest request)
        {
            DocumentExtractAttachmentsResponse response = new DocumentExtractAttachmentsResponse();

            ResultInfo resultCode = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);

            nDocument.ExtractEmbeddedImages(request.DatabaseID, request.VersionID, request.PageNumber);
            resultCode.ResultCode = "0";
            resultCode.ResultDetail = "Success";
            resultCode.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultCode;

            return response;
        }

        /// <summary>
        /// The DocumentDeletePage operation will enable a third party to delete the
        /// specified page from the given document version.
        /// </summary>
        /// <param name="request">This <paramref name="request"/> object will contain the
        /// identity of the <paramref name="DatabaseID"/> and <paramref name="VersionID"/>
        /// of the document along with the <paramref name="PageNumber"/> number and the
        /// <paramref name="IsIndex"/> boolean to determine if the PageNumber is a single
        /// page or an index entry.
        /// </param>
        /// <returns>Should the operation succeed then a simple success will be returned
        /// within the <paramref name="ResultInfo"/> of the response.</returns>
        public DocumentDeletePageResponse DocumentDeletePage(DocumentDeletePageRequest request)
        {
            DocumentDeletePageResponse response = new DocumentDeletePageResponse();
            ResultInfo result = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);

            // IsIndex tells the OAL whether PageNumber is a single page or an index entry.
            nDocument.DeletePage(request.DatabaseID, request.VersionID, request.PageNumber, request.IsIndex);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }
    }
}
