using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>ConfigAdminGetRequest</c> service call.
   /// </summary>
   [DataContract]
   public class ConfigAdminGetRequest : RequestBase
   {
      /// <summary>
      /// Defaults to Guid.Empty when the caller never sets it, because Guid is a value type.
      /// </summary>
      private Guid configId;

      /// <summary>
      /// Gets and sets the config to unique identifier to get.
      /// </summary>
      [DataMember]
      public Guid ConfigId
      {
         get { return configId; }
         set { configId = value; }
      }

      /// <summary>
      /// Free text with no check here; an unset value arrives as null at the service.
      /// </summary>
      private string configType;

      /// <summary>
      /// Gets and sets the type of configuration.
      /// </summary>
      [DataMember]
      public string ConfigType
      {
         get { return configType; }
         set { configType = value; }
      }

      /// <summary>
      /// Initializes the config admin get request.
      /// </summary>
      public ConfigAdminGetRequest()
         : base()
      { }
   }
}
