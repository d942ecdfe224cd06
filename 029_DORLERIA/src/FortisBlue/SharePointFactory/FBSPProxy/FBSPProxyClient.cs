namespace DORLERIA.FortisBlue.SharePointFactory.FBSPProxy
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class FBSPProxyClient : System.ServiceModel.ClientBase<DORLERIA.FortisBlue.SharePointFactory.FBSPProxy.IService1>, DORLERIA.FortisBlue.SharePointFactory.FBSPProxy.IService1, DORLERIA.FortisBlue.FBSPIntegration.IFBSPIntegrationService
    {
        
        public FBSPProxyClient()
        {
        }
        
        public FBSPProxyClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public FBSPProxyClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public FBSPProxyClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public FBSPProxyClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPListFolderGetListRespose FBSPListFolderGetList(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPListFolderGetListRequest request)
        {
            return base.Channel.FBSPListFolderGetList(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPListFolderGetListRespose FBSPListFolderGetListJSON(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPListFolderGetListRequest request)
        {
            return base.Channel.FBSPListFolderGetListJSON(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPFolderTypesGetResponse FBSPListFolderGetTypes(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPFolderTypesGetRequest request)
        {
            return base.Channel.FBSPListFolderGetTypes(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPFolderTypesGetResponse FBSPListFolderGetTypesJSON(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPFolderTypesGetRequest request)
        {
            return base.Channel.FBSPListFolderGetTypesJSON(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeResponse FBSPFolderDocumentsGetListByType(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeRequest request)
        {
            return base.Channel.FBSPFolderDocumentsGetListByType(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeResponse FBSPFolderDocumentsGetListByTypeJSON(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeRequest request)
        {
            return base.Channel.FBSPFolderDocumentsGetListByTypeJSON(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetFileResponse FBSPGetFile(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetFileRequest request)
        {
            return base.Channel.FBSPGetFile(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetFileResponse FBSPGetFileJSON(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetFileRequest request)
        {
            return base.Channel.FBSPGetFileJSON(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetAllTypesResponse FBSPGetAllTypes(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetAllTypesRequest request)
        {
            return base.Channel.FBSPGetAllTypes(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetAllTypesResponse FBSPGetAllTypesJSON(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetAllTypesRequest request)
        {
            return base.Channel.FBSPGetAllTypesJSON(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetDocumentDataByURLResponse FBSPGetDocumentDataByURL(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetDocumentDataByURLRequest request)
        {
            return base.Channel.FBSPGetDocumentDataByURL(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetDocumentDataByURLResponse FBSPGetDocumentDataByURLJSON(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPGetDocumentDataByURLRequest request)
        {
            return base.Channel.FBSPGetDocumentDataByURLJSON(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSearchResponse FBSPSearch(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSearchRequest request)
        {
            return base.Channel.FBSPSearch(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSearchResponse FBSPSearchJSON(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSearchRequest request)
        {
            return base.Channel.FBSPSearch(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointMapUsersResponse FBSPSharePointMapUsers(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointMapUsersRequest request)
        {
            return base.Channel.FBSPSharePointMapUsers(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointMapUsersResponse FBSPSharePointMapUsersJSON(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointMapUsersRequest request)
        {
            return base.Channel.FBSPSharePointMapUsers(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointUpdateUserPasswordResponse FBSPSharePointUpdateUserPassword(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointUpdateUserPasswordRequest request)
        {
            return base.Channel.FBSPSharePointUpdateUserPassword(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointUpdateUserPasswordResponse FBSPSharePointUpdateUserPasswordJSON(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointUpdateUserPasswordRequest request)
        {
            return base.Channel.FBSPSharePointUpdateUserPassword(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointGetUserMapsResponse FBSPSharePointGetUserMaps(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointGetUserMapsRequest request)
        {
            return base.Channel.FBSPSharePointGetUserMaps(request);
        }

        public DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointGetUserMapsResponse FBSPSharePointGetUserMapsJSON(DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPSharePointGetUserMapsRequest request)
        {
            return base.Channel.FBSPSharePointGetUserMaps(request);
        }
    }
}
