using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// List of process actions for assigning document indexes automatically.
   /// </summary>
   [DataContract]
   public enum ProcessActions : short
   {
      /// <summary>
      /// Email process action.
      /// </summary>
      [EnumMember]
      Email = 1,
      /// <summary>
      /// Set Data process action.
      /// </summary>
      [EnumMember]
      SetData = 2,
      /// <summary>
      /// Add Field Group process action.
      /// </summary>
      [EnumMember]
      AddFieldGroup = 3,
      /// <summary>
      /// Move Document process action.
      /// </summary>
      [EnumMember]
      MoveToFolder = 4,
      /// <summary>
      /// Run Process Query process action.
      /// </summary>
      [EnumMember]
      RunProcessQuery = 5,
      /// <summary>
      /// Delete Document process action.
      /// </summary>
      [EnumMember]
      DeleteDocument = 6,
      /// <summary>
      /// Change the security policy for a document.
      /// </summary>
      [EnumMember]
      ChangeSecurityPolicy = 7,
      /// <summary>
      /// Lookup a cross reference string in a database and set the field from a mapped document value.
      /// </summary>
      [EnumMember]
      DatabaseLookup = 8
   }
}
