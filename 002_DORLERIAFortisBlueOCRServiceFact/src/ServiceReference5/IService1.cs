namespace DORLERIA.FortisBlue.OCRServiceFactory.ServiceReference5 {
    
    
    /// <summary>
    /// The contract of OCR server 5's endpoint (the service's IService1); its operations are those of IOCRService.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference5.IService1")]
    public interface IService1 : DORLERIA.FortisBlue.Server.OCR.IOCRService {
    }
}
