using System;
using System.Collections.Generic;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Server.DataContracts;
using PageAnnotations = DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations;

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
        /// The DocumentReorderPages operation will enable a third party to reorder one or more
        /// pages by moving those pages to a given location.  That location may be before or
        /// immediately after the specified destination page.
        /// </summary>
        /// <param name="request">This <paramref name="request"/> object will contain the
        /// identity of the <paramref name="DatabaseID"/> and <paramref name="DocumentID"/>
        /// identifying the document with the <paramref name="StartPageNumber"/>,
        /// <paramref name="EndPageNumber"/> and <paramref name="DestPageNumber"/> to
        /// control the move process.  The documents being reorederd need not be the same, in
        /// fact the documents can be source documents of a given Queue or Package.
        /// </param>
        /// <returns>Should the operation succeed then a simple success will be returned
        /// within the <paramref name="ResultInfo"/> of the response.</returns>
        public DocumentReorderPagesResponse DocumentReorderPages(DocumentReorderPagesRequest request)
        {
            // Moves the page range StartPageNumber to EndPageNumber next to DestPageNumber, before
            // or after it as set by ReorderBefore.
            DocumentReorderPagesResponse response = new DocumentReorderPagesResponse();
            ResultInfo result = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);

            nDocument.ReorderPages(request.DatabaseID, request.DocumentID, request.FileIDs, request.StartPageNumber, request.EndPageNumber, request.DestPageNumber, request.ReorderBefore);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            // Unlike the other handlers, this one does not create a new UserInfo first. The result
            // is the same, because the request's object is returned in either case.
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nDocument.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;


            return response;
        }

        /// <summary>
        /// The DocumentChangeType operation enables clients to change the type and reclassify the identified
        /// document.  The user must have sufficient permissions to access this document and perform this
        /// reclassification operation.  Note that the new Version is created, regardless of the previously
        /// run document capture template.
        /// </summary>
        /// <param name="request">This <paramref name="request"/> object will include essential identity
        /// information such as the <paramref name="DatabaseID"/> and <paramref name="ID"/> for the document
        /// that should be reclassified.  The <paramref name="DocType"/> will indicate the new classification
        /// and finally, the <paramref name="FieldGroupData"/> and <paramref name="FieldData"/> information
        /// will enable the server to know what fields and values should be associated with the new document
        /// type.</param>
        /// <returns>If this operation was successful then the client may assume that the OperationInfo
        /// details will include the <paramref name="ResultCode"/> and the <paramref name="ResultDetails"/>
        /// indicating success.
        /// </returns>
        public DocumentChangeTypeResponse DocumentChangeType(DocumentChangeTypeRequest request)
        {
            DocumentChangeTypeResponse response = new DocumentChangeTypeResponse();
            ResultInfo result = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);
            // Field groups are converted before any OAL call, so a conversion failure leaves the
            // document unchanged.
            DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData[] tempFieldGroupData = convertToOALFieldGroups(request.FieldGroupData);

            // Empty GUIDs are passed when no NewLocation is given, leaving the choice of location
            // to the OAL.
            Guid destDatabaseID = Guid.Empty;
            Guid destContainerID = Guid.Empty;
            if (request.NewLocation != null)
            {
                destDatabaseID = request.NewLocation.DatabaseID;
                destContainerID = request.NewLocation.ContainerID;
            }
            // The annotation arrays stay null unless the request holds at least one entry, and
            // that null decides whether the second update runs.
            PageAnnotations[] oalPageAnnoArray = null;
            PageAnnotations[] oalRedactionArray = null;
            PageAnnotations[] oalPageAnnoArrayOut = null;

            if (request.PageAnnotations != null && request.PageAnnotations.Length > 0)
            {
                oalPageAnnoArray = ConvertWCFAnnotationsToServer(request.PageAnnotations);
            }

            if (request.Redactions != null && request.Redactions.Length > 0)
            {
                oalRedactionArray = ConvertWCFAnnotationsToServer(request.Redactions);
            }

            // The type change creates a new version, and later steps must work on its ID rather
            // than on request.VersionID.
            response.NewVersionID = nDocument.ChangeDocumentType(request.DatabaseID, request.VersionID, request.NewTypeID,
                                      destDatabaseID, destContainerID, request.FieldData, tempFieldGroupData);

            // Annotations and redactions are applied to the new version, and the returned ID
            // replaces NewVersionID. The update uses destDatabaseID, or the request's database
            // when no NewLocation was sent.
            if (oalPageAnnoArray != null ||
                oalRedactionArray != null)
            {
                response.NewVersionID = nDocument.UpdateDocumentAnnotationAndFields(destDatabaseID == Guid.Empty ? request.DatabaseID : destDatabaseID, response.NewVersionID,
                                                   null, oalPageAnnoArray, oalRedactionArray, out oalPageAnnoArrayOut);
            }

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
