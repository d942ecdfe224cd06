using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Permissions scopes for a role.
   /// </summary>
   [DataContract]
   public enum RoleType
   {
      /// <summary>
      /// Security permissions for the entire system.
      /// </summary>
      [EnumMember]
      System = 1,
      /// <summary>
      /// Security permissions restricted to the database
      /// </summary>
      [EnumMember]
      Database = 2
   }       
}
