/*
 * Empty request and response data contracts that carry only the UserInfo and ResultInfo members
 * inherited from their base classes.
 */
using System.Runtime.Serialization;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;

namespace WebflowServices
{
    [DataContract]
    public class UpdateServiceSettingsJSONRequest : CBaseRequest
    {
    }

    [DataContract]
    public class UpdateServiceSettingsJSONResponse : CBaseResponse
    {
    }
}
