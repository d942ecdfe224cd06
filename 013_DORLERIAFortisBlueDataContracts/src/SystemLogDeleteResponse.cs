using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SystemLogDeleteResponse</c> response.
   /// </summary>
   [DataContract]
   public class SystemLogDeleteResponse : RespondBase
   {
      /// <summary>
      /// Initializes the system log delete response.
      /// </summary>
      public SystemLogDeleteResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the system log delete response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public SystemLogDeleteResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the system log delete response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public SystemLogDeleteResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }
   }
}
