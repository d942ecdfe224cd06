using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>WorkflowRunHistoryGetRequest</c> service call.
   /// </summary>
   [DataContract]
   public class WorkflowRunHistoryGetRequest : RequestBase
   {
      /// <summary>
      /// Null until the caller sets it; this contract does not check it.
      /// </summary>
      private WorkflowSearchFilter filter;
      /// <summary>
      /// Gets and sets the search criteria for searching the run history.
      /// </summary>
      [DataMember]
      public WorkflowSearchFilter Filter
      {
         get { return filter; }
         set { filter = value; }
      }

      /// <summary>
      /// Defaults to 0 when unset; this contract does not check for a negative value.
      /// </summary>
      private int startRow;
      /// <summary>
      /// Gets and sets the row to start the query at.
      /// </summary>
      [DataMember]
      public int StartRow
      {
         get { return startRow; }
         set { startRow = value; }
      }

      /// <summary>
      /// Defaults to 0 when unset, and this contract does not reject a size of 0.
      /// </summary>
      private int pageSize;
      /// <summary>
      /// Gets and sets the number of rows per pages.
      /// </summary>
      [DataMember]
      public int PageSize
      {
         // Used with StartRow, for example StartRow 100 with PageSize 25 asks for 25 rows starting
         // at row 100.
         get { return pageSize; }
         set { pageSize = value; }
      }

      /// <summary>
      /// Free text naming a sort column; this contract does not check the name.
      /// </summary>
      private string sortField;
      /// <summary>
      /// Gets and sets the field name to sort the results by.
      /// </summary>
      [DataMember]
      public string SortField
      {
         get { return sortField; }
         set { sortField = value; }
      }

      /// <summary>
      /// Initializes the workflow run history get request.
      /// </summary>
      public WorkflowRunHistoryGetRequest()
         : base()
      { }
   }
}
