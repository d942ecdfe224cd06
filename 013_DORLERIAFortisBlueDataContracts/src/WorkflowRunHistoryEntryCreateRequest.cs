using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>WorkflowRunHistoryEntryCreateRequest</c> service call.
   /// </summary>
   [DataContract]
   public class WorkflowRunHistoryEntryCreateRequest : RequestBase
   {
      /// <summary>
      /// The property is named NewEntry, and that name, not the field name, becomes the data
      /// member.
      /// </summary>
      private WorkflowRunEntry entry;
      /// <summary>
      /// Gets and sets the new workflow history entry.
      /// </summary>
      [DataMember]
      public WorkflowRunEntry NewEntry
      {
         // Null until set; this contract does not check it.
         get { return entry; }
         set { entry = value; }
      }

      /// <summary>
      /// Initializes the workflow run history entry create request.
      /// </summary>
      public WorkflowRunHistoryEntryCreateRequest()
         : base()
      { }
   }
}
