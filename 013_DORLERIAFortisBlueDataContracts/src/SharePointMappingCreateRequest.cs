using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SharePointMappingCreateRequest</c> service call.
   /// </summary>
   [DataContract]
   public class SharePointMappingCreateRequest : RequestBase
   {
      /// <summary>
      /// Null until set; this contract does not check it.
      /// </summary>
      private SharePointContentTypeMapping mapping;

      /// <summary>
      /// Gets and sets the new mapping.
      /// </summary>
      [DataMember]
      public SharePointContentTypeMapping Mapping
      {
         // The getter hands back the stored instance, not a copy.
         get { return mapping; }
         set { mapping = value; }
      }

      /// <summary>
      /// Initializes the SharePoint mapping create request.
      /// </summary>
      public SharePointMappingCreateRequest()
         : base()
      { }
   }
}
