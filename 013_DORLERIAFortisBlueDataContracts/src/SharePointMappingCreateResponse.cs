using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SharePointMappingCreateRequest</c> service call.
   /// </summary>
   [DataContract]
   public class SharePointMappingCreateResponse : RespondBase
   {
      /// <summary>
      /// Null unless the service assigns the created mapping before replying.
      /// </summary>
      private SharePointContentTypeMapping mapping;
      /// <summary>
      /// Gets and sets the created mapping.
      /// </summary>
      [DataMember]
      public SharePointContentTypeMapping Mapping
      {
         // The getter hands back the stored instance, not a copy.
         get { return mapping; }
         set { mapping = value; }
      }

      /// <summary>
      /// Initializes the SharePoint mapping create response.
      /// </summary>
      public SharePointMappingCreateResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the SharePoint mapping create response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public SharePointMappingCreateResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the SharePoint mapping create response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public SharePointMappingCreateResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }
   }
}
