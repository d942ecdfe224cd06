using System.Runtime.Serialization;
using DORLERIA.FortisBlue.DataContracts;

namespace WebflowServiceProxy.WebflowScheduledWebServices {
    
    /// <summary>
    /// The client side of the Webflow Windows service's operations (WebflowServices, part 009) that
    /// the Webflow service and WebflowRunProcess call; same wire names as 009's contracts.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://WebflowServices", ConfigurationName="WebflowScheduledWebServices.IWebflowScheduledWebServices")]
    public interface IWebflowScheduledWebServices {
        
        [System.ServiceModel.OperationContractAttribute()]
        UpdateServiceSettingsJSONResponse UpdateServiceSettingsJSON(UpdateServiceSettingsJSONRequest request);
        
        /// <summary>
        /// One-way: the call returns once the message is sent. No response exists, so errors raised
        /// while the process runs never reach the caller.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void RunScheduledProcessJSON(RunScheduledProcessJSONRequest request);
        
        /// <summary>
        /// Takes no request and so carries no UserInfo, unlike the two operations above.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        AuthenticateAdminResponse GetValidAuthenticationToken();
    }
    
    public class WebflowScheduledWebServicesClient : System.ServiceModel.ClientBase<IWebflowScheduledWebServices>, IWebflowScheduledWebServices {
        
        /// <summary>
        /// The parameterless ClientBase constructor needs exactly one client endpoint for this
        /// contract in the configuration, or it throws.
        /// </summary>
        public WebflowScheduledWebServicesClient() {
        }
        
        public UpdateServiceSettingsJSONResponse UpdateServiceSettingsJSON(UpdateServiceSettingsJSONRequest request) {
            return base.Channel.UpdateServiceSettingsJSON(request);
        }
        
        public void RunScheduledProcessJSON(RunScheduledProcessJSONRequest request) {
            base.Channel.RunScheduledProcessJSON(request);
        }
        
        public AuthenticateAdminResponse GetValidAuthenticationToken() {
            return base.Channel.GetValidAuthenticationToken();
        }
    }
    
    /// <summary>
    /// Members travel by name because of EnumMember. Renaming one breaks the other side even if the
    /// number stays.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/WebflowServices")]
    public enum enumProcessStartType {
        [EnumMember]
        New = 0,
        [EnumMember]
        Resume = 1,
    }
    
    /// <summary>
    /// Name and namespace are fixed so the wire type stays CBaseRequest in the WebflowServices
    /// namespace whatever this class is called.
    /// </summary>
    [DataContract(Name="CBaseRequest", Namespace="http://schemas.datacontract.org/2004/07/WebflowServices")]
    public abstract class CBaseRequest {
        [DataMember]
        public UserInfo UserInfo { get; set; }
    }
    
    [DataContract(Name="CBaseResponse", Namespace="http://schemas.datacontract.org/2004/07/WebflowServices")]
    public abstract class CBaseResponse {
        [DataMember]
        public ResultInfo ResultInfo { get; set; }
    }
    
    /// <summary>
    /// Every member is a string except ProcessStartType, so missing values arrive as null rather
    /// than as defaults.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/WebflowServices")]
    public class RunScheduledProcessJSONRequest : CBaseRequest {
        [DataMember]
        public enumProcessStartType ProcessStartType { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string RunType { get; set; }
        [DataMember]
        public string ManualRunUserName { get; set; }
        [DataMember]
        public string RunScheduleName { get; set; }
        [DataMember]
        public string RunScheduleGUID { get; set; }
    }
    
    /// <summary>
    /// The request and response carry only what the bases give: UserInfo going out and ResultInfo
    /// coming back.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/WebflowServices")]
    public class UpdateServiceSettingsJSONRequest : CBaseRequest {
    }
    
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/WebflowServices")]
    public class UpdateServiceSettingsJSONResponse : CBaseResponse {
    }
}
