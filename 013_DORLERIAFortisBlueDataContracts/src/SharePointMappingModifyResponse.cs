using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SharePointMappingModifyResponse</c> service call.
   /// </summary>
   [DataContract]
   public class SharePointMappingModifyResponse : RespondBase
   {
      /// <summary>
      /// Null unless the service assigns the updated mapping before replying.
      /// </summary>
      private SharePointContentTypeMapping mapping;
      /// <summary>
      /// Gets and sets the updated mapping.
      /// </summary>
      [DataMember]
      public SharePointContentTypeMapping Mapping
      {
         // The getter hands back the stored instance, not a copy.
         get { return mapping; }
         set { mapping = value; }
      }

      /// <summary>
      /// Initializes the SharePoint mapping modify response.
      /// </summary>
      public SharePointMappingModifyResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the SharePoint mapping modify response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public SharePointMappingModifyResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the SharePoint mapping modify response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public SharePointMappingModifyResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }
   }
}
