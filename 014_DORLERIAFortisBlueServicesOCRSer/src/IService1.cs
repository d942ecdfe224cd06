using System.ServiceModel;

namespace DORLERIA.FortisBlue.Services.OCRService
{
    /// <summary>
    /// The contract of the service's endpoint; its operations are those of IOCRService, which the
    /// clients' IService1 contracts (002 ServiceReference1..5) inherit too.
    /// </summary>
    [ServiceContract]
    public interface IService1 : Server.OCR.IOCRService
    {
    }
}
