using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>WorkflowRunHistoryEntryUpdateResponse</c> service call.
   /// </summary>
   [DataContract]
   public class WorkflowRunHistoryEntryUpdateResponse : RespondBase
   {
      /// <summary>
      /// Initializes the workflow run history entry update response.
      /// </summary>
      public WorkflowRunHistoryEntryUpdateResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the workflow run history entry update response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public WorkflowRunHistoryEntryUpdateResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the workflow run history entry update response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public WorkflowRunHistoryEntryUpdateResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }
   }
}
