/*
 * Groups auditing event settings into system-wide events and per-database event lists, built from
 * a Server.DataContracts.AuditingEventSettings. It creates new AuditingEvent and
 * AuditingDatabaseEvents objects and copies each property across. The result therefore holds none
 * of the source's objects, though it shares the source's string values.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
  public class AuditingEventSettings
  {
    private AuditingEvent[] systemEvents;
    private AuditingDatabaseEvents[] databaseEventsDatabases;

    [DataMember]
    public AuditingEvent[] SystemEvents
    {
      get { return this.systemEvents; }
      set { this.systemEvents = value; }
    }

    [DataMember]
    public AuditingDatabaseEvents[] DatabaseEventsDatabases
    {
      get { return this.databaseEventsDatabases; }
      set { this.databaseEventsDatabases = value; }
    }

      /// <summary>
      /// settings.SystemEvents, settings.DatabaseEventsDatabases and each database's DatabaseEvents
      /// must be non-null, because their Length is read before each loop.
      /// </summary>
      public AuditingEventSettings(DORLERIA.FortisBlue.Server.DataContracts.AuditingEventSettings settings)
      {
          // The target array takes the source length and i tracks the slot, so events keep their
          // source order.
          this.systemEvents = new AuditingEvent[settings.SystemEvents.Length];

          int i = 0;
          foreach (DORLERIA.FortisBlue.Server.DataContracts.AuditingEvent ev in settings.SystemEvents)
          {
              this.systemEvents[i] = new AuditingEvent();
              this.systemEvents[i].Enabled = ev.Enabled;
              this.systemEvents[i].EventGroupName = ev.EventGroupName;
              this.systemEvents[i].EventName = ev.EventName;
              this.systemEvents[i].MayBeDisabled = ev.MayBeDisabled;
              this.systemEvents[i].ReasonCodeListName = ev.ReasonCodeListName;
              this.systemEvents[i].ReasonCodeSettingAvailable = ev.ReasonCodeSettingAvailable;
              i++;
          }

          this.databaseEventsDatabases = new AuditingDatabaseEvents[settings.DatabaseEventsDatabases.Length];

          // i is reused for the database slots once the system events loop is done.
          i = 0;
          foreach (DORLERIA.FortisBlue.Server.DataContracts.AuditingDatabaseEvents dbEvents in settings.DatabaseEventsDatabases)
          {
              this.databaseEventsDatabases[i] = new AuditingDatabaseEvents();
              this.databaseEventsDatabases[i].DatabaseID = dbEvents.DatabaseID;
              this.databaseEventsDatabases[i].DatabaseName = dbEvents.DatabaseName;
              // Each database gets an array sized to its own events. For two databases with 3 and
              // 0 events, the arrays have lengths 3 and 0, and the second is empty rather than
              // null.
              this.databaseEventsDatabases[i].DatabaseEvents = new AuditingEvent[dbEvents.DatabaseEvents.Length];

              // j restarts at 0 for every database and indexes only that database's events.
              int j = 0;
              foreach (DORLERIA.FortisBlue.Server.DataContracts.AuditingEvent ev in dbEvents.DatabaseEvents)
              {
                  this.databaseEventsDatabases[i].DatabaseEvents[j] = new AuditingEvent();
                  this.databaseEventsDatabases[i].DatabaseEvents[j].Enabled = ev.Enabled;
                  this.databaseEventsDatabases[i].DatabaseEvents[j].EventGroupName = ev.EventGroupName;
                  this.databaseEventsDatabases[i].DatabaseEvents[j].EventName = ev.EventName;
                  this.databaseEventsDatabases[i].DatabaseEvents[j].MayBeDisabled = ev.MayBeDisabled;
                  this.databaseEventsDatabases[i].DatabaseEvents[j].ReasonCodeListName = ev.ReasonCodeListName;
                  this.databaseEventsDatabases[i].DatabaseEvents[j].ReasonCodeSettingAvailable = ev.ReasonCodeSettingAvailable;
                  j++;
              }
              i++;
          }
      }
  }
}
