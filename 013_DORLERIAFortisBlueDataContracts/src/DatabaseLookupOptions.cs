using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Option that can be selected to restrict fields to check for existence.
   /// </summary>
   [DataContract]
   public enum DatabaseLookupOptions
   {
      /// <summary>
      /// Use all fields mapped to cross reference document.
      /// </summary>
      [EnumMember]
      UseAllMappedFields = 0,
      /// <summary>
      /// Use the value in the specified mapped field to check for existence.
      /// </summary>
      [EnumMember]
      UseSpecifiedMappedField = 1
   }
}
