namespace DORLERIA.FortisBlue.SharePointFactory.FBSPProxy
{
    
    
    /// <summary>
    /// The proxy's contract: the operations of the integration service's own contract.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FBSPProxy.IService1")]
    public interface IService1 : DORLERIA.FortisBlue.FBSPIntegration.IFBSPIntegrationService
    {
    }
}
