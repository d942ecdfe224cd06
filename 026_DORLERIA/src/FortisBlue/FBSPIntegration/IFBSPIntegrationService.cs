using System;
using System.ServiceModel;
using DORLERIA.FortisBlue.Server.FBSPIntegrationContracts;

namespace DORLERIA.FortisBlue.FBSPIntegration
{
    /// <summary>
    /// Service contract of the FB SPI Web services; each operation has a plain and a JSON twin.
    /// </summary>
    [ServiceContract]
    public interface IFBSPIntegrationService
    {
        /// <summary>
        /// Each operation comes as a plain name and a JSON-suffixed twin with the same request and
        /// response types. FBSPProxyClient implements this interface, so an operation added or
        /// renamed here must be added or renamed there as well.
        /// </summary>
        [OperationContract]
        FBSPListFolderGetListRespose FBSPListFolderGetList(FBSPListFolderGetListRequest request);

        /// <summary>
        /// The twin is a separate operation with its own name on the wire. Removing or renaming
        /// either member of a pair breaks the clients that call that name, even though the types
        /// are shared.
        /// </summary>
        [OperationContract]
        FBSPListFolderGetListRespose FBSPListFolderGetListJSON(FBSPListFolderGetListRequest request);

        [OperationContract]
        FBSPFolderTypesGetResponse FBSPListFolderGetTypes(FBSPFolderTypesGetRequest request);

        [OperationContract]
        FBSPFolderTypesGetResponse FBSPListFolderGetTypesJSON(FBSPFolderTypesGetRequest request);

        [OperationContract]
        FBSPFolderDocumentsGetListByTypeResponse FBSPFolderDocumentsGetListByType(FBSPFolderDocumentsGetListByTypeRequest request);

        [OperationContract]
        FBSPFolderDocumentsGetListByTypeResponse FBSPFolderDocumentsGetListByTypeJSON(FBSPFolderDocumentsGetListByTypeRequest request);

        [OperationContract]
        FBSPGetFileResponse FBSPGetFile(FBSPGetFileRequest request);

        [OperationContract]
        FBSPGetFileResponse FBSPGetFileJSON(FBSPGetFileRequest request);

        [OperationContract]
        FBSPGetAllTypesResponse FBSPGetAllTypes(FBSPGetAllTypesRequest request);

        [OperationContract]
        FBSPGetAllTypesResponse FBSPGetAllTypesJSON(FBSPGetAllTypesRequest request);

        [OperationContract]
        FBSPGetDocumentDataByURLResponse FBSPGetDocumentDataByURL(FBSPGetDocumentDataByURLRequest request);

        [OperationContract]
        FBSPGetDocumentDataByURLResponse FBSPGetDocumentDataByURLJSON(FBSPGetDocumentDataByURLRequest request);

        [OperationContract]
        FBSPSearchResponse FBSPSearch(FBSPSearchRequest request);

        [OperationContract]
        FBSPSearchResponse FBSPSearchJSON(FBSPSearchRequest request);

        [OperationContract]
        FBSPSharePointMapUsersResponse FBSPSharePointMapUsers(FBSPSharePointMapUsersRequest request);

        [OperationContract]
        FBSPSharePointMapUsersResponse FBSPSharePointMapUsersJSON(FBSPSharePointMapUsersRequest request);

        /// <summary>
        /// This operation carries password data in its request, like every operation here, and it
        /// travels over whatever binding the endpoint is configured with.
        /// </summary>
        [OperationContract]
        FBSPSharePointUpdateUserPasswordResponse FBSPSharePointUpdateUserPassword(FBSPSharePointUpdateUserPasswordRequest request);

        [OperationContract]
        FBSPSharePointUpdateUserPasswordResponse FBSPSharePointUpdateUserPasswordJSON(FBSPSharePointUpdateUserPasswordRequest request);

        [OperationContract]
        FBSPSharePointGetUserMapsResponse FBSPSharePointGetUserMaps(FBSPSharePointGetUserMapsRequest request);

        [OperationContract]
        FBSPSharePointGetUserMapsResponse FBSPSharePointGetUserMapsJSON(FBSPSharePointGetUserMapsRequest request);
    }
}
