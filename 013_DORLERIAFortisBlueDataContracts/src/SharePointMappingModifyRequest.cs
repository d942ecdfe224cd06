using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SharePointMappingModifyRequest</c> service call.
   /// </summary>
   [DataContract]
   public class SharePointMappingModifyRequest : RequestBase
   {
      /// <summary>
      /// Null until set; this contract does not check it.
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
      /// Initializes the SharePoint mapping modify request.
      /// </summary>
      public SharePointMappingModifyRequest()
         : base()
      { }
   }
}
