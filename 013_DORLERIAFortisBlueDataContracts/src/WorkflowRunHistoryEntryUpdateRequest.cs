using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>WorkflowRunHistoryEntryUpdateRequest</c> service call.
   /// </summary>
   [DataContract]
   public class WorkflowRunHistoryEntryUpdateRequest : RequestBase
   {
      /// <summary>
      /// Null until set; the data member is named Entry after the property.
      /// </summary>
      private WorkflowRunEntry entry;
      /// <summary>
      /// Gets and sets the new workflow history to update.
      /// </summary>
      [DataMember]
      public WorkflowRunEntry Entry
      {
         // The getter hands back the stored instance, not a copy.
         get { return entry; }
         set { entry = value; }
      }

      /// <summary>
      /// Initializes the workflow run history entry update request.
      /// </summary>
      public WorkflowRunHistoryEntryUpdateRequest()
         : base() 
      { }
   }
}
