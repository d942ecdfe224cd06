using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SharePointMappingsGetAllRequest</c> service call.
   /// </summary>
   [DataContract]
   public class SharePointMappingsGetAllRequest : RequestBase
   {
      /// <summary>
      /// Guid.Empty when unset, because Guid is a value type that defaults to all zeros.
      /// </summary>
      private Guid spSiteID;
      /// <summary>
      /// Gets and sets the unique identifier of the SharePoint site.
      /// </summary>
      [DataMember]
      public Guid SharePointSiteID
      {
         // The data member is named SharePointSiteID after the property, not after the field.
         get { return spSiteID; }
         set { spSiteID = value; }
      }

      /// <summary>
      /// Initializes the SharePoint mapping get all request.
      /// </summary>
      public SharePointMappingsGetAllRequest()
         : base()
      { }
   }
}
