using System.ServiceModel;
using DORLERIA.FortisBlue.Server.RenditionDataContracts;

namespace DORLERIA.FortisBlue.Server.Rendition
{
    /// <summary>
    /// The conversion operations of the rendition service (037), one per call of the Stellent
    /// wrapper (017). Its clients (RenditionFactoryManager) call them through this contract.
    /// </summary>
    [ServiceContract]
    public interface IStellentService
    {
        [OperationContract]
        StellentExportToImageFileResponse StellentExportToImageFile(StellentExportToImageFileRequest request);

        [OperationContract]
        StellentExportToImageFileExResponse StellentExportToImageFileEx(StellentExportToImageFileExRequest request);

        [OperationContract]
        StellentGetNativeDocTypeResponse StellentGetNativeDocType(StellentGetNativeDocTypeRequest request);

        [OperationContract]
        StellentExportTextToFileResponse StellentExportTextToFile(StellentExportTextToFileRequest request);

        [OperationContract]
        StellentExportPageInfoFileResponse StellentExportPageInfoFile(StellentExportPageInfoFileRequest request);

        [OperationContract]
        StellentExportToImageFileWithHitHighlightsResponse StellentExportToImageFileWithHitHighlights(StellentExportToImageFileWithHitHighlightsRequest request);
    }
}
