using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>ConfigAdminUpdateRequest</c> service call.
   /// </summary>
   [DataContract]
   public class ConfigAdminUpdateRequest : RequestBase
   {
      /// <summary>
      /// Null until the caller sets it; nothing here checks that before the request is sent.
      /// </summary>
      private Config config;

      /// <summary>
      /// Gets and sets the FortisBlue.Config object that should be updated.
      /// </summary>
      [DataMember]
      public Config ConfigDefinition
      {
         // The field name differs from the property, but the data contract name comes from the
         // property, ConfigDefinition.
         get { return config; }
         set { config = value; }
      }

      /// <summary>
      /// Initializes the config admin update request.
      /// </summary>
      public ConfigAdminUpdateRequest()
         : base()
      { }
   }
}
