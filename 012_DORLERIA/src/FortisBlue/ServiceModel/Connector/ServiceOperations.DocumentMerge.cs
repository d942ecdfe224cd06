using System;
using DORLERIA.Fortis;
using DORLERIA.Fortis.Server.ResourceMgr;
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
        /// The DocumentMerge operation will enable a third party to merge multiple documents
        /// or source pages into a single document.  The destination may be at any location
        /// within the receiving document.
        /// </summary>
        /// <param name="request">This <paramref name="request"/> object will contain the
        /// identity of the <paramref name="VersionID"/> and <paramref name="DatabaseID"/> that
        /// represents the destination document and location along with the source document(s)
        /// identified by the ID and VersionID sent via the source document parameter.  Finally,
        /// the <paramref name="DeleteFromSource"/> will indicate if those pages (or whole document
        /// should be deleted or not.  The user must have authorization to update the destination
        /// document and delete from the source if a delete operation will be performed.
        /// </param>
        /// <returns>Should the operation succeed then a simple success will be returned
        /// within the <paramref name="ResultInfo"/> of the response.</returns>
        public DocumentMergeResponse DocumentMerge(DocumentMergeRequest request)
        {
            DocumentMergeResponse response = new DocumentMergeResponse();
            ResultInfo result = new ResultInfo();
            NOAL nDocument = new NOAL(request.UserInfo);

            // A single SourceVersionID takes priority over SourceVersionIDs. When neither is set,
            // the merge receives an empty source list, and a null SourceVersionIDs would throw on
            // the Length check.
            Guid[] tempGuidArray = new Guid[0];
            if (request.SourceVersionID != Guid.Empty)
            {
                tempGuidArray = new Guid[] { request.SourceVersionID };
            }
            else if (request.SourceVersionIDs.Length > 0)
            {
                tempGuidArray = request.SourceVersionIDs;
            }

            // Flags a merge where the destination version also appears among the sources. The flag
            // is passed to MergeDocument and also decides whether source pages are deleted
            // afterwards.
            bool sourceTargetSame = false;
            foreach (Guid g in tempGuidArray)
            {
                if (g == request.VersionID)
                {
                    sourceTargetSame = true;
                    break;
                }
            }

            // PageNumber 0 means whole documents. Merging a document into itself while deleting
            // the source is rejected before anything changes.
            if (sourceTargetSame && request.PageNumber == 0 && request.DeleteFromSource)
            {
                throw new OALSafeException(ResourceMgr.GetInstance().GetText("SameDocument"));
            }

            // The merge runs before any source deletion, so a failed merge leaves the sources
            // untouched.
            nDocument.MergeDocument(request.DatabaseID, request.VersionID, request.SourceDatabaseID, tempGuidArray, request.FileIds,
                                    request.InsertAtEnd, request.DeleteFromSource, request.PageNumber, request.PageOperation,
                                    request.DestPageNumber, request.PageLocation, sourceTargetSame);
            // Whole-document deletes (PageNumber 0) are not performed here, and neither are
            // deletes when source and target are the same. Both cases rely on the deleteFromSource
            // and sourceTargetSame arguments passed to MergeDocument.
            if (request.DeleteFromSource && !sourceTargetSame)
            {
                if (request.PageNumber != 0) //pages
                {
                    //delete pages from sources
                    foreach (Guid versionId in tempGuidArray)
                    {
                        // The same PageNumber is deleted from every source version, with IsIndex
                        // false.
                        nDocument.DeletePage(request.SourceDatabaseID, versionId, request.PageNumber, false);
                    }
                }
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
