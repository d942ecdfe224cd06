namespace DORLERIA.NorlaNex.SharePointFactory.FBSPProxy
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class FBSPProxyClient : System.ServiceModel.ClientBase<DORLERIA.NorlaNex.SharePointFactory.FBSPProxy.IService1>, DORLERIA.NorlaNex.SharePointFactory.FBSPProxy.IService1, DORLERIA.NorlaNex.FBSPIntegration.IFBSPIntegrationService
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
        
        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPListFolderGetListRespose FBSPListFolderGetList(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPListFolderGetListRequest request)
        {
            return base.Channel.FBSPListFolderGetList(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPListFolderGetListRespose FBSPListFolderGetListJSON(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPListFolderGetListRequest request)
        {
            return base.Channel.FBSPListFolderGetListJSON(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPFolderTypesGetResponse FBSPListFolderGetTypes(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPFolderTypesGetRequest request)
        {
            return base.Channel.FBSPListFolderGetTypes(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPFolderTypesGetResponse FBSPListFolderGetTypesJSON(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPFolderTypesGetRequest request)
        {
            return base.Channel.FBSPListFolderGetTypesJSON(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeResponse FBSPFolderDocumentsGetListByType(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeRequest request)
        {
            return base.Channel.FBSPFolderDocumentsGetListByType(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeResponse FBSPFolderDocumentsGetListByTypeJSON(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeRequest request)
        {
            return base.Channel.FBSPFolderDocumentsGetListByTypeJSON(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetFileResponse FBSPGetFile(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetFileRequest request)
        {
            return base.Channel.FBSPGetFile(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetFileResponse FBSPGetFileJSON(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetFileRequest request)
        {
            return base.Channel.FBSPGetFileJSON(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetAllTypesResponse FBSPGetAllTypes(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetAllTypesRequest request)
        {
            return base.Channel.FBSPGetAllTypes(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetAllTypesResponse FBSPGetAllTypesJSON(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetAllTypesRequest request)
        {
            return base.Channel.FBSPGetAllTypesJSON(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetDocumentDataByURLResponse FBSPGetDocumentDataByURL(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetDocumentDataByURLRequest request)
        {
            return base.Channel.FBSPGetDocumentDataByURL(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetDocumentDataByURLResponse FBSPGetDocumentDataByURLJSON(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPGetDocumentDataByURLRequest request)
        {
            return base.Channel.FBSPGetDocumentDataByURLJSON(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSearchResponse FBSPSearch(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSearchRequest request)
        {
            return base.Channel.FBSPSearch(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSearchResponse FBSPSearchJSON(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSearchRequest request)
        {
            return base.Channel.FBSPSearch(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointMapUsersResponse FBSPSharePointMapUsers(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointMapUsersRequest request)
        {
            return base.Channel.FBSPSharePointMapUsers(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointMapUsersResponse FBSPSharePointMapUsersJSON(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointMapUsersRequest request)
        {
            return base.Channel.FBSPSharePointMapUsers(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointUpdateUserPasswordResponse FBSPSharePointUpdateUserPassword(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointUpdateUserPasswordRequest request)
        {
            return base.Channel.FBSPSharePointUpdateUserPassword(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointUpdateUserPasswordResponse FBSPSharePointUpdateUserPasswordJSON(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointUpdateUserPasswordRequest request)
        {
            return base.Channel.FBSPSharePointUpdateUserPassword(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointGetUserMapsResponse FBSPSharePointGetUserMaps(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointGetUserMapsRequest request)
        {
            return base.Channel.FBSPSharePointGetUserMaps(request);
        }

        public DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointGetUserMapsResponse FBSPSharePointGetUserMapsJSON(DORLERIA.NorlaNex.Server.FBSPIntegrationContracts.FBSPSharePointGetUserMapsRequest request)
        {
            return base.Channel.FBSPSharePointGetUserMaps(request);
        }
    }
}
