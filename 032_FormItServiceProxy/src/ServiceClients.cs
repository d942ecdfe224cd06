using System.ServiceModel;
using DORLERIA.FortisBlue.DataContracts;

namespace FormItServiceProxy.FBDocumentService
{
    /// <summary>
    /// Client of the DocumentService (024 IDocumentService) through the named endpoint of the
    /// configuration: the operations FormIt calls, on the DORLERIA.FortisBlue.DataContracts types.
    /// </summary>
    public class DocumentServiceClient
    {
        /// <summary>
        /// One channel is created per client and every call goes through it. Once that channel has
        /// faulted, every later call on this client fails too.
        /// </summary>
        private DORLERIA.FortisBlue.ServiceModel.IDocumentService channel;

        /// <summary>
        /// The name must match an endpoint in the client section of the application configuration.
        /// If it does not, the channel factory throws InvalidOperationException and no client is
        /// built.
        /// </summary>
        public DocumentServiceClient(string endpointConfigurationName)
        {
            channel = new ChannelFactory<DORLERIA.FortisBlue.ServiceModel.IDocumentService>(endpointConfigurationName).CreateChannel();
        }

        /// <summary>
        /// Each method passes the request on unchanged. Service and communication errors reach the
        /// caller as exceptions, not as result codes.
        /// </summary>
        public AuthenticateUserResponse AuthenticateUserJSON(AuthenticateUserRequest request) { return channel.AuthenticateUserJSON(request); }
        public AuthenticateUserResponse LogoutUser(AuthenticateUserRequest request) { return channel.LogoutUser(request); }
        public DatabaseGetListRespond DatabaseFolderTreeGetList(DatabaseGetListRequest request) { return channel.DatabaseFolderTreeGetList(request); }
        public FolderGetListRespond FolderGetListJSON(FolderGetListRequest request) { return channel.FolderGetListJSON(request); }
        public FolderCreateResponse FolderCreateJSON(FolderCreateRequest request) { return channel.FolderCreateJSON(request); }
        public TypeGetInfoResponse TypeGetInfoJSON(TypeGetInfoRequest request) { return channel.TypeGetInfoJSON(request); }
        public TypesGetDefinitionResponse TypesGetDefinition(TypesGetDefinitionRequest request) { return channel.TypesGetDefinition(request); }
        public ImportResponse ImportJSON(ImportRequest request) { return channel.ImportJSON(request); }
        public UploadResponse UploadJSON(UploadRequest request) { return channel.UploadJSON(request); }
    }
}

namespace FormItServiceProxy.FBAdministrationService
{
    /// <summary>
    /// Client of the AdministrationService (024 IAdministrationService) through the named endpoint
    /// of the configuration: the operations FormIt calls, on the DORLERIA.FortisBlue.DataContracts
    /// types.
    /// </summary>
    public class AdministrationServiceClient
    {
        /// <summary>
        /// As with the document client, the channel is created once and shared by every call.
        /// </summary>
        private DORLERIA.FortisBlue.ServiceModel.IAdministrationService channel;

        /// <summary>
        /// The same configuration rule applies here: an unknown endpoint name throws and no client
        /// is built.
        /// </summary>
        public AdministrationServiceClient(string endpointConfigurationName)
        {
            channel = new ChannelFactory<DORLERIA.FortisBlue.ServiceModel.IAdministrationService>(endpointConfigurationName).CreateChannel();
        }

        public AuthenticateAdminResponse AuthenticateAdminJSON(AuthenticateAdminRequest request) { return channel.AuthenticateAdminJSON(request); }
        public LicenseInfoGetResponse LicenseInfoGetJSON(LicenseInfoGetRequest request) { return channel.LicenseInfoGetJSON(request); }
        public ConfigAdminGetResponse ConfigAdminGetJSON(ConfigAdminGetRequest request) { return channel.ConfigAdminGetJSON(request); }
        public GroupsAndUsersGetResponse GroupsAndUsersGetJSON(GroupsAndUsersGetRequest request) { return channel.GroupsAndUsersGetJSON(request); }
        public GroupNamesOfUserGetResponse GroupNamesOfUserGetJSON(GroupNamesOfUserGetRequest request) { return channel.GroupNamesOfUserGetJSON(request); }
        public GroupGetResponse GroupGetJSON(GroupGetRequest request) { return channel.GroupGetJSON(request); }
    }
}
