using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>WorkflowRunHistoryEntryDeleteResponse</c> service call.
   /// </summary>
   [DataContract]
   public class WorkflowRunHistoryEntryDeleteResponse : RespondBase
   {
      /// <summary>
      /// Initializes the workflow run history entry delete response.
      /// </summary>
      public WorkflowRunHistoryEntryDeleteResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the workflow run history entry delete response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public WorkflowRunHistoryEntryDeleteResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the workflow run history entry delete response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public WorkflowRunHistoryEntryDeleteResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }
   }
}
