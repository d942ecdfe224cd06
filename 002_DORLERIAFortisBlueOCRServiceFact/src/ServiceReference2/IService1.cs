namespace DORLERIA.FortisBlue.OCRServiceFactory.ServiceReference2 {
    
    
    /// <summary>
    /// The contract of OCR server 2's endpoint (the service's IService1); its operations are those of IOCRService.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference2.IService1")]
    public interface IService1 : DORLERIA.FortisBlue.Server.OCR.IOCRService {
    }
}
