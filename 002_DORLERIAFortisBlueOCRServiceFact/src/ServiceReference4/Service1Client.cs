namespace DORLERIA.FortisBlue.OCRServiceFactory.ServiceReference4 {
    using System.ServiceModel;
    using DORLERIA.FortisBlue.Server.OCR;
    using DORLERIA.FortisBlue.Server.OCRDataContracts;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Service1Client : System.ServiceModel.ClientBase<DORLERIA.FortisBlue.OCRServiceFactory.ServiceReference4.IService1>, DORLERIA.FortisBlue.OCRServiceFactory.ServiceReference4.IService1, DORLERIA.FortisBlue.Server.OCR.IOCRService {
        
        public Service1Client() {
        }
        
        public Service1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Service1Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public DORLERIA.FortisBlue.Server.OCRDataContracts.IsOcrEngineBusyRespose IsOcrEngineBusy(DORLERIA.FortisBlue.Server.OCRDataContracts.IsOcrEngineBusyRequest request) {
            return base.Channel.IsOcrEngineBusy(request);
        }
        
        public void SetBusy(DORLERIA.FortisBlue.Server.OCRDataContracts.SetBusyRequest request) {
            base.Channel.SetBusy(request);
        }
        
        public DORLERIA.FortisBlue.Server.OCRDataContracts.OcrFullPageRespose OcrFullPage(DORLERIA.FortisBlue.Server.OCRDataContracts.OcrFullPageRequest request) {
            return base.Channel.OcrFullPage(request);
        }
        
        public DORLERIA.FortisBlue.Server.OCRDataContracts.OcrImageRespose OcrImage(DORLERIA.FortisBlue.Server.OCRDataContracts.OcrImageRequest request) {
            return base.Channel.OcrImage(request);
        }
        
        public DORLERIA.FortisBlue.Server.OCRDataContracts.OcrZoneRespose OcrZone(DORLERIA.FortisBlue.Server.OCRDataContracts.OcrZoneRequest request) {
            return base.Channel.OcrZone(request);
        }
        
        public DORLERIA.FortisBlue.Server.OCRDataContracts.OcrMICRZoneRespose OcrMICRZone(DORLERIA.FortisBlue.Server.OCRDataContracts.OcrMICRZoneRequest request) {
            return base.Channel.OcrMICRZone(request);
        }
        
        public DORLERIA.FortisBlue.Server.OCRDataContracts.OcrMICRFullPageRespose OcrMICRFullPage(DORLERIA.FortisBlue.Server.OCRDataContracts.OcrMICRFullPageRequest request) {
            return base.Channel.OcrMICRFullPage(request);
        }
        
        public DORLERIA.FortisBlue.Server.OCRDataContracts.OcrBarcodeZoneRespose OcrBarcodeZone(DORLERIA.FortisBlue.Server.OCRDataContracts.OcrBarcodeZoneRequest request) {
            return base.Channel.OcrBarcodeZone(request);
        }
        
        public DORLERIA.FortisBlue.Server.OCRDataContracts.OcrBarcodeFullPageRespose OcrBarcodeFullPage(DORLERIA.FortisBlue.Server.OCRDataContracts.OcrBarcodeFullPageRequest request) {
            return base.Channel.OcrBarcodeFullPage(request);
        }
    }
}
