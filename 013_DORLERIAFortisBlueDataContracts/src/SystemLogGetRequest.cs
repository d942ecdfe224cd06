using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SystemLogGetRequest</c> service call.
   /// </summary>
   [DataContract]
   public class SystemLogGetRequest : RequestBase
   {
      /// <summary>
      /// Null until the caller sets it; this contract does not check that.
      /// </summary>
      private SystemLogFilter filter;

      /// <summary>
      /// Gets and sets the FortisBlue.SystemLogFilter to search the system log.
      /// </summary>
      [DataMember]
      public SystemLogFilter Filter
      {
         get { return filter; }
         set { filter = value; }
      }

      /// <summary>
      /// StartRow and EndRow bound the rows to return, and both default to 0 when unset.
      /// </summary>
      private int startRow;

      /// <summary>
      /// Gets and sets the starting row determine the time frame for the log request.
      /// </summary>
      [DataMember]
      public int StartRow
      {
         // No check here that StartRow is not above EndRow or that it is not negative.
         get { return startRow; }
         set { startRow = value; }
      }

      /// <summary>
      /// Paired with StartRow to select a row window, for example 1 to 50.
      /// </summary>
      private int endRow;

      /// <summary>
      /// Gets and sets the ending row determine the time frame for the log request.
      /// </summary>
      [DataMember]
      public int EndRow
      {
         get { return endRow; }
         set { endRow = value; }
      }

      /// <summary>
      /// Free text naming a sort column; this contract does not check that the name is valid.
      /// </summary>
      private string sortField;

      /// <summary>
      /// Gets and sets the field that the results should sort on.
      /// </summary>
      [DataMember]
      public string SortField
      {
         get { return sortField; }
         set { sortField = value; }
      }

      /// <summary>
      /// Initializes the system log get request.
      /// </summary>
      public SystemLogGetRequest()
         : base()
      { }
   }
}
