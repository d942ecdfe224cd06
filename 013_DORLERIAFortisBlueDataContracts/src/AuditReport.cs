/*
 * Holds audit events as serializable Event objects. Each one is built from one event of a
 * Server.DataContracts.AuditReport, either for a row range or for the whole report.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
  // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
  [DataContract]
  public class AuditReport
  {
    private Event[] eventData;

    public AuditReport()
    {

    }

    /// <summary>
    /// Copies source rows from startRow up to, but not including, endRow into slots 0 onward of an
    /// array of length rowCount. For startRow 20, endRow 25 and rowCount 5, rows 20 to 24 land in
    /// slots 0 to 4. endRow minus startRow must not exceed rowCount.
    /// </summary>
    public AuditReport(DORLERIA.FortisBlue.Server.DataContracts.AuditReport report, int startRow, int endRow, int rowCount)
    {

      this.EventData = new Event[rowCount];

      int counter = 0;

      if (rowCount > 0)
      {
        for (int rowNum = startRow; rowNum < endRow; rowNum++)
        {
          this.EventData[counter] = new Event(report.EventData[rowNum]);
          counter++;
        }
      }
    }
      /// <summary>
      /// Converts every source event in order, into an array of the same length.
      /// </summary>
      public AuditReport(DORLERIA.FortisBlue.Server.DataContracts.AuditReport report)
      {

          this.EventData = new Event[report.EventData.Length];

          int counter = 0;

          
              foreach (DORLERIA.FortisBlue.Server.DataContracts.Event auditEvent in report.EventData)
              {
                  this.EventData[counter] = new Event(auditEvent);
                  counter++;
              }
          
      }
      [DataMember]
    public Event[] EventData
    {
      get { return this.eventData; }
      set { this.eventData = value; }
    }
  }
}
