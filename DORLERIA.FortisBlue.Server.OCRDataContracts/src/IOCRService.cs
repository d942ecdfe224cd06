using System.ServiceModel;
using DORLERIA.FortisBlue.Server.OCRDataContracts;

namespace DORLERIA.FortisBlue.Server.OCR
{
    /// <summary>
    /// The operations of one OCR server. The service (014) and each of its clients (002
    /// ServiceReference1..5) implement it, and their IService1 contracts inherit these operations.
    /// </summary>
    [ServiceContract]
    public interface IOCRService
    {
        [OperationContract]
        IsOcrEngineBusyRespose IsOcrEngineBusy(IsOcrEngineBusyRequest request);

        [OperationContract]
        void SetBusy(SetBusyRequest request);

        [OperationContract]
        OcrFullPageRespose OcrFullPage(OcrFullPageRequest request);

        [OperationContract]
        OcrImageRespose OcrImage(OcrImageRequest request);

        [OperationContract]
        OcrZoneRespose OcrZone(OcrZoneRequest request);

        [OperationContract]
        OcrMICRZoneRespose OcrMICRZone(OcrMICRZoneRequest request);

        [OperationContract]
        OcrMICRFullPageRespose OcrMICRFullPage(OcrMICRFullPageRequest request);

        [OperationContract]
        OcrBarcodeZoneRespose OcrBarcodeZone(OcrBarcodeZoneRequest request);

        [OperationContract]
        OcrBarcodeFullPageRespose OcrBarcodeFullPage(OcrBarcodeFullPageRequest request);
    }
}
