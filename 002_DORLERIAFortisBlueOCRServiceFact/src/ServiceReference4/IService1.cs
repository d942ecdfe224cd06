namespace DORLERIA.FortisBlue.OCRServiceFactory.ServiceReference4 {
    
    
    /// <summary>
    /// The contract of OCR server 4's endpoint (the service's IService1); its operations are those of IOCRService.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference4.IService1")]
    public interface IService1 : DORLERIA.FortisBlue.Server.OCR.IOCRService {
    }
}
