using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SecurityPolicyDeleteRequest</c> response.
   /// </summary>
   [DataContract]
   public class SecurityPolicyDeleteResponse : RespondBase
   {
      /// <summary>
      /// Initializes the security policy delete with defaults for servers.
      /// </summary>
      public SecurityPolicyDeleteResponse()
         : base()
      {
      }

      /// <summary>
      /// Initializes the security policy delete with user Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public SecurityPolicyDeleteResponse(UserInfo userInfo)
         : base(userInfo)
      {
      }

      /// <summary>
      /// Initializes the security policy delete with user Information and result Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public SecurityPolicyDeleteResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      {
      }
   }
}
