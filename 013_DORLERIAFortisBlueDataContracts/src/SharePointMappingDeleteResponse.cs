using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SharePointMappingDeleteResponse</c> service call.
   /// </summary>
   [DataContract]
   public class SharePointMappingDeleteResponse : RespondBase
   {
      /// <summary>
      /// Initializes the SharePoint mapping delete response.
      /// </summary>
      public SharePointMappingDeleteResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the SharePoint mapping delete response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public SharePointMappingDeleteResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the SharePoint mapping delete response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public SharePointMappingDeleteResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }
   }
}
