using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SharePointMappingsGetAllResponse</c> service call.
   /// </summary>
   [DataContract]
   public class SharePointMappingsGetAllResponse : RespondBase
   {
      /// <summary>
      /// Initializes the SharePoint mapping get all response.
      /// </summary>
      public SharePointMappingsGetAllResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the SharePoint mapping get all response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public SharePointMappingsGetAllResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the SharePoint mapping get all response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public SharePointMappingsGetAllResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }

      /// <summary>
      /// Null until the service assigns the array, so callers should check for null as well as for
      /// an empty array.
      /// </summary>
      private SharePointContentTypeMapping[] mappings;

      /// <summary>
      /// Gets and sets the list of SharePoint mappings with the collections of content types and folders.
      /// </summary>
      [DataMember]
      public SharePointContentTypeMapping[] Mappings
      {
         // The getter hands back the stored array itself, so changing its items changes the
         // serialized reply.
         get { return mappings; }
         // Null is accepted and is sent as a missing or nil member.
         set { mappings = value; }
      }
   }
}
