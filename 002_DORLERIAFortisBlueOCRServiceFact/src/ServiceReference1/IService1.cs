namespace DORLERIA.FortisBlue.OCRServiceFactory.ServiceReference1 {
    
    
    /// <summary>
    /// The contract of OCR server 1's endpoint (the service's IService1); its operations are those of IOCRService.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IService1")]
    public interface IService1 : DORLERIA.FortisBlue.Server.OCR.IOCRService {
    }
}
