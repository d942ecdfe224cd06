using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// List the statuses a Database can have
   /// </summary>
   [DataContract]
   public enum DatabaseStatus
   {
      /// <summary>
      /// Database is not available for users.
      /// </summary>
      [EnumMember]
      Offline = 0,
      /// <summary>
      /// Database is available for users.
      /// </summary>
      [EnumMember]
      Online = 1,
      /// <summary>
      /// Database is available for only the admin user.
      /// </summary>
      [EnumMember]
      SingleUser = 2
   }

}
