/*
 * Serves the scheduler's JSON web operations: listing, saving, copying and deleting schedules,
 * projecting upcoming run times, and managing the monitoring tasks held by
 * SchedulerWindowsService. Every public operation has the same shape: it builds a response with a
 * fresh ResultInfo and calls IsFortisBlueAdminAuthenticated, which forwards the caller's UserInfo
 * to a remote administration service. On success it does its work and sets ResultCode "0"; on
 * failure it copies the authentication result into the response, and any exception is logged and
 * reported as "-5" with the exception's message and stack trace. Schedule data goes through
 * SchedulerLib.Settings, where multi-valued fields are stored as one string joined by "*&*", and
 * saving a schedule then adds, updates or removes it in the service's monitor list. The monitoring
 * operations read the static SchedulerWindowsService.listTasks and change it through
 * SchedulerWindowsService instances created per call.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Configuration;
using System.ServiceModel.Channels;
using System.Web;

namespace DORLERIA.FortisBlue.SchedulerService
{
    /// <summary>
    /// The class has no fields; each call creates its own Settings, Schedule and
    /// SchedulerWindowsService objects, so anything shared between requests lives in those classes,
    /// such as the static listTasks.
    /// </summary>
    public class SchedulerWebServices : ISchedulerWebServices
    {
        #region GetAllSchedulesJSON
        /// <summary>
        /// Returns every stored schedule whose scope appears in request.Scopes, optionally narrowed
        /// to one GUID. The response is a set of parallel arrays: index i of
        /// WeeklyRecurEveryWeeksOn, MonthlyDaysOfMonth, MonthlyOnThe, MonthlyOnTheDaysOfWeek,
        /// MonthlyMonths, VerboseConversion and NextRunTimes all describe SSettings[i].
        /// </summary>
        public GetAllSchedulesJSONResponse GetAllSchedulesJSON(GetAllSchedulesJSONRequest request)
        {
            GetAllSchedulesJSONResponse response = new GetAllSchedulesJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            // Separate holder for the authentication outcome; it replaces response.ResultInfo only
            // when authentication fails, while the success and exception paths write into
            // response.ResultInfo directly.
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            int i = 0; int j = 0;

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfo))
                {
                    SchedulerLib.Settings Settings = new SchedulerLib.Settings();
                    System.Collections.ArrayList alSettings = Settings.GetAllSchedules();
                    // A non-empty GUID selects the single-schedule branch; a null GUID throws here
                    // and ends up in the catch as "-5".
                    if (request.GUID.Length > 0)
                    {
                        System.Collections.ArrayList alSettings1 = new System.Collections.ArrayList();
                        for (i = 0; i <= alSettings.Count - 1; i++)
                        {
                            SchedulerLib.ScheduleSettings tmpSettings = (SchedulerLib.ScheduleSettings)alSettings[i];
                            // Both tests must pass: the GUID comparison is exact and
                            // case-sensitive, and the scope test ignores case, so a schedule whose
                            // scope is not listed is left out even when its GUID matches, and the
                            // response then holds empty arrays.
                            if (tmpSettings.strGUID == request.GUID && IsScheduleInScope(tmpSettings.strScope, request.Scopes))
                            {
                                alSettings1.Add(alSettings[i]);
                            }
                        }

                        // Every array is sized to the filtered count before the fill loop so each
                        // index i refers to the same schedule across all of them.
                        response.SSettings = new SchedulerLib.ScheduleSettings[alSettings1.Count];
                        response.WeeklyRecurEveryWeeksOn = new string[alSettings1.Count][];
                        response.MonthlyDaysOfMonth = new string[alSettings1.Count][];
                        response.MonthlyOnThe = new string[alSettings1.Count][];
                        response.MonthlyOnTheDaysOfWeek = new string[alSettings1.Count][];
                        response.MonthlyMonths = new string[alSettings1.Count][];
                        response.VerboseConversion = new string[alSettings1.Count][];
                        response.NextRunTimes = new object[alSettings1.Count][][];

                        for (i = 0; i <= alSettings1.Count - 1; i++)
                        {
                            SchedulerLib.ScheduleSettings tmpSettings = (SchedulerLib.ScheduleSettings)alSettings1[i];
                            response.SSettings[i] = tmpSettings;

                            // Splits on the "*&*" separator that SaveScheduleJSON joins with, e.g.
                            // "Mon*&*Wed" becomes ["Mon","Wed"]. The length check turns an empty
                            // stored value into an empty array, because Split on "" would return
                            // one empty element instead.
                            if (tmpSettings.strWeeklyRecurEveryWeeksOn.Length > 0)
                            { response.WeeklyRecurEveryWeeksOn[i] = tmpSettings.strWeeklyRecurEveryWeeksOn.Split(new string[] { "*&*" }, System.StringSplitOptions.None); }
                            else
                            { response.WeeklyRecurEveryWeeksOn[i] = new string[0]; }

                            if (tmpSettings.strMonthlyDaysOfMonth.Length > 0)
                            { response.MonthlyDaysOfMonth[i] = tmpSettings.strMonthlyDaysOfMonth.Split(new string[] { "*&*" }, System.StringSplitOptions.None); }
                            else
                            { response.MonthlyDaysOfMonth[i] = new string[0]; }

                            if (tmpSettings.strMonthlyOnThe.Length > 0)
                            { response.MonthlyOnThe[i] = tmpSettings.strMonthlyOnThe.Split(new string[] { "*&*" }, System.StringSplitOptions.None); }
                            else
                            { response.MonthlyOnThe[i] = new string[0]; }

                            if (tmpSettings.strMonthlyOnTheDaysOfWeek.Length > 0)
                            { response.MonthlyOnTheDaysOfWeek[i] = tmpSettings.strMonthlyOnTheDaysOfWeek.Split(new string[] { "*&*" }, System.StringSplitOptions.None); }
                            else
                            { response.MonthlyOnTheDaysOfWeek[i] = new string[0]; }

                            if (tmpSettings.strMonthlyMonths.Length > 0)
                            { response.MonthlyMonths[i] = tmpSettings.strMonthlyMonths.Split(new string[] { "*&*" }, System.StringSplitOptions.None); }
                            else
                            { response.MonthlyMonths[i] = new string[0]; ; }

                            // The Schedule is constructed from the GUID alone rather than from
                            // tmpSettings; its description is returned as a two-element pair,
                            // General at index 0 and Advanced at index 1.
                            SchedulerLib.Schedule s = new SchedulerLib.Schedule(tmpSettings.strGUID);
                            SchedulerLib.Schedule.VerboseDescription vd = new SchedulerLib.Schedule.VerboseDescription();
                            vd = s.GetVerboseDescription(false);
                            response.VerboseConversion[i] = new string[2];
                            response.VerboseConversion[i][0] = vd.General;
                            response.VerboseConversion[i][1] = vd.Advanced;

                            SchedulerLib.Schedule.ScheduleDate sd = new SchedulerLib.Schedule.ScheduleDate();
                            // Upcoming run times are computed from the current time, and the
                            // resulting ticks are converted to date and time strings, so
                            // NextRunTimes[i][j] is a pair {Date, Time} for the j-th upcoming run
                            // of schedule i.
                            SchedulerLib.Schedule.ScheduleDate.StringDateTime[] StringDateTimes = sd.TicksToStringDateTime(sd.GetNextScheduledTimes(tmpSettings, DateTime.Now.Ticks));
                            response.NextRunTimes[i] = new object[StringDateTimes.Length][];
                            for (j = 0; j <= StringDateTimes.Length - 1; j++)
                            {
                                response.NextRunTimes[i][j] = new object[2];
                                response.NextRunTimes[i][j][0] = StringDateTimes[j].Date;
                                response.NextRunTimes[i][j][1] = StringDateTimes[j].Time;
                            }
                        }
                    }
                    else
                    {
                        // No GUID given: the same projection as above, filtered by scope only.
                        System.Collections.ArrayList alSettings1 = new System.Collections.ArrayList();
                        for (i = 0; i <= alSettings.Count - 1; i++)
                        {
                            SchedulerLib.ScheduleSettings tmpSettings = (SchedulerLib.ScheduleSettings)alSettings[i];
                            if (IsScheduleInScope(tmpSettings.strScope, request.Scopes))
                            {
                                alSettings1.Add(alSettings[i]);
                            }
                        }

                        response.SSettings = new SchedulerLib.ScheduleSettings[alSettings1.Count];
                        response.WeeklyRecurEveryWeeksOn = new string[alSettings1.Count][];
                        response.MonthlyDaysOfMonth = new string[alSettings1.Count][];
                        response.MonthlyOnThe = new string[alSettings1.Count][];
                        response.MonthlyOnTheDaysOfWeek = new string[alSettings1.Count][];
                        response.MonthlyMonths = new string[alSettings1.Count][];
                        response.VerboseConversion = new string[alSettings1.Count][];
                        response.NextRunTimes = new object[alSettings1.Count][][];

                        // Fills the parallel arrays exactly as the single-GUID branch does, one
                        // index per schedule that passed the scope filter.
                        for (i = 0; i <= alSettings1.Count - 1; i++)
                        {
                            SchedulerLib.ScheduleSettings tmpSettings = (SchedulerLib.ScheduleSettings)alSettings1[i];
                            response.SSettings[i] = tmpSettings;

                            // Each multi-valued field is split on "*&*" and an empty stored value
                            // becomes an empty array, e.g. "1*&*15" becomes ["1","15"].
                            if (tmpSettings.strWeeklyRecurEveryWeeksOn.Length > 0)
                            { response.WeeklyRecurEveryWeeksOn[i] = tmpSettings.strWeeklyRecurEveryWeeksOn.Split(new string[] { "*&*" }, System.StringSplitOptions.None); }
                            else
                            { response.WeeklyRecurEveryWeeksOn[i] = new string[0]; }

                            if (tmpSettings.strMonthlyDaysOfMonth.Length > 0)
                            { response.MonthlyDaysOfMonth[i] = tmpSettings.strMonthlyDaysOfMonth.Split(new string[] { "*&*" }, System.StringSplitOptions.None); }
                            else
                            { response.MonthlyDaysOfMonth[i] = new string[0]; }

                            if (tmpSettings.strMonthlyOnThe.Length > 0)
                            { response.MonthlyOnThe[i] = tmpSettings.strMonthlyOnThe.Split(new string[] { "*&*" }, System.StringSplitOptions.None); }
                            else
                            { response.MonthlyOnThe[i] = new string[0]; }

                            if (tmpSettings.strMonthlyOnTheDaysOfWeek.Length > 0)
                            { response.MonthlyOnTheDaysOfWeek[i] = tmpSettings.strMonthlyOnTheDaysOfWeek.Split(new string[] { "*&*" }, System.StringSplitOptions.None); }
                            else
                            { response.MonthlyOnTheDaysOfWeek[i] = new string[0]; }

                            if (tmpSettings.strMonthlyMonths.Length > 0)
                            { response.MonthlyMonths[i] = tmpSettings.strMonthlyMonths.Split(new string[] { "*&*" }, System.StringSplitOptions.None); }
                            else
                            { response.MonthlyMonths[i] = new string[0]; ; }

                            // Verbose text pair for schedule i: General first, then Advanced.
                            SchedulerLib.Schedule s = new SchedulerLib.Schedule(tmpSettings.strGUID);
                            SchedulerLib.Schedule.VerboseDescription vd = new SchedulerLib.Schedule.VerboseDescription();
                            vd = s.GetVerboseDescription(false);
                            response.VerboseConversion[i] = new string[2];
                            response.VerboseConversion[i][0] = vd.General;
                            response.VerboseConversion[i][1] = vd.Advanced;

                            // Run times start from the current time; each entry becomes a {Date,
                            // Time} pair.
                            SchedulerLib.Schedule.ScheduleDate sd = new SchedulerLib.Schedule.ScheduleDate();
                            SchedulerLib.Schedule.ScheduleDate.StringDateTime[] StringDateTimes = sd.TicksToStringDateTime(sd.GetNextScheduledTimes(tmpSettings, DateTime.Now.Ticks));
                            response.NextRunTimes[i] = new object[StringDateTimes.Length][];
                            for (j = 0; j <= StringDateTimes.Length - 1; j++)
                            {
                                response.NextRunTimes[i][j] = new object[2];
                                response.NextRunTimes[i][j][0] = StringDateTimes[j].Date;
                                response.NextRunTimes[i][j][1] = StringDateTimes[j].Time;
                            }
                        }
                    }
                    // Success is recorded only after every schedule is processed; an exception
                    // part way through leaves partly filled arrays in a response marked "-5".
                    response.ResultInfo.ResultCode = "0";
                }
                else
                {
                    // Authentication failed, so the response carries the code, detail and message
                    // returned by the administration service.
                    response.ResultInfo = ResultInfo;
                }
            }
            catch (System.Exception err)
            {
                // Any exception in the operation is logged and surfaced as code "-5" with its
                // stack trace as detail and its message as message.
                DORLERIA.Fortis.LogManager.LogError(err);
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = err.StackTrace;
                response.ResultInfo.ResultMessage = err.Message;
            }

            return response;
        }
        #endregion

        #region SaveScheduleJSON
        /// <summary>
        /// Creates, modifies or copies a schedule according to request.Action ("New", "Modify" or
        /// "Copy"), writing each field through SetScheduleValue under one GUID, then syncs the
        /// service's monitor list with the saved schedule's Enabled state. The GUID that was
        /// written is returned in response.GUID.
        /// </summary>
        public SaveScheduleJSONResponse SaveScheduleJSON(SaveScheduleJSONRequest request)
        {
            SaveScheduleJSONResponse response = new SaveScheduleJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfo))
                {
                    SchedulerLib.Settings Settings = new SchedulerLib.Settings();
                    string strGUID = "";
                    // "New" and "Modify" share the field writes; the only difference is whether
                    // the GUID is fresh or taken from the request.
                    if (request.Action == "New" || request.Action == "Modify")
                    {
                        if (request.Action == "Modify")
                        {
                            strGUID = request.GUID;
                        }
                        else
                        {
                            strGUID = System.Guid.NewGuid().ToString();
                        }

                        Settings.SetScheduleValue(strGUID, "Name", request.Name);
                        Settings.SetScheduleValue(strGUID, "Scope", request.Scope);
                        Settings.SetScheduleValue(strGUID, "Description", request.Description);
                        Settings.SetScheduleValue(strGUID, "Enabled", request.Enabled);
                        Settings.SetScheduleValue(strGUID, "StartOn", request.StartOn);
                        Settings.SetScheduleValue(strGUID, "ScheduleType", request.ScheduleType);

                        Settings.SetScheduleValue(strGUID, "DailyRecurEveryDays", request.DailyRecurEveryDays);

                        Settings.SetScheduleValue(strGUID, "WeeklyRecurEveryWeeks", request.WeeklyRecurEveryWeeks);
                        // Joins the array with "*&*", adding the separator only once strTmp
                        // already holds text, so ["Mon","Wed"] becomes "Mon*&*Wed" with no leading
                        // separator and an empty array stores "". A null array throws and is
                        // reported as "-5".
                        string strTmp = "";
                        for (int i = 0; i <= request.WeeklyRecurEveryWeeksOn.Length - 1; i++)
                        {
                            if (strTmp.Length > 0)
                            { strTmp = strTmp + "*&*"; }
                            strTmp = strTmp + request.WeeklyRecurEveryWeeksOn[i];
                        }
                        Settings.SetScheduleValue(strGUID, "WeeklyRecurEveryWeeksOn", strTmp);

                        Settings.SetScheduleValue(strGUID, "MonthlyType", request.MonthlyType);
                        // Same "*&*" join for the days of the month, e.g. ["1","15"] becomes
                        // "1*&*15".
                        string z = "";
                        for (int i = 0; i <= request.MonthlyDaysOfMonth.Length - 1; i++)
                        {
                            if (z.Length > 0)
                            { z = z + "*&*"; }
                            z = z + request.MonthlyDaysOfMonth[i];
                        }
                        Settings.SetScheduleValue(strGUID, "MonthlyDaysOfMonth", z);
                        // Same "*&*" join for the "on the" selections.
                        string y = "";
                        for (int i = 0; i <= request.MonthlyOnThe.Length - 1; i++)
                        {
                            if (y.Length > 0)
                            { y = y + "*&*"; }
                            y = y + request.MonthlyOnThe[i];
                        }
                        Settings.SetScheduleValue(strGUID, "MonthlyOnThe", y);
                        // Same "*&*" join for the days of the week used with the "on the"
                        // selections.
                        string x = "";
                        for (int i = 0; i <= request.MonthlyOnTheDaysOfWeek.Length - 1; i++)
                        {
                            if (x.Length > 0)
                            { x = x + "*&*"; }
                            x = x + request.MonthlyOnTheDaysOfWeek[i];
                        }
                        Settings.SetScheduleValue(strGUID, "MonthlyOnTheDaysOfWeek", x);
                        // Same "*&*" join for the selected months; GetAllSchedulesJSON splits all
                        // five joined fields back into arrays.
                        string w = "";
                        for (int i = 0; i <= request.MonthlyMonths.Length - 1; i++)
                        {
                            if (w.Length > 0)
                            { w = w + "*&*"; }
                            w = w + request.MonthlyMonths[i];
                        }
                        Settings.SetScheduleValue(strGUID, "MonthlyMonths", w);

                        // The advanced repeat and stop fields are stored as they arrive, with no
                        // joining or conversion.
                        Settings.SetScheduleValue(strGUID, "AdvancedRepeat", request.AdvancedRepeat);
                        Settings.SetScheduleValue(strGUID, "AdvancedRepeatEvery", request.AdvancedRepeatEvery);
                        Settings.SetScheduleValue(strGUID, "AdvancedRepeatDuration", request.AdvancedRepeatDuration);
                        Settings.SetScheduleValue(strGUID, "AdvancedStop", request.AdvancedStop);
                        Settings.SetScheduleValue(strGUID, "AdvancedStopOn", request.AdvancedStopOn);
                    }
                    else if (request.Action == "Copy")
                    {
                        // Copy loads the source schedule by request.GUID and writes it under a new
                        // GUID; only Name and Description come from the request, every other field
                        // comes from the source. The multi-valued fields are copied as stored,
                        // already joined, so they are not split and re-joined.
                        SchedulerLib.ScheduleSettings AllSettings = Settings.GetSchedule(request.GUID);

                        strGUID = System.Guid.NewGuid().ToString();

                        Settings.SetScheduleValue(strGUID, "Name", request.Name);
                        Settings.SetScheduleValue(strGUID, "Scope", AllSettings.strScope);
                        Settings.SetScheduleValue(strGUID, "Description", request.Description);
                        Settings.SetScheduleValue(strGUID, "Enabled", AllSettings.strEnabled);
                        Settings.SetScheduleValue(strGUID, "StartOn", AllSettings.strStartOn);
                        Settings.SetScheduleValue(strGUID, "ScheduleType", AllSettings.strScheduleType);

                        Settings.SetScheduleValue(strGUID, "DailyRecurEveryDays", AllSettings.strDailyRecurEveryDays);

                        Settings.SetScheduleValue(strGUID, "WeeklyRecurEveryWeeks", AllSettings.strWeeklyRecurEveryWeeks);
                        Settings.SetScheduleValue(strGUID, "WeeklyRecurEveryWeeksOn", AllSettings.strWeeklyRecurEveryWeeksOn);
                        Settings.SetScheduleValue(strGUID, "MonthlyType", AllSettings.strMonthlyType);
                        Settings.SetScheduleValue(strGUID, "MonthlyDaysOfMonth", AllSettings.strMonthlyDaysOfMonth);
                        Settings.SetScheduleValue(strGUID, "MonthlyOnThe", AllSettings.strMonthlyOnThe);
                        Settings.SetScheduleValue(strGUID, "MonthlyOnTheDaysOfWeek", AllSettings.strMonthlyOnTheDaysOfWeek);
                        Settings.SetScheduleValue(strGUID, "MonthlyMonths", AllSettings.strMonthlyMonths);

                        Settings.SetScheduleValue(strGUID, "AdvancedRepeat", AllSettings.strAdvancedRepeat);
                        Settings.SetScheduleValue(strGUID, "AdvancedRepeatEvery", AllSettings.strAdvancedRepeatEvery);
                        Settings.SetScheduleValue(strGUID, "AdvancedRepeatDuration", AllSettings.strAdvancedRepeatDuration);
                        Settings.SetScheduleValue(strGUID, "AdvancedStop", AllSettings.strAdvancedStop);
                        Settings.SetScheduleValue(strGUID, "AdvancedStopOn", AllSettings.strAdvancedStopOn);
                    }
                    
                    // For "New" and "Copy" this is the newly generated GUID the caller needs to
                    // address the schedule later; for "Modify" it echoes request.GUID.
                    response.GUID = strGUID;
                    // Success is set before the monitor-list step; if that step throws, the catch
                    // overwrites the code with "-5" even though the settings above are already
                    // stored.
                    response.ResultInfo.ResultCode = "0";

                    SchedulerWindowsService swsNew = new SchedulerWindowsService();
                    // Enabled is read back from storage rather than from the request, so a copied
                    // schedule follows the source schedule's flag.
                    if (System.Convert.ToBoolean(Settings.GetSchedule(strGUID).strEnabled))
                    {
                        // The current tick count is handed to the monitor list as the reference
                        // time for the schedule's next run.
                        long curTicks = System.DateTime.Now.Ticks;
                        if (request.Action == "New" ||
                            request.Action == "Copy")
                        {
                            // New and copied schedules are added to the monitor list; a modified
                            // one is updated in place below.
                            swsNew.AddNewScheduleToMonitorList(strGUID, curTicks);
                        }
                        else if (request.Action == "Modify")
                        {
                            swsNew.UpdateScheduleInMonitorList(strGUID, curTicks);
                        }
                    }
                    else
                    {
                        // A disabled schedule is removed from the monitor list using request.GUID.
                        swsNew.RemoveScheduleFromMonitorList(request.GUID);
                    }
                }
                else
                {
                    response.ResultInfo = ResultInfo;
                }
            }
            catch (System.Exception err)
            {
                DORLERIA.Fortis.LogManager.LogError(err);
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = err.StackTrace;
                response.ResultInfo.ResultMessage = err.Message;
            }
            return response;
        }
        #endregion

        #region DeleteScheduleJSON
        /// <summary>
        /// Deletes a stored schedule by GUID and returns its name. DeleteSchedule reports success
        /// and outputs the deleted name; only on success is the schedule also removed from the
        /// monitor list, while a false return becomes code "50" with fixed messages.
        /// </summary>
        public DeleteScheduleJSONResponse DeleteScheduleJSON(DeleteScheduleJSONRequest request)
        {
            DeleteScheduleJSONResponse response = new DeleteScheduleJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            string strDeletedName = "";

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfo))
                {
                    SchedulerLib.Settings Settings = new SchedulerLib.Settings();
                    if (Settings.DeleteSchedule(request.GUID, out strDeletedName))
                    {
                        response.DeletedName = strDeletedName;
                        response.ResultInfo.ResultCode = "0";

                        SchedulerWindowsService swsNew = new SchedulerWindowsService();
                        // Removal from the monitor list happens after the stored schedule is
                        // deleted, so the service stops tracking a schedule that no longer exists.
                        swsNew.RemoveScheduleFromMonitorList(request.GUID);
                    }
                    else
                    {
                        response.ResultInfo.ResultCode = "50";
                        response.ResultInfo.ResultDetail = "Error deleting selected Schedule.  Please check error logs for details.";
                        response.ResultInfo.ResultMessage = "Error Deleting";
                    }
                }
                else
                {
                    response.ResultInfo = ResultInfo;
                }
            }
            catch (System.Exception err)
            {
                DORLERIA.Fortis.LogManager.LogError(err);
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = err.StackTrace;
                response.ResultInfo.ResultMessage = err.Message;
            }

            return response;
        }
        #endregion

        #region GetMultipleNextRunTimesJSON
        /// <summary>
        /// Projects up to NumberToGet batches of future run times for one schedule. Each pass asks
        /// GetNextScheduledTimes for the batch starting at StartTimeTick, stores it as
        /// NextRunTimes[i], then moves StartTimeTick one tick past the batch's last time so the
        /// next pass does not repeat it. For example, with NumberToGet 3, if the first batch ends
        /// at tick T the second batch is computed from T+1.
        /// </summary>
        public GetMultipleNextRunTimesJSONResponse GetMultipleNextRunTimesJSON(GetMultipleNextRunTimesJSONRequest request)
        {
            GetMultipleNextRunTimesJSONResponse response = new GetMultipleNextRunTimesJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            int i = 0; int j = 0;

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfo))
                {
                    SchedulerLib.Settings Settings = new SchedulerLib.Settings();
                    if (request.GUID.Length > 0)
                    {
                        SchedulerLib.ScheduleSettings tmpSettings;
                        
                        // The loaded settings go to the response and to the local used for the
                        // calculations in one assignment.
                        tmpSettings = response.SSettings = Settings.GetSchedule(request.GUID);

                        // One slot per requested batch; NumberToGet 0 yields an empty array and
                        // LastRunTimeTick 0, and a negative value throws and is reported as "-5".
                        response.NextRunTimes = new object[request.NumberToGet][][];

                        SchedulerLib.Schedule.ScheduleDate sd = new SchedulerLib.Schedule.ScheduleDate();
                        long LastRunTimeTick = 0;
                        long StartTimeTick = System.DateTime.Now.Ticks;
                        
                        // A request tick of zero or less means start from the current time.
                        if (request.StartTimeTick > 0)
                        {
                            StartTimeTick = request.StartTimeTick;
                        }

                        for (i = 0; i <= request.NumberToGet - 1; i++)
                        {
                            long[] NextRunTimes;

                            NextRunTimes = sd.GetNextScheduledTimes(tmpSettings, StartTimeTick);
                            SchedulerLib.Schedule.ScheduleDate.StringDateTime[] StringDateTimes = sd.TicksToStringDateTime(NextRunTimes);

                            // An empty batch means the schedule yields no more runs from this
                            // point, so the loop stops and later slots of NextRunTimes stay null.
                            if (StringDateTimes.Length <= 0)
                            {
                                break;
                            }
                            else
                            {
                                // Each batch entry is stored as a {Date, Time} pair, the same
                                // shape GetAllSchedulesJSON uses.
                                response.NextRunTimes[i] = new object[StringDateTimes.Length][];
                                for (j = 0; j <= StringDateTimes.Length - 1; j++)
                                {
                                    response.NextRunTimes[i][j] = new object[2];
                                    response.NextRunTimes[i][j][0] = StringDateTimes[j].Date;
                                    response.NextRunTimes[i][j][1] = StringDateTimes[j].Time;
                                }

                                // The batch's last element is recorded as LastRunTimeTick and also
                                // sets the next start, one tick later.
                                LastRunTimeTick = NextRunTimes[NextRunTimes.Length - 1];

                                StartTimeTick = NextRunTimes[NextRunTimes.Length - 1] + 1;
                            }
                        }
                        
                        // LastRunTimeTick stays 0 when not even the first batch produced any
                        // times.
                        response.LastRunTimeTick = LastRunTimeTick;

                        response.ResultInfo.ResultCode = "0";
                    }
                    else
                    {
                        // A missing GUID shares the "-5" code used for exceptions and is told
                        // apart only by its detail and message text.
                        response.ResultInfo.ResultCode = "-5";
                        response.ResultInfo.ResultDetail = "The request was missing the Schedule GUID.";
                        response.ResultInfo.ResultMessage = "Schedule Not Found";
                    }
                }
                else
                {
                    response.ResultInfo = ResultInfo;
                }
            }
            catch (System.Exception err)
            {
                DORLERIA.Fortis.LogManager.LogError(err);
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = err.StackTrace;
                response.ResultInfo.ResultMessage = err.Message;
            }

            return response;
        }
        #endregion

        #region GetAllMonitoringTasksJSON
        /// <summary>
        /// Filters the static listTasks by task type and optional GUID. A task matching both the
        /// GUID and the type replaces anything gathered so far and ends the scan, so the result is
        /// that single task; otherwise every task of the requested type is collected, and TaskType
        /// All collects every task. For example, with tasks A, B, C of one type and GUID = B, A is
        /// added first, then cleared when B matches, giving [B].
        /// </summary>
        public GetAllMonitoringTasksJSONResponse GetAllMonitoringTasksJSON(GetAllMonitoringTasksJSONRequest request)
        {
            GetAllMonitoringTasksJSONResponse response = new GetAllMonitoringTasksJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            SchedulerWindowsService swsNew = new SchedulerWindowsService();
            int i = 0;

            try
            {
                // Matches are gathered in an ArrayList first because their count is unknown until
                // the scan ends, then copied into a typed array.
                System.Collections.ArrayList alTasks = new System.Collections.ArrayList();
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfo))
                {
                    for (i = 0; i <= SchedulerWindowsService.listTasks.Count - 1; i++)
                    {
                        SchedulerWindowsService.Task stTask = (SchedulerWindowsService.Task)(SchedulerWindowsService.listTasks[i]);
                        // With a null GUID only the type rules below apply.
                        if (request.GUID != null && request.GUID == stTask.GUID && request.TaskType == stTask.TaskType)
                        {
                            alTasks.Clear();
                            alTasks.Add(stTask);
                            break;
                        }
                        else if (request.TaskType == stTask.TaskType)
                        {
                            alTasks.Add(stTask);
                        }
                        else if (request.TaskType == DORLERIA.FortisBlue.SchedulerService.enumTaskType.All)
                        {
                            alTasks.Add(stTask);
                        }
                    }

                    // The typed array is sized to the number of matches, so no match gives an
                    // empty array with code "0".
                    response.Tasks = new SchedulerWindowsService.Task[alTasks.Count];
                    for (i = 0; i <= alTasks.Count - 1; i++)
                    {
                        response.Tasks[i] = (SchedulerWindowsService.Task)(alTasks[i]);
                    }
                    response.ResultInfo.ResultCode = "0";
                }
                else
                {
                    response.ResultInfo = ResultInfo;
                }
            }
            catch (System.Exception err)
            {
                DORLERIA.Fortis.LogManager.LogError(err);
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = err.StackTrace;
                response.ResultInfo.ResultMessage = err.Message;
            }
            return response;
        }
        #endregion

        #region RemoveAllMonitoringTasksJSON
        /// <summary>
        /// Removes every monitoring task whose TaskType equals the requested one. The comparison is
        /// plain equality, so enumTaskType.All removes only tasks whose own type is All.
        /// </summary>
        public RemoveAllMonitoringTasksJSONResponse RemoveAllMonitoringTasksJSON(RemoveAllMonitoringTasksJSONRequest request)
        {
            RemoveAllMonitoringTasksJSONResponse response = new RemoveAllMonitoringTasksJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            SchedulerWindowsService swsNew = new SchedulerWindowsService();
            int i = 0;

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfo))
                {
                    // Success is set before the loop; an exception during removal overwrites it
                    // with "-5".
                    response.ResultInfo.ResultCode = "0";
                    for (i = 0; i <= SchedulerWindowsService.listTasks.Count - 1; i++)
                    {
                        SchedulerWindowsService.Task stTask = (SchedulerWindowsService.Task)(SchedulerWindowsService.listTasks[i]);
                        if (stTask.TaskType == request.TaskType)
                        {
                            swsNew.RemoveMonitoringTask(stTask.GUID);
                            // Setting i to -1 makes the loop's increment restart the scan at index
                            // 0 after each removal, so scanning continues until a full pass finds
                            // no task of that type.
                            i = -1;
                        }
                    }
                }
                else
                {
                    response.ResultInfo = ResultInfo;
                }
            }
            catch (System.Exception err)
            {
                DORLERIA.Fortis.LogManager.LogError(err);
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = err.StackTrace;
                response.ResultInfo.ResultMessage = err.Message;
            }
            return response;
        }
        #endregion

        #region CreateMonitoringTaskJSON
        /// <summary>
        /// Creates one monitoring task from request.Task through SchedulerWindowsService; the
        /// result code is set to "0" first and replaced by "-5" if creation throws.
        /// </summary>
        public CreateMonitoringTaskJSONResponse CreateMonitoringTaskJSON(CreateMonitoringTaskJSONRequest request)
        {
            CreateMonitoringTaskJSONResponse response = new CreateMonitoringTaskJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            SchedulerWindowsService swsNew = new SchedulerWindowsService();

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfo))
                {
                    response.ResultInfo.ResultCode = "0";
                    swsNew.CreateMonitoringTask(request.Task);
                }
                else
                {
                    response.ResultInfo = ResultInfo;
                }
            }
            catch (System.Exception err)
            {
                DORLERIA.Fortis.LogManager.LogError(err);
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = err.StackTrace;
                response.ResultInfo.ResultMessage = err.Message;
            }
            return response;
        }
        #endregion

        #region UpdateMonitoringTaskJSON
        /// <summary>
        /// Updates or creates a monitoring task, keyed on its TaskType plus Options[0]. The first
        /// existing task with the same key is updated under its existing GUID with the request's
        /// task; when none matches, a new task is created. Task types other than WebflowProcess and
        /// EmailMonitor fall through the switch untouched while the result code is still "0".
        /// </summary>
        public UpdateMonitoringTaskJSONResponse UpdateMonitoringTaskJSON(UpdateMonitoringTaskJSONRequest request)
        {
            UpdateMonitoringTaskJSONResponse response = new UpdateMonitoringTaskJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            SchedulerWindowsService swsNew = new SchedulerWindowsService();
            int i = 0;

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfo))
                {
                    response.ResultInfo.ResultCode = "0";
                    // The request's task is passed whole as the new content of the matched task.
                    SchedulerWindowsService.Task Task = request.Task;
                    bool bFound = false;
                    switch (request.Task.TaskType)
                    {
                        case (enumTaskType.WebflowProcess):
                            for (i = 0; i <= SchedulerWindowsService.listTasks.Count - 1; i++)
                            {
                                SchedulerWindowsService.Task setTask = (SchedulerWindowsService.Task)(SchedulerWindowsService.listTasks[i]);
                                // WebflowProcess keys compare Options[0] as lowercased text, so
                                // "Flow1" matches "flow1".
                                if (setTask.TaskType == enumTaskType.WebflowProcess
                                    && setTask.Options[0].ToString().ToLower() == request.Task.Options[0].ToString().ToLower()
                                    )
                                {
                                    bFound = true;
                                    swsNew.UpdateMonitoringTask(setTask.GUID, Task);
                                    break;
                                }
                            }

                            if (bFound == false)
                            {
                                swsNew.CreateMonitoringTask(request.Task);
                            }

                            break;
                        case (enumTaskType.EmailMonitor):
                            for (i = 0; i <= SchedulerWindowsService.listTasks.Count - 1; i++)
                            {
                                SchedulerWindowsService.Task setTask = (SchedulerWindowsService.Task)(SchedulerWindowsService.listTasks[i]);
                                // EmailMonitor keys compare Options[0] as integers, so "5" and 5
                                // match; a value that is not numeric throws and the response
                                // becomes "-5".
                                if (setTask.TaskType == enumTaskType.EmailMonitor
                                    && System.Convert.ToInt32(setTask.Options[0]) == System.Convert.ToInt32(request.Task.Options[0])
                                    )
                                {
                                    bFound = true;
                                    swsNew.UpdateMonitoringTask(setTask.GUID, Task);
                                    break;
                                }
                            }

                            if (bFound == false)
                            {
                                swsNew.CreateMonitoringTask(request.Task);
                            }

                            break;
                    }
                }
                else
                {
                    response.ResultInfo = ResultInfo;
                }
            }
            catch (System.Exception err)
            {
                DORLERIA.Fortis.LogManager.LogError(err);
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = err.StackTrace;
                response.ResultInfo.ResultMessage = err.Message;
            }
            return response;
        }
        #endregion

        #region RemoveMonitoringTaskJSON
        /// <summary>
        /// Removes the first WebflowProcess or EmailMonitor task of the request's type whose
        /// Options[0] matches as lowercased text; other task types are ignored with code "0". Here
        /// EmailMonitor keys are compared as text, so "05" and "5" do not match, whereas
        /// UpdateMonitoringTaskJSON compares them as integers.
        /// </summary>
        public RemoveMonitoringTaskJSONResponse RemoveMonitoringTaskJSON(RemoveMonitoringTaskJSONRequest request)
        {
            RemoveMonitoringTaskJSONResponse response = new RemoveMonitoringTaskJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            SchedulerWindowsService swsNew = new SchedulerWindowsService();
            int i = 0;

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfo))
                {
                    response.ResultInfo.ResultCode = "0";
                    switch (request.Task.TaskType)
                    {
                        case (enumTaskType.WebflowProcess):
                        case (enumTaskType.EmailMonitor):
                            for (i = 0; i <= SchedulerWindowsService.listTasks.Count - 1; i++)
                            {
                                SchedulerWindowsService.Task setTask = (SchedulerWindowsService.Task)(SchedulerWindowsService.listTasks[i]);
                                if (setTask.TaskType == request.Task.TaskType && setTask.Options[0].ToString().ToLower() == request.Task.Options[0].ToString().ToLower())
                                {
                                    swsNew.RemoveMonitoringTask(setTask.GUID);
                                    // Only the first matching task is removed; the scan stops
                                    // there.
                                    break;
                                }
                            }

                            break;
                    }
                }
                else
                {
                    response.ResultInfo = ResultInfo;
                }
            }
            catch (System.Exception err)
            {
                DORLERIA.Fortis.LogManager.LogError(err);
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = err.StackTrace;
                response.ResultInfo.ResultMessage = err.Message;
            }
            return response;
        }
        #endregion

        /// <summary>
        /// Forwards an admin authentication request to the administration service through a client
        /// built from the endpoint configuration named "BasicHttpBinding_IAdministrationService",
        /// creating a new client on each call and returning the service's response unchanged.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse AuthenticateAdminJSONProxy(DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest request)
        {
            DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.AdministrationServiceClient adminServiceProxy = new DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.AdministrationServiceClient("BasicHttpBinding_IAdministrationService");

            DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse response = adminServiceProxy.AuthenticateAdminJSON(request);

            return response;
        }

        /// <summary>
        /// Authenticates the caller by forwarding its UserInfo to AuthenticateAdminJSONProxy; only
        /// ResultCode "0" counts as authenticated. On failure the service's code, detail and
        /// message are copied into riResultInfo, which every public operation then uses as its
        /// response ResultInfo. Exceptions from the remote call are not caught here and reach the
        /// caller's catch as "-5".
        /// </summary>
        private bool IsFortisBlueAdminAuthenticated(DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo, ref DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo)
        {
            bool bReturn = false;
            DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest request = new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest();
            // This placeholder is replaced by the proxy's response before it is read.
            DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse response = new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse();
            request.UserInfo = uiUserInfo;
            response = AuthenticateAdminJSONProxy(request);
            if (response.ResultInfo.ResultCode == "0")
            {
                bReturn = true;
                riResultInfo.ResultCode = "0";
            }
            else
            {
                bReturn = false;
                riResultInfo.ResultCode = response.ResultInfo.ResultCode;
                riResultInfo.ResultDetail = response.ResultInfo.ResultDetail;
                riResultInfo.ResultMessage = response.ResultInfo.ResultMessage;
            }

            return bReturn;
        }

        /// <summary>
        /// Case-insensitive membership test of one scope in a list, e.g. "Sales" matches
        /// ["hr","SALES"]. An empty list returns false, so a request with no scopes gets no
        /// schedules, and a null list or scope throws.
        /// </summary>
        private bool IsScheduleInScope(string strScope, string[] strarrScopes)
        {

            bool bReturn = false;

            for (int i = 0; i <= strarrScopes.Length - 1; i++)
            {
                if (strarrScopes[i].ToLower() == strScope.ToLower())
                {
                    bReturn = true;
                    break;
                }
            }

            return bReturn;
        }


    }
}
