using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// List the access levels an Account can have.
   /// </summary>
   [DataContract]
   public enum AccountLevel
   {
      /// <summary>
      /// No access level.
      /// </summary>
      [EnumMember]
      None = 0,
      /// <summary>
      /// Can perform typical user functions.
      /// </summary>
      [EnumMember]
      User = 1,
      /// <summary>
      /// Can configure the application and its functionality.
      /// </summary>
      [EnumMember]
      ApplicationAdministrator = 2,
      /// <summary>
      /// Can configure the server and its functionality.
      /// </summary>
      [EnumMember]
      SystemAdministrator = 3
   }
}
