using DORLERIA.FortisBlue.DataContracts;

namespace FormItServiceProxy.FBDocumentService
{
    /// <summary>
    /// The client side of the DocumentService (024 IDocumentService) operations FormIt calls, on the
    /// DORLERIA.FortisBlue.DataContracts types.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://tempuri.org/", ConfigurationName = "FBDocumentService.IDocumentService")]
    public interface IDocumentService
    {
        [System.ServiceModel.OperationContractAttribute]
        AuthenticateUserResponse AuthenticateUserJSON(AuthenticateUserRequest request);
        [System.ServiceModel.OperationContractAttribute]
        AuthenticateUserResponse LogoutUser(AuthenticateUserRequest request);
        [System.ServiceModel.OperationContractAttribute]
        DatabaseGetListRespond DatabaseFolderTreeGetList(DatabaseGetListRequest request);
        [System.ServiceModel.OperationContractAttribute]
        FolderGetListRespond FolderGetListJSON(FolderGetListRequest request);
        [System.ServiceModel.OperationContractAttribute]
        FolderCreateResponse FolderCreateJSON(FolderCreateRequest request);
        [System.ServiceModel.OperationContractAttribute]
        TypeGetInfoResponse TypeGetInfoJSON(TypeGetInfoRequest request);
        [System.ServiceModel.OperationContractAttribute]
        TypesGetDefinitionResponse TypesGetDefinition(TypesGetDefinitionRequest request);
        [System.ServiceModel.OperationContractAttribute]
        ImportResponse ImportJSON(ImportRequest request);
        [System.ServiceModel.OperationContractAttribute]
        UploadResponse UploadJSON(UploadRequest request);
    }

    public class DocumentServiceClient : System.ServiceModel.ClientBase<IDocumentService>, IDocumentService
    {
        public DocumentServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public AuthenticateUserResponse AuthenticateUserJSON(AuthenticateUserRequest request) { return base.Channel.AuthenticateUserJSON(request); }
        public AuthenticateUserResponse LogoutUser(AuthenticateUserRequest request) { return base.Channel.LogoutUser(request); }
        public DatabaseGetListRespond DatabaseFolderTreeGetList(DatabaseGetListRequest request) { return base.Channel.DatabaseFolderTreeGetList(request); }
        public FolderGetListRespond FolderGetListJSON(FolderGetListRequest request) { return base.Channel.FolderGetListJSON(request); }
        public FolderCreateResponse FolderCreateJSON(FolderCreateRequest request) { return base.Channel.FolderCreateJSON(request); }
        public TypeGetInfoResponse TypeGetInfoJSON(TypeGetInfoRequest request) { return base.Channel.TypeGetInfoJSON(request); }
        public TypesGetDefinitionResponse TypesGetDefinition(TypesGetDefinitionRequest request) { return base.Channel.TypesGetDefinition(request); }
        public ImportResponse ImportJSON(ImportRequest request) { return base.Channel.ImportJSON(request); }
        public UploadResponse UploadJSON(UploadRequest request) { return base.Channel.UploadJSON(request); }
    }
}

namespace FormItServiceProxy.FBAdministrationService
{
    /// <summary>
    /// The client side of the AdministrationService (024 IAdministrationService) operations FormIt
    /// calls, on the DORLERIA.FortisBlue.DataContracts types.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://tempuri.org/", ConfigurationName = "FBAdministrationService.IAdministrationService")]
    public interface IAdministrationService
    {
        [System.ServiceModel.OperationContractAttribute]
        AuthenticateAdminResponse AuthenticateAdminJSON(AuthenticateAdminRequest request);
        [System.ServiceModel.OperationContractAttribute]
        LicenseInfoGetResponse LicenseInfoGetJSON(LicenseInfoGetRequest request);
        [System.ServiceModel.OperationContractAttribute]
        ConfigAdminGetResponse ConfigAdminGetJSON(ConfigAdminGetRequest request);
        [System.ServiceModel.OperationContractAttribute]
        GroupsAndUsersGetResponse GroupsAndUsersGetJSON(GroupsAndUsersGetRequest request);
        [System.ServiceModel.OperationContractAttribute]
        GroupNamesOfUserGetResponse GroupNamesOfUserGetJSON(GroupNamesOfUserGetRequest request);
        [System.ServiceModel.OperationContractAttribute]
        GroupGetResponse GroupGetJSON(GroupGetRequest request);
    }

    public class AdministrationServiceClient : System.ServiceModel.ClientBase<IAdministrationService>, IAdministrationService
    {
        public AdministrationServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public AuthenticateAdminResponse AuthenticateAdminJSON(AuthenticateAdminRequest request) { return base.Channel.AuthenticateAdminJSON(request); }
        public LicenseInfoGetResponse LicenseInfoGetJSON(LicenseInfoGetRequest request) { return base.Channel.LicenseInfoGetJSON(request); }
        public ConfigAdminGetResponse ConfigAdminGetJSON(ConfigAdminGetRequest request) { return base.Channel.ConfigAdminGetJSON(request); }
        public GroupsAndUsersGetResponse GroupsAndUsersGetJSON(GroupsAndUsersGetRequest request) { return base.Channel.GroupsAndUsersGetJSON(request); }
        public GroupNamesOfUserGetResponse GroupNamesOfUserGetJSON(GroupNamesOfUserGetRequest request) { return base.Channel.GroupNamesOfUserGetJSON(request); }
        public GroupGetResponse GroupGetJSON(GroupGetRequest request) { return base.Channel.GroupGetJSON(request); }
    }
}
