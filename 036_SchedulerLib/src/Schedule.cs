/*
 * Turns stored schedule settings into readable text and into run times. Schedule holds one
 * ScheduleSettings, either loaded by GUID through a Settings object or passed in.
 * GetVerboseDescription renders it into a General sentence and an Advanced sentence. ScheduleDate
 * does the time work: GetNextScheduledTimes takes the settings and the current tick count and
 * finds the next run for the Once, Daily, Weekly or Monthly types, and BuildRepeatList expands a
 * run into a series spaced by an interval over a duration. Settings that hold several values are
 * stored as one string split on "*&*", dates are read with DateTime.Parse, and results are
 * DateTime tick counts that TicksToDateTime and TicksToStringDateTime convert for display.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.VisualBasic;

namespace SchedulerLib
{
    /// <summary>
    /// Keeps the settings of one schedule in ssScheduleSettings and its GUID in strScheduleGUID.
    /// The settings overload and the GUID overload of GetVerboseDescription overwrite both fields
    /// before rendering, so an instance afterwards describes whichever schedule it was last given.
    /// </summary>
    public class Schedule
    {
        /// <summary>
        /// Source of stored schedules. It is created in the constructor and used whenever settings
        /// are loaded or reloaded by GUID.
        /// </summary>
        private Settings cSettings;
        private string strScheduleGUID;
        /// <summary>
        /// The settings being described. GetVerboseDescription(bool) reads only this field,
        /// reloading it from strScheduleGUID first when asked to.
        /// </summary>
        private ScheduleSettings ssScheduleSettings;
        /// <summary>
        /// Loads the schedule at once, so the bool overload can be called straight after
        /// construction without passing any settings.
        /// </summary>
        public Schedule(string strScheduleGUID)
        {
            cSettings = new Settings();
            // The GUID is stored before the lookup so that later reloads through the bool overload
            // fetch the same schedule.
            this.strScheduleGUID = strScheduleGUID;
            ssScheduleSettings = cSettings.GetSchedule(this.strScheduleGUID);
        }
        /// <summary>
        /// Adopts settings built by the caller, which need not come from cSettings, and renders
        /// them without reloading.
        /// </summary>
        public VerboseDescription GetVerboseDescription(ScheduleSettings ssScheduleSettings)
        {
            // Taking the GUID from the settings keeps strScheduleGUID and ssScheduleSettings
            // describing the same schedule, so a later call with true reloads this one.
            this.strScheduleGUID = ssScheduleSettings.strGUID;
            this.ssScheduleSettings = ssScheduleSettings;
            return GetVerboseDescription(false);
        }
        /// <summary>
        /// Switches this instance to another stored schedule and loads it before rendering. The
        /// fields keep the new schedule for later calls.
        /// </summary>
        public VerboseDescription GetVerboseDescription(string strScheduleGUID)
        {
            this.strScheduleGUID = strScheduleGUID;
            ssScheduleSettings = cSettings.GetSchedule(this.strScheduleGUID);
            return GetVerboseDescription(false);
        }
        /// <summary>
        /// Builds the description in two parts: General names the start and the recurrence, and
        /// Advanced names the repeat and stop options. Advanced is empty when neither option is on.
        /// Only the types Once, Daily, Weekly and Monthly add to General; any other type leaves
        /// just the start phrase ending in ", run".
        /// </summary>
        public VerboseDescription GetVerboseDescription(bool bReloadScheduleSettings)
        {
            VerboseDescription cVerboseDescription = new VerboseDescription();
            // Used only for its date parsing, where an empty start or stop text becomes the
            // current time.
            ScheduleDate cScheduleDate = new ScheduleDate();
            try
            {
                // Shared index for each of the list-joining loops below; each loop resets it to 0
                // before starting.
                int i = 0;
                // With false, the settings already held are rendered. With true, they are read
                // again from cSettings by the stored GUID before rendering.
                if (bReloadScheduleSettings)
                {
                    this.ssScheduleSettings = cSettings.GetSchedule(this.strScheduleGUID);
                }
                // Parsed with DateTime.Parse in the current culture and printed with ToString, so
                // the wording of the date follows the machine's culture settings.
                DateTime dScheduleStart = cScheduleDate.JSDateStringToDotNetDateTime(ssScheduleSettings.strStartOn);
                cVerboseDescription.General = "Starting on " + dScheduleStart.ToString() + ", run";
                switch (ssScheduleSettings.strScheduleType)
                {
                    case "Once":
                        cVerboseDescription.General += " once";
                        break;
                    case "Daily":
                        // The day count is inserted as stored text, with no check that it is a
                        // number.
                        cVerboseDescription.General += " daily, every " + ssScheduleSettings.strDailyRecurEveryDays + " day(s)";
                        break;
                    case "Weekly":
                        cVerboseDescription.General += " weekly, every " + ssScheduleSettings.strWeeklyRecurEveryWeeks + " week(s), on ";
                        string[] strScheduleDays;
                        string strDays;
                        // Weekday lists are stored as one string, with entries separated by the
                        // three-character marker "*&*".
                        strScheduleDays = ssScheduleSettings.strWeeklyRecurEveryWeeksOn.Split(new string[] { "*&*" }, StringSplitOptions.None);
                        if (strScheduleDays.Length > 0)
                        {
                            strDays = "";
                            i = 0;
                            // Joins the entries with " , " and puts " & " before the last one. For
                            // example, "Mon.*&*Wed.*&*Fri." gives "Mon. , Wed. & Fri.": the first
                            // entry gets no separator because strDays is still empty, the second
                            // gets " , " because i + 1 = 2 is not the count 3, and the third gets
                            // " & ". The Monthly lists below use the same loop.
                            while (!(i > strScheduleDays.Length - 1))
                            {
                                // Whether a separator is needed depends on the text built so far,
                                // not on i.
                                if (strDays.Length > 0)
                                {
                                    if (i + 1 == strScheduleDays.Length)
                                    {
                                        strDays += " & ";
                                    }
                                    else
                                    {
                                        strDays += " , ";
                                    }
                                }
                                // Entries are copied as stored, keeping their case and
                                // punctuation.
                                strDays += strScheduleDays[i];
                                ++i;
                            }
                            cVerboseDescription.General += strDays;
                        }
                        else
                        {
                            cVerboseDescription.General += "no days selected.";
                        }
                        break;
                    case "Monthly":
                        // Either the Days branch or the On branch adds the text that falls between
                        // "on the " and the month list. With any other monthly type, the months
                        // follow directly.
                        cVerboseDescription.General += " monthly, on the ";
                        switch (ssScheduleSettings.strMonthlyType)
                        {
                            case "Days":
                                string[] arraystrDaysOfMonth;
                                string strDaysOfMonth;
                                // Day entries may be numbers or the word last, matching how
                                // GetNextScheduledTimes reads them.
                                arraystrDaysOfMonth = ssScheduleSettings.strMonthlyDaysOfMonth.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                if (arraystrDaysOfMonth.Length > 0)
                                {
                                    strDaysOfMonth = "";
                                    i = 0;
                                    while (!(i > arraystrDaysOfMonth.Length - 1))
                                    {
                                        if (strDaysOfMonth.Length > 0)
                                        {
                                            if (i + 1 == arraystrDaysOfMonth.Length)
                                            {
                                                strDaysOfMonth += " & ";
                                            }
                                            else
                                            {
                                                strDaysOfMonth += " , ";
                                            }
                                        }
                                        strDaysOfMonth += arraystrDaysOfMonth[i];
                                        ++i;
                                    }
                                    // For example, "1*&*15*&*last" produces "1 , 15 & last days
                                    // of, " ahead of the month list.
                                    cVerboseDescription.General += strDaysOfMonth + " days of, ";
                                }
                                else
                                {
                                    cVerboseDescription.General += "no days of month selected, ";
                                    break;
                                }
                                break;
                            case "On":
                                string[] arraystrOnThe;
                                string strOnThe;
                                // Ordinal entries such as First or Last share this clause with the
                                // weekday entries read below.
                                arraystrOnThe = ssScheduleSettings.strMonthlyOnThe.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                if (arraystrOnThe.Length > 0)
                                {
                                    strOnThe = "";
                                    i = 0;
                                    while (!(i > arraystrOnThe.Length - 1))
                                    {
                                        if (strOnThe.Length > 0)
                                        {
                                            if (i + 1 == arraystrOnThe.Length)
                                            {
                                                strOnThe += " & ";
                                            }
                                            else
                                            {
                                                strOnThe += " , ";
                                            }
                                        }
                                        // Ordinals are lowercased so that "First*&*Last" reads
                                        // "first & last " inside the sentence. Weekday entries
                                        // keep their stored case.
                                        strOnThe += arraystrOnThe[i].ToLower();
                                        ++i;
                                    }
                                    cVerboseDescription.General += strOnThe + " ";
                                }
                                else
                                {
                                    cVerboseDescription.General += "on the none selected, ";
                                }
                                string[] arraystrOnTheDaysOfWeek;
                                string strOnTheDaysOfWeek;
                                // The weekdays follow the ordinals in the same clause, giving for
                                // example "first & last Mon. of " ahead of the months.
                                arraystrOnTheDaysOfWeek = ssScheduleSettings.strMonthlyOnTheDaysOfWeek.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                if (arraystrOnTheDaysOfWeek.Length > 0)
                                {
                                    strOnTheDaysOfWeek = "";
                                    i = 0;
                                    while (!(i > arraystrOnTheDaysOfWeek.Length - 1))
                                    {
                                        if (strOnTheDaysOfWeek.Length > 0)
                                        {
                                            if (i + 1 == arraystrOnTheDaysOfWeek.Length)
                                            {
                                                strOnTheDaysOfWeek += " & ";
                                            }
                                            else
                                            {
                                                strOnTheDaysOfWeek += " , ";
                                            }
                                        }
                                        strOnTheDaysOfWeek += arraystrOnTheDaysOfWeek[i];
                                        ++i;
                                    }
                                    cVerboseDescription.General += strOnTheDaysOfWeek + " of ";
                                }
                                else
                                {
                                    cVerboseDescription.General += "on the none selected, ";
                                }
                                break;
                        }
                        string[] arraystrMonths;
                        string strMonths;
                        // Months are appended for both monthly types, after the Days or On clause,
                        // using the same " , " and " & " joining.
                        arraystrMonths = ssScheduleSettings.strMonthlyMonths.Split(new string[] { "*&*" }, StringSplitOptions.None);
                        if (arraystrMonths.Length > 0)
                        {
                            strMonths = "";
                            i = 0;
                            while (!(i > arraystrMonths.Length - 1))
                            {
                                if (strMonths.Length > 0)
                                {
                                    if (i + 1 == arraystrMonths.Length)
                                    {
                                        strMonths += " & ";
                                    }
                                    else
                                    {
                                        strMonths += " , ";
                                    }
                                }
                                strMonths += arraystrMonths[i];
                                ++i;
                            }
                            cVerboseDescription.General += strMonths;
                        }
                        else
                        {
                            cVerboseDescription.General += "no months selected.";
                        }
                        break;
                }
                // Advanced starts empty so the stop clause can tell whether a repeat clause comes
                // before it.
                cVerboseDescription.Advanced = "";
                // Convert.ToBoolean accepts "True" or "False" in any case, converts a null string
                // to false and throws FormatException on any other text, including an empty
                // string.
                if (Convert.ToBoolean(ssScheduleSettings.strAdvancedRepeat))
                {
                    // Interval and duration are shown as stored, for example "Repeat every 15
                    // minutes for 1 hour".
                    cVerboseDescription.Advanced = "Repeat every " + ssScheduleSettings.strAdvancedRepeatEvery + " for " + ssScheduleSettings.strAdvancedRepeatDuration;
                }
                if (Convert.ToBoolean(ssScheduleSettings.strAdvancedStop))
                {
                    // Joins the two clauses: after a repeat clause this gives "... and stop on
                    // <date>", and on its own it gives a capitalised "Stop on <date>".
                    if (cVerboseDescription.Advanced.Length > 0)
                    {
                        cVerboseDescription.Advanced += " and stop on ";
                    }
                    else
                    {
                        cVerboseDescription.Advanced += "Stop on ";
                    }
                    // An empty stop text parses to the current time, so it prints the moment of
                    // the call instead of failing.
                    cVerboseDescription.Advanced += cScheduleDate.JSDateStringToDotNetDateTime(ssScheduleSettings.strAdvancedStopOn).ToString();
                }
            }
            catch (Exception ex)
            {
                // Rethrows the same exception unchanged, so callers see the original error and
                // stack trace.
                throw;
            }
            return cVerboseDescription;
        }
        /// <summary>
        /// Carries the two parts of a rendered description. GetVerboseDescription sets both
        /// properties before returning an instance.
        /// </summary>
        public class VerboseDescription
        {
            private string strGeneral;
            private string strAdvanced;
            public string General
            {
                set { this.strGeneral = value; }
                get { return this.strGeneral; }
            }
            public string Advanced
            {
                set { this.strAdvanced = value; }
                get { return this.strAdvanced; }
            }
        }


        /// <summary>
        /// Stateless helpers: each method works only from its arguments, so one instance can be
        /// shared or a new one created per call.
        /// </summary>
        public class ScheduleDate
        {
            /// <summary>
            /// Parses with DateTime.Parse in the current culture and throws FormatException on text
            /// it cannot read. Null or empty text yields DateTime.Now, so a missing start or stop
            /// date behaves as the moment of the call.
            /// </summary>
            public DateTime JSDateStringToDotNetDateTime(string strJSDateString)
            {
                try
                {
                    if (!string.IsNullOrEmpty(strJSDateString))
                    {
                        return DateTime.Parse(strJSDateString);
                    }
                    else
                    {
                        return DateTime.Now;
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
            /// <summary>
            /// Returns, as DateTime tick counts in ascending order, the next run or runs of a
            /// schedule measured against lCurrentTimeTicks. With the repeat option on, it returns
            /// the rest of a repeat window that is still running, or the whole window of the next
            /// occurrence. An empty array means no further run. The switch picks the type; an
            /// unknown type returns the empty array set here.
            /// </summary>
            public long[] GetNextScheduledTimes(ScheduleSettings ssScheduleSettings, long lCurrentTimeTicks)
            {
                long[] arrlScheduledTimesToReturn = new long[0];
                int i = 0;
                int j = 0;
                int k = 0;

                long lScheduledStartTicks;
                long lScheduledStopTicks;
                long lNextComputedStartDateTicks;
                long lRepeatStartDateTicks;
                long lNextComputedSubStartDateTicks;
                bool bProcessCompleted;
                bool bRollWhileDate;
                DateTime dNextComputedStartDateTicks;
                DateTime dCurrentTicksToUseDate;
                DateTime dFirstDateOfCurrentTickMonth;
                DateTime dDateToSchedule;
                string[] arrayScheduledDates;
                string[] arrayScheduledMonths;
                string[] arrayMonthlyDaysOfMonth;
                string[] arrayMonthlyOnThe;
                string[] arrayMonthlyOnTheDOW;
                string strDate;
                int iDayInMonth;
                int iFirstLastOffset;
                DayOfWeek currentDayOfWeek;
                try
                {
                    // Start and stop come from the settings text. A stop value of 0 means no
                    // limit; it changes only when the stop option is on and a stop text is given.
                    lScheduledStartTicks = JSDateStringToDotNetDateTime(ssScheduleSettings.strStartOn).Ticks;
                    lScheduledStopTicks=0;
                    if (Convert.ToBoolean(ssScheduleSettings.strAdvancedStop) && !string.IsNullOrEmpty(ssScheduleSettings.strAdvancedStopOn))
                    {
                        lScheduledStopTicks = JSDateStringToDotNetDateTime(ssScheduleSettings.strAdvancedStopOn).Ticks;
                    }
                    // Both values are overwritten by each schedule type that uses them.
                    lNextComputedStartDateTicks = 0;
                    lRepeatStartDateTicks = 0;

                    bool bGetScheduled = false;
                    switch (ssScheduleSettings.strScheduleType)
                    {
                        case "Once":
                            // A one-off run with repeats expands into a single window that begins
                            // at the schedule start.
                            if (Convert.ToBoolean(ssScheduleSettings.strAdvancedRepeat) && !string.IsNullOrEmpty(ssScheduleSettings.strAdvancedRepeatEvery) && !string.IsNullOrEmpty(ssScheduleSettings.strAdvancedRepeatDuration))
                            {
                                // The window runs from the schedule start and is cut at the stop
                                // time when one is set.
                                arrlScheduledTimesToReturn = BuildRepeatList(ssScheduleSettings, lScheduledStartTicks, lScheduledStopTicks);
                                if (arrlScheduledTimesToReturn.Length > 0)
                                {
                                    // There are three cases. If the window covers now, only
                                    // entries at or after now are kept. If it ended before now,
                                    // nothing is left. If it lies wholly after now, it is returned
                                    // unchanged. For example, a window of 09:00, 10:00 and 11:00
                                    // with now at 10:30 returns only 11:00.
                                    if (arrlScheduledTimesToReturn[0] <= lCurrentTimeTicks && arrlScheduledTimesToReturn[arrlScheduledTimesToReturn.Length - 1] >= lCurrentTimeTicks)
                                    {
                                        //Repeat started for already scheduled. Bring out the next scheduled repeat.
                                        var arraylstScheduledTimesToReturn = new ArrayList(); //The repeat times to return to the scheduler engine
                                        for (i = 0; i <= arrlScheduledTimesToReturn.Length - 1; i++)
                                        {
                                            if (arrlScheduledTimesToReturn[i] >= lCurrentTimeTicks)
                                            {
                                                arraylstScheduledTimesToReturn.Add(arrlScheduledTimesToReturn[i]);
                                            }
                                        }

                                        // Copies the kept entries back into a long array.
                                        // ArrayList holds them as boxed objects, hence the cast.
                                        arrlScheduledTimesToReturn = new long[arraylstScheduledTimesToReturn.Count];
                                        for (i = 0; i <= arraylstScheduledTimesToReturn.Count - 1; i++)
                                        {
                                            arrlScheduledTimesToReturn[i] = (long)arraylstScheduledTimesToReturn[i];
                                        }
                                    }
                                    else if (arrlScheduledTimesToReturn[arrlScheduledTimesToReturn.Length - 1] < lCurrentTimeTicks)
                                    {
                                        // The whole window is already in the past.
                                        arrlScheduledTimesToReturn = new long[0];
                                    }
                                }
                            }
                            else
                            {
                                // Without repeats, the single run counts only while it is strictly
                                // in the future; a start equal to now is treated as past. The stop
                                // date is not consulted in this case.
                                if (lScheduledStartTicks > lCurrentTimeTicks)
                                {
                                    arrlScheduledTimesToReturn = new long[1];
                                    arrlScheduledTimesToReturn[0] = lScheduledStartTicks;
                                }
                                else
                                {
                                    arrlScheduledTimesToReturn = new long[0];
                                }
                            }
                            break;
                        case "Daily":
                            // Daily runs step from the start in whole multiples of the day count,
                            // keeping the start's time of day.
                            lNextComputedStartDateTicks = lScheduledStartTicks;
                            if (!string.IsNullOrEmpty(ssScheduleSettings.strDailyRecurEveryDays))
                            {
                                // Advances to the first occurrence strictly after now, while a
                                // start at or after now is kept as is. Example: start on day 1 at
                                // 09:00, every 2 days, with now on day 4 at 12:00. Day 3 at 09:00
                                // is still before now, so the loop stops at day 5 at 09:00.
                                while (lNextComputedStartDateTicks < lCurrentTimeTicks)
                                {
                                    // The inner loop already runs until the value passes now, so
                                    // the body of the outer loop runs at most once.
                                    bGetScheduled = false;
                                    while (!bGetScheduled)
                                    {
                                        dNextComputedStartDateTicks = new DateTime(lNextComputedStartDateTicks);
                                        lNextComputedStartDateTicks = dNextComputedStartDateTicks.AddDays(Convert.ToDouble(ssScheduleSettings.strDailyRecurEveryDays)).Ticks;
                                        if (lNextComputedStartDateTicks > lCurrentTimeTicks)
                                        {
                                            bGetScheduled = true;
                                        }
                                    }
                                }
                                // Unlike the other types, this check tests strAdvancedRepeat for
                                // empty before converting it, so an empty flag means no repeat
                                // here rather than a FormatException.
                                if (!string.IsNullOrEmpty(ssScheduleSettings.strAdvancedRepeat) && !string.IsNullOrEmpty(ssScheduleSettings.strAdvancedRepeatEvery) && !string.IsNullOrEmpty(ssScheduleSettings.strAdvancedRepeatDuration) && Convert.ToBoolean(ssScheduleSettings.strAdvancedRepeat))
                                {
                                    // Steps back one recurrence from the next occurrence, so that
                                    // a repeat window opened by the previous occurrence, which may
                                    // still be running, is checked first. Example: daily at 09:00,
                                    // repeating every 1 hour for 3 hours, with now at 10:30.
                                    // Today's window is 09:00, 10:00 and 11:00 and covers now, so
                                    // only 11:00 is returned. At 12:30 that window has ended, and
                                    // tomorrow's full window is built instead.
                                    dNextComputedStartDateTicks = new DateTime(lNextComputedStartDateTicks).AddDays(-Convert.ToDouble(ssScheduleSettings.strDailyRecurEveryDays));
                                    lRepeatStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                    arrlScheduledTimesToReturn = BuildRepeatList(ssScheduleSettings, lRepeatStartDateTicks, lScheduledStopTicks);
                                    if (arrlScheduledTimesToReturn.Length > 0)
                                    {
                                        if (arrlScheduledTimesToReturn[0] <= lCurrentTimeTicks && arrlScheduledTimesToReturn[arrlScheduledTimesToReturn.Length - 1] >= lCurrentTimeTicks)
                                        {
                                            var arraylstScheduledTimesToReturn = new ArrayList();
                                            for (i = 0; i <= arrlScheduledTimesToReturn.Length - 1; i++)
                                            {
                                                if (arrlScheduledTimesToReturn[i] >= lCurrentTimeTicks)
                                                {
                                                    arraylstScheduledTimesToReturn.Add(arrlScheduledTimesToReturn[i]);
                                                }
                                            }

                                            arrlScheduledTimesToReturn = new long[arraylstScheduledTimesToReturn.Count];
                                            for (i = 0; i <= arraylstScheduledTimesToReturn.Count - 1; i++)
                                            {
                                                arrlScheduledTimesToReturn[i] = (long)arraylstScheduledTimesToReturn[i];
                                            }
                                        }
                                        else
                                        {
                                            // The earlier window does not cover now, so the whole
                                            // window of the next occurrence is returned;
                                            // BuildRepeatList still cuts it at the stop time.
                                            arrlScheduledTimesToReturn = BuildRepeatList(ssScheduleSettings, lNextComputedStartDateTicks, lScheduledStopTicks);
                                        }
                                    }
                                    else
                                    {
                                        // An empty earlier window, such as one whose duration is
                                        // shorter than its interval, falls back to the window of
                                        // the next occurrence.
                                        arrlScheduledTimesToReturn = BuildRepeatList(ssScheduleSettings, lNextComputedStartDateTicks, lScheduledStopTicks);
                                    }
                                }
                                else if (lScheduledStopTicks > 0 && lScheduledStopTicks < lNextComputedStartDateTicks)
                                {
                                    arrlScheduledTimesToReturn = new long[0];
                                }
                                else
                                {
                                    // One run, at the next occurrence.
                                    arrlScheduledTimesToReturn = new long[1];
                                    arrlScheduledTimesToReturn[0] = lNextComputedStartDateTicks;
                                }
                            }
                            else
                            {
                                // An empty day count returns no runs.
                                arrlScheduledTimesToReturn = new long[0];
                            }
                            break;
                        case "Weekly":
                            // lNextComputedStartDateTicks is the anchor of the week being
                            // searched; it starts at the schedule start and moves in steps of the
                            // week count.
                            lNextComputedStartDateTicks = lScheduledStartTicks;
                            // Holds the latest selected day found at or before now, as the start
                            // of a repeat window that may still be running. It stays at the
                            // schedule start when no such day is found.
                            lRepeatStartDateTicks = lScheduledStartTicks;
                            bGetScheduled = false;
                            // Both the week count and the day list are required; if either is
                            // missing, no runs are returned.
                            if (!string.IsNullOrEmpty(ssScheduleSettings.strWeeklyRecurEveryWeeks) && !string.IsNullOrEmpty(ssScheduleSettings.strWeeklyRecurEveryWeeksOn))
                            {
                                lNextComputedSubStartDateTicks = 0;
                                while (!bGetScheduled)
                                {
                                    dNextComputedStartDateTicks = new DateTime(lNextComputedStartDateTicks);
                                    // Rolls back to the Sunday of the anchor's week, keeping its
                                    // time of day, so the scan below covers Sunday through
                                    // Saturday.
                                    while (dNextComputedStartDateTicks.DayOfWeek != DayOfWeek.Sunday)
                                    {
                                        dNextComputedStartDateTicks = dNextComputedStartDateTicks.AddDays(-1);
                                    }

                                    lNextComputedSubStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                    bProcessCompleted = false;
                                    dNextComputedStartDateTicks = new DateTime(lNextComputedSubStartDateTicks);

                                    // Day entries are matched by lowercase substring: sun, mon,
                                    // tues, wed, thur, fri and sat. This means "Thurs." and
                                    // "Thursday" both match Thursday.
                                    arrayScheduledDates = ssScheduleSettings.strWeeklyRecurEveryWeeksOn.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                    // Walks the week one day at a time until a future selected day
                                    // is found or Saturday has been examined.
                                    while (!bProcessCompleted)
                                    {
                                        // For the current day, at most one entry is acted on. The
                                        // first entry naming this weekday breaks out of the entry
                                        // loop, either as the answer when the day is after now or
                                        // as the latest past run otherwise.
                                        for (i = 0; i <= arrayScheduledDates.Length - 1; i++)
                                        {
                                            strDate = arrayScheduledDates[i];

                                            // Each test needs the weekday, a matching entry and a
                                            // date not before the schedule start. The seven blocks
                                            // differ only in the day and its substring.
                                            if (dNextComputedStartDateTicks.DayOfWeek == System.DayOfWeek.Sunday && strDate.ToLower().Contains("sun") && dNextComputedStartDateTicks.Ticks >= lScheduledStartTicks)
                                            {
                                                // A day strictly after now is the answer; a day
                                                // equal to now counts as past.
                                                if (dNextComputedStartDateTicks.Ticks > lCurrentTimeTicks)
                                                {
                                                    lNextComputedSubStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                    bProcessCompleted = true;
                                                    break;
                                                }
                                                // A past selected day replaces the earlier one, so
                                                // after the scan this holds the latest such day.
                                                lRepeatStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                break;
                                            }
                                            if (dNextComputedStartDateTicks.DayOfWeek == System.DayOfWeek.Monday && strDate.ToLower().Contains("mon") && dNextComputedStartDateTicks.Ticks >= lScheduledStartTicks)
                                            {
                                                if (dNextComputedStartDateTicks.Ticks > lCurrentTimeTicks)
                                                {
                                                    lNextComputedSubStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                    bProcessCompleted = true;
                                                    break;
                                                }
                                                lRepeatStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                break;
                                            }
                                            if (dNextComputedStartDateTicks.DayOfWeek == System.DayOfWeek.Tuesday && strDate.ToLower().Contains("tues") && dNextComputedStartDateTicks.Ticks >= lScheduledStartTicks)
                                            {
                                                if (dNextComputedStartDateTicks.Ticks > lCurrentTimeTicks)
                                                {
                                                    lNextComputedSubStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                    bProcessCompleted = true;
                                                    break;
                                                }
                                                lRepeatStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                break;
                                            }
                                            if (dNextComputedStartDateTicks.DayOfWeek == System.DayOfWeek.Wednesday && strDate.ToLower().Contains("wed") && dNextComputedStartDateTicks.Ticks >= lScheduledStartTicks)
                                            {
                                                if (dNextComputedStartDateTicks.Ticks > lCurrentTimeTicks)
                                                {
                                                    lNextComputedSubStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                    bProcessCompleted = true;
                                                    break;
                                                }
                                                lRepeatStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                break;
                                            }
                                            if (dNextComputedStartDateTicks.DayOfWeek == System.DayOfWeek.Thursday && strDate.ToLower().Contains("thur") && dNextComputedStartDateTicks.Ticks >= lScheduledStartTicks)
                                            {
                                                if (dNextComputedStartDateTicks.Ticks > lCurrentTimeTicks)
                                                {
                                                    lNextComputedSubStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                    bProcessCompleted = true;
                                                    break;
                                                }
                                                lRepeatStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                break;
                                            }
                                            if (dNextComputedStartDateTicks.DayOfWeek == System.DayOfWeek.Friday && strDate.ToLower().Contains("fri") && dNextComputedStartDateTicks.Ticks >= lScheduledStartTicks)
                                            {
                                                if (dNextComputedStartDateTicks.Ticks > lCurrentTimeTicks)
                                                {
                                                    lNextComputedSubStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                    bProcessCompleted = true;
                                                    break;
                                                }
                                                lRepeatStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                break;
                                            }
                                            if (dNextComputedStartDateTicks.DayOfWeek == System.DayOfWeek.Saturday && strDate.ToLower().Contains("sat") && dNextComputedStartDateTicks.Ticks >= lScheduledStartTicks)
                                            {
                                                if (dNextComputedStartDateTicks.Ticks > lCurrentTimeTicks)
                                                {
                                                    lNextComputedSubStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                    bProcessCompleted = true;
                                                    break;
                                                }
                                                lRepeatStartDateTicks = dNextComputedStartDateTicks.Ticks;
                                                break;
                                            }
                                        }

                                        // Saturday ends the week whether or not a day was found.
                                        if (dNextComputedStartDateTicks.DayOfWeek == System.DayOfWeek.Saturday)
                                        {
                                            bProcessCompleted = true;
                                        }

                                        if (bProcessCompleted == false)
                                        {
                                            // Moves to the next day of the same week, at the same
                                            // time of day.
                                            dNextComputedStartDateTicks = dNextComputedStartDateTicks.AddDays(1);
                                        }
                                    }

                                    // The week's result is accepted only when it is at or after
                                    // both now and the start; otherwise the anchor moves on by the
                                    // week count times 7 days and the scan repeats. Example: every
                                    // 1 week on Mon. and Thurs., start Tuesday at 08:00, now
                                    // Wednesday at 10:00. The scan from Sunday at 08:00 skips
                                    // Monday as before the start and returns Thursday at 08:00.
                                    if (lNextComputedSubStartDateTicks >= lCurrentTimeTicks && lNextComputedSubStartDateTicks >= lScheduledStartTicks)
                                    {
                                        bGetScheduled = true;
                                    }
                                    else
                                    {
                                        // The anchor moves, not the Sunday, so the next scan
                                        // covers the anchor's week N weeks later.
                                        dNextComputedStartDateTicks = new DateTime(lNextComputedStartDateTicks);
                                        lNextComputedStartDateTicks = dNextComputedStartDateTicks.AddDays(Convert.ToDouble(ssScheduleSettings.strWeeklyRecurEveryWeeks) * 7).Ticks;
                                    }
                                }

                                if (Convert.ToBoolean(ssScheduleSettings.strAdvancedRepeat) && !string.IsNullOrEmpty(ssScheduleSettings.strAdvancedRepeatEvery) && !string.IsNullOrEmpty(ssScheduleSettings.strAdvancedRepeatDuration))
                                {
                                    // Repeat handling follows the Daily pattern, but the first
                                    // window starts from the latest past selected day, or from the
                                    // schedule start when there was none.
                                    arrlScheduledTimesToReturn = BuildRepeatList(ssScheduleSettings, lRepeatStartDateTicks, lScheduledStopTicks);
                                    if (arrlScheduledTimesToReturn.Length > 0)
                                    {
                                        if (arrlScheduledTimesToReturn[0] <= lCurrentTimeTicks && arrlScheduledTimesToReturn[arrlScheduledTimesToReturn.Length - 1] >= lCurrentTimeTicks)
                                        {
                                            var arraylstScheduledTimesToReturn = new ArrayList();
                                            for (i = 0; i <= arrlScheduledTimesToReturn.Length - 1; i++)
                                            {
                                                if (arrlScheduledTimesToReturn[i] >= lCurrentTimeTicks)
                                                {
                                                    arraylstScheduledTimesToReturn.Add(arrlScheduledTimesToReturn[i]);
                                                }
                                            }
                                            arrlScheduledTimesToReturn = new long[arraylstScheduledTimesToReturn.Count];
                                            for (i = 0; i <= arraylstScheduledTimesToReturn.Count - 1; i++)
                                            {
                                                arrlScheduledTimesToReturn[i] = (long)arraylstScheduledTimesToReturn[i];
                                            }
                                        }
                                        else
                                        {
                                            // The earlier window does not cover now, so a full
                                            // window opens at the future day that was found.
                                            arrlScheduledTimesToReturn = BuildRepeatList(ssScheduleSettings, lNextComputedSubStartDateTicks, lScheduledStopTicks);
                                        }
                                    }
                                    else
                                    {
                                        arrlScheduledTimesToReturn = BuildRepeatList(ssScheduleSettings, lNextComputedSubStartDateTicks, lScheduledStopTicks);
                                    }
                                }
                                else if (lScheduledStopTicks > 0 && lScheduledStopTicks < lNextComputedSubStartDateTicks)
                                {
                                    arrlScheduledTimesToReturn = new long[0];
                                }
                                else
                                {
                                    // One run, on the selected day that was found.
                                    arrlScheduledTimesToReturn = new long[1];
                                    arrlScheduledTimesToReturn[0] = lNextComputedSubStartDateTicks;
                                }
                            }
                            else
                            {
                                arrlScheduledTimesToReturn = new long[0];
                            }
                            break;
                        case "Monthly":
                            // Candidates are built at the start's time of day. The starting value
                            // here is the lower bound that Days candidates must reach.
                            lNextComputedStartDateTicks = lScheduledStartTicks;
                            // Starts at the schedule start and is replaced by each candidate that
                            // is passed over, giving the window tried first when repeats are on.
                            lRepeatStartDateTicks = lScheduledStartTicks;
                            bProcessCompleted = false;
                            // Turns false when an empty month, day, ordinal or weekday entry ends
                            // the search. Results are then empty, with or without repeats.
                            bRollWhileDate = true;

                            // The month being tested. It starts at the schedule start's month and
                            // advances one calendar month per pass.
                            dCurrentTicksToUseDate = new DateTime(lNextComputedStartDateTicks);

                            // An empty month setting splits into a single empty entry, which ends
                            // the search at once with no runs.
                            arrayScheduledMonths = ssScheduleSettings.strMonthlyMonths.Split(new string[] { "*&*" }, StringSplitOptions.None);
                            if (arrayScheduledMonths.Length > 0)
                            {
                                // Each pass tests one calendar month against all month entries,
                                // until a date is found or an empty entry stops the search.
                                while (!bProcessCompleted)
                                {
                                    //NEED TO GET NEXT AVAIL MONTH, THEN DOM OR DOW DEPENDING ON METHOD SELECTION
                                    for (i = 0; i <= arrayScheduledMonths.Length - 1; i++)
                                    {
                                        if (!string.IsNullOrEmpty(arrayScheduledMonths[i]))
                                        {
                                            //NEED TO LOOP IN CASE METHOD DOES NOT HAVE SCHEDULE ON SAME MONTH
                                            if (arrayScheduledMonths[i].ToLower().Contains(dCurrentTicksToUseDate.ToString("MMM").ToLower()))
                                            {
                                                // The 1st of the tested month at the start's time of
                                                // day; both monthly types build their candidates
                                                // from it.
                                                dFirstDateOfCurrentTickMonth = new DateTime(dCurrentTicksToUseDate.Year, dCurrentTicksToUseDate.Month, 1, dCurrentTicksToUseDate.Hour, dCurrentTicksToUseDate.Minute, dCurrentTicksToUseDate.Second);
                                                switch (ssScheduleSettings.strMonthlyType)
                                                {
                                                    case "Days":
                                                        arrayMonthlyDaysOfMonth = ssScheduleSettings.strMonthlyDaysOfMonth.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                                        for (j = 0; j <= arrayMonthlyDaysOfMonth.Length - 1; j++)
                                                        {
                                                            if (!string.IsNullOrEmpty(arrayMonthlyDaysOfMonth[j]))
                                                            {
                                                                // The word last, in any case, picks the month's
                                                                // final day. Any other entry is read as a day number
                                                                // N and placed N - 1 days after the 1st, so 15 gives
                                                                // the 15th. Text that is neither last nor a number
                                                                // makes Convert.ToInt32 throw FormatException.
                                                                if (arrayMonthlyDaysOfMonth[j].ToLower() == "last")
                                                                {
                                                                    // DaysInMonth gives 28 to 31 for the tested year and
                                                                    // month, so a leap year is handled.
                                                                    iDayInMonth = DateTime.DaysInMonth(dCurrentTicksToUseDate.Year, dCurrentTicksToUseDate.Month);
                                                                    dDateToSchedule = new DateTime(dCurrentTicksToUseDate.Year, dCurrentTicksToUseDate.Month, iDayInMonth, dCurrentTicksToUseDate.Hour, dCurrentTicksToUseDate.Minute, dCurrentTicksToUseDate.Second);
                                                                }
                                                                else
                                                                {
                                                                    dDateToSchedule = dFirstDateOfCurrentTickMonth.AddDays(Convert.ToInt32(arrayMonthlyDaysOfMonth[j]) - 1d);
                                                                }
                                                                // Entries are tried in list order, and the first
                                                                // candidate at or after both now and the lower bound
                                                                // wins. Example: days "1*&*15", start on the 10th at
                                                                // 09:00, now on the 20th at 12:00. The 1st and 15th
                                                                // are both past, so the search advances a month, and
                                                                // in the next listed month the 1st at 09:00
                                                                // qualifies.
                                                                if (dDateToSchedule.Ticks >= lCurrentTimeTicks && lNextComputedStartDateTicks <= dDateToSchedule.Ticks)
                                                                {
                                                                    lNextComputedStartDateTicks = dDateToSchedule.Ticks;
                                                                    bProcessCompleted = true;
                                                                    break;
                                                                }
                                                                else
                                                                {
                                                                    // A passed-over candidate, whether it is before now
                                                                    // or before the lower bound, becomes the latest
                                                                    // repeat start.
                                                                    lRepeatStartDateTicks = dDateToSchedule.Ticks;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // An empty day entry ends the search with no result.
                                                                bProcessCompleted = true;
                                                                bRollWhileDate = false;
                                                                break;
                                                            }
                                                        }
                                                        break;
                                                    case "On":
                                                        // Ordinals and weekdays are two separate lists, and
                                                        // every pairing of them is tried.
                                                        arrayMonthlyOnThe = ssScheduleSettings.strMonthlyOnThe.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                                        arrayMonthlyOnTheDOW = ssScheduleSettings.strMonthlyOnTheDaysOfWeek.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                                        // For each ordinal in list order, every listed
                                                        // weekday is tried before moving on to the next
                                                        // ordinal.
                                                        for (j = 0; j <= arrayMonthlyOnThe.Length - 1; j++)
                                                        {
                                                            if (!string.IsNullOrEmpty(arrayMonthlyOnThe[j]))
                                                            {
                                                                iFirstLastOffset = 0;
                                                                // First to Fourth map to 1 to 4. Last, and any text
                                                                // not listed here, leaves 0, which is handled as the
                                                                // last such weekday of the month.
                                                                switch (arrayMonthlyOnThe[j])
                                                                {
                                                                    case "First":
                                                                        iFirstLastOffset = 1;
                                                                        break;
                                                                    case "Second":
                                                                        iFirstLastOffset = 2;
                                                                        break;
                                                                    case "Third":
                                                                        iFirstLastOffset = 3;
                                                                        break;
                                                                    case "Fourth":
                                                                        iFirstLastOffset = 4;
                                                                        break;
                                                                    case "Last":
                                                                        iFirstLastOffset = 0;
                                                                        break;
                                                                }
                                                                //DOW
                                                                for (k = 0; k <= arrayMonthlyOnTheDOW.Length - 1; k++)
                                                                {
                                                                    // An empty weekday entry ends the whole search with
                                                                    // no result.
                                                                    if (!string.IsNullOrEmpty(arrayMonthlyOnTheDOW[k]))
                                                                    {
                                                                        // Each weekday search starts again from the 1st of
                                                                        // the tested month.
                                                                        dDateToSchedule = dFirstDateOfCurrentTickMonth;
                                                                        currentDayOfWeek = DayOfWeek.Sunday;
                                                                        // Weekdays must match these exact strings; any other
                                                                        // text leaves the Sunday default.
                                                                        switch (arrayMonthlyOnTheDOW[k])
                                                                        {
                                                                            case "Sun.":
                                                                                currentDayOfWeek = DayOfWeek.Sunday;
                                                                                break;
                                                                            case "Mon.":
                                                                                currentDayOfWeek = DayOfWeek.Monday;
                                                                                break;
                                                                            case "Tues.":
                                                                                currentDayOfWeek = DayOfWeek.Tuesday;
                                                                                break;
                                                                            case "Wed.":
                                                                                currentDayOfWeek = DayOfWeek.Wednesday;
                                                                                break;
                                                                            case "Thurs.":
                                                                                currentDayOfWeek = DayOfWeek.Thursday;
                                                                                break;
                                                                            case "Fri.":
                                                                                currentDayOfWeek = DayOfWeek.Friday;
                                                                                break;
                                                                            case "Sat.":
                                                                                currentDayOfWeek = DayOfWeek.Saturday;
                                                                                break;
                                                                        }
                                                                        // For an ordinal, finds the first such weekday from
                                                                        // the 1st, then adds 7, 14 or 21 days for the
                                                                        // second, third or fourth. Example: if the 1st is a
                                                                        // Wednesday, the first Monday is the 6th and the
                                                                        // third Monday is the 20th.
                                                                        if (iFirstLastOffset > 0)
                                                                        {
                                                                            // Takes at most six steps, because every weekday
                                                                            // occurs among the first seven days.
                                                                            while (dDateToSchedule.DayOfWeek != currentDayOfWeek)
                                                                            {
                                                                                dDateToSchedule = dDateToSchedule.AddDays(1);
                                                                            }
                                                                            // The first occurrence counts only if it is at or
                                                                            // after now. Unlike in the Days branch, no lower
                                                                            // bound from the schedule start is applied.
                                                                            if (iFirstLastOffset == 1 && dDateToSchedule.Ticks >= lCurrentTimeTicks)
                                                                            {
                                                                                lNextComputedStartDateTicks = dDateToSchedule.Ticks;
                                                                                bProcessCompleted = true;
                                                                                break;
                                                                                // Exit For
                                                                            }
                                                                            if (iFirstLastOffset == 2)
                                                                            {
                                                                                // The first occurrence falls on day 1 to 7, so the
                                                                                // second falls on day 8 to 14.
                                                                                dDateToSchedule = dDateToSchedule.AddDays(7d);
                                                                                if (dDateToSchedule.Month == dFirstDateOfCurrentTickMonth.Month && dDateToSchedule.Ticks >= lCurrentTimeTicks)
                                                                                {
                                                                                    lNextComputedStartDateTicks = dDateToSchedule.Ticks;
                                                                                    bProcessCompleted = true;
                                                                                    break;
                                                                                    // Exit For
                                                                                }
                                                                                lRepeatStartDateTicks = dDateToSchedule.Ticks;
                                                                            }
                                                                            else if (iFirstLastOffset == 3)
                                                                            {
                                                                                dDateToSchedule = dDateToSchedule.AddDays(14d);
                                                                                if (dDateToSchedule.Month == dFirstDateOfCurrentTickMonth.Month && dDateToSchedule.Ticks >= lCurrentTimeTicks)
                                                                                {
                                                                                    lNextComputedStartDateTicks = dDateToSchedule.Ticks;
                                                                                    bProcessCompleted = true;
                                                                                    break;
                                                                                    // Exit For
                                                                                }
                                                                                lRepeatStartDateTicks = dDateToSchedule.Ticks;
                                                                            }
                                                                            else if (iFirstLastOffset == 4)
                                                                            {
                                                                                dDateToSchedule = dDateToSchedule.AddDays(21d);
                                                                                if (dDateToSchedule.Month == dFirstDateOfCurrentTickMonth.Month && dDateToSchedule.Ticks >= lCurrentTimeTicks)
                                                                                {
                                                                                    lNextComputedStartDateTicks = dDateToSchedule.Ticks;
                                                                                    bProcessCompleted = true;
                                                                                    break;
                                                                                    // Exit For
                                                                                }
                                                                                lRepeatStartDateTicks = dDateToSchedule.Ticks;
                                                                            }

                                                                            // Any candidate not taken is recorded as the latest
                                                                            // repeat start before the next weekday is tried.
                                                                            lRepeatStartDateTicks = dDateToSchedule.Ticks;
                                                                        }
                                                                        else
                                                                        {
                                                                            // For Last, the search begins at the month's final
                                                                            // day and walks back to the weekday. For example, in
                                                                            // a 31-day month ending on a Tuesday, the last
                                                                            // Friday is the 27th.
                                                                            iDayInMonth = DateTime.DaysInMonth(dCurrentTicksToUseDate.Year, dCurrentTicksToUseDate.Month);
                                                                            dDateToSchedule = new DateTime(dCurrentTicksToUseDate.Year, dCurrentTicksToUseDate.Month, iDayInMonth, dCurrentTicksToUseDate.Hour, dCurrentTicksToUseDate.Minute, dCurrentTicksToUseDate.Second);
                                                                            // Takes at most six steps back from the final day.
                                                                            while (dDateToSchedule.DayOfWeek != currentDayOfWeek)
                                                                            {
                                                                                dDateToSchedule = dDateToSchedule.AddDays(-1d);
                                                                            }
                                                                            // As with the ordinals, only now bounds the
                                                                            // candidate.
                                                                            if (dDateToSchedule.Ticks >= lCurrentTimeTicks)
                                                                            {
                                                                                lNextComputedStartDateTicks = dDateToSchedule.Ticks;
                                                                                bProcessCompleted = true;
                                                                                break;
                                                                                // Exit For
                                                                            }
                                                                            lRepeatStartDateTicks = dDateToSchedule.Ticks;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        bProcessCompleted = true;
                                                                        bRollWhileDate = false;
                                                                        break;
                                                                        // Exit For
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                bProcessCompleted = true;
                                                                bRollWhileDate = false;
                                                                break;
                                                                // Exit For
                                                            }
                                                            // Stops the ordinal loop once a weekday has produced
                                                            // a result, so ordinals earlier in the list take
                                                            // precedence over later ones.
                                                            if (bProcessCompleted)
                                                            {
                                                                break;
                                                                // Exit For
                                                            }
                                                        }

                                                        break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // An empty month entry stops the search with no
                                            // result, before any later entries are looked at.
                                            bProcessCompleted = true;
                                            bRollWhileDate = false;
                                            break;
                                            // Exit For
                                        }
                                    }
                                    // The month was not listed, or held no qualifying date, so the
                                    // next calendar month is tried, keeping the start's time of
                                    // day.
                                    if (!bProcessCompleted)
                                    {
                                        dCurrentTicksToUseDate = dCurrentTicksToUseDate.AddMonths(1);
                                    }
                                }
                                // Repeats use the same pattern as Daily and Weekly: the window
                                // from the latest passed-over candidate is tried first, and the
                                // window of the found date is the fallback.
                                if (Convert.ToBoolean(ssScheduleSettings.strAdvancedRepeat) && !string.IsNullOrEmpty(ssScheduleSettings.strAdvancedRepeatEvery) && !string.IsNullOrEmpty(ssScheduleSettings.strAdvancedRepeatDuration))
                                {
                                    // If the search ended on an empty entry, nothing is returned
                                    // even with repeats on.
                                    if (bRollWhileDate)
                                    {
                                        arrlScheduledTimesToReturn = BuildRepeatList(ssScheduleSettings, lRepeatStartDateTicks, lScheduledStopTicks);
                                        if (arrlScheduledTimesToReturn.Length > 0)
                                        {
                                            if (arrlScheduledTimesToReturn[0] <= lCurrentTimeTicks && arrlScheduledTimesToReturn[arrlScheduledTimesToReturn.Length - 1] >= lCurrentTimeTicks)
                                            {
                                                var arraylstScheduledTimesToReturn = new ArrayList();
                                                for (i = 0; i <= arrlScheduledTimesToReturn.Length - 1; i++)
                                                {
                                                    if (arrlScheduledTimesToReturn[i] >= lCurrentTimeTicks)
                                                    {
                                                        arraylstScheduledTimesToReturn.Add(arrlScheduledTimesToReturn[i]);
                                                    }
                                                }

                                                arrlScheduledTimesToReturn = new long[arraylstScheduledTimesToReturn.Count];
                                                for (i = 0; i <= arraylstScheduledTimesToReturn.Count - 1; i++)
                                                {
                                                    arrlScheduledTimesToReturn[i] = (long)arraylstScheduledTimesToReturn[i];
                                                }
                                            }
                                            else
                                            {
                                                arrlScheduledTimesToReturn = BuildRepeatList(ssScheduleSettings, lNextComputedStartDateTicks, lScheduledStopTicks);
                                            }
                                        }
                                        else
                                        {
                                            arrlScheduledTimesToReturn = BuildRepeatList(ssScheduleSettings, lNextComputedStartDateTicks, lScheduledStopTicks);
                                        }
                                    }
                                }
                                else if (lScheduledStopTicks > 0 && lScheduledStopTicks < lNextComputedStartDateTicks)
                                {
                                    arrlScheduledTimesToReturn = new long[0];
                                }
                                else
                                {
                                    // Returns the found date only when the search did not stop on
                                    // an empty entry.
                                    if (bRollWhileDate)
                                    {
                                        arrlScheduledTimesToReturn = new long[1];
                                        arrlScheduledTimesToReturn[0] = lNextComputedStartDateTicks;
                                        // This break leaves the Monthly case of the outer switch.
                                        break;
                                    }
                                    else
                                    {
                                        arrlScheduledTimesToReturn = new long[0];
                                    }
                                }
                            }
                            else
                            {
                                // Not reached in practice, because splitting an empty setting
                                // still gives one entry, which the loop above handles.
                                arrlScheduledTimesToReturn = new long[0];
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
                return arrlScheduledTimesToReturn;
            }

            /// <summary>
            /// Expands one start time into a window of runs. strAdvancedRepeatEvery and
            /// strAdvancedRepeatDuration are each read as a count and a unit separated by a space,
            /// and both are converted to minutes. The number of runs is the duration divided by the
            /// interval, rounded down. A positive lStopOnDateTicks cuts off every run after it.
            /// </summary>
            public long[] BuildRepeatList(ScheduleSettings ssScheduleSettings, long lStartTickCompute, long lStopOnDateTicks)
            {
                long[] arrlListToReturn = new long[0];
                int i = 0;

                try
                {
                    // The count is the text before the first space. Text without a space makes the
                    // [1] index below throw IndexOutOfRangeException, and a count that is not a
                    // number makes Convert.ToInt32 throw FormatException.
                    int iMinuteRepeatIntervals = Convert.ToInt32((ssScheduleSettings.strAdvancedRepeatEvery.Split(' ')[0]));
                    // The units minute, hour and day, singular or plural and in any case, are
                    // scaled to minutes; an unlisted unit leaves the count as minutes.
                    switch (ssScheduleSettings.strAdvancedRepeatEvery.Split(' ')[1].ToLower())
                    {
                        case "minute":
                        case "minutes":
                            iMinuteRepeatIntervals = iMinuteRepeatIntervals * 1;
                            break;
                        case "hour":
                        case "hours":
                            iMinuteRepeatIntervals = iMinuteRepeatIntervals * 60;
                            break;
                        case "day":
                        case "days":
                            iMinuteRepeatIntervals = iMinuteRepeatIntervals * 1440;
                            break;
                    }

                    // The duration is parsed the same way, from its own count-and-unit text.
                    int iRepeatDurationMinutes = Convert.ToInt32(ssScheduleSettings.strAdvancedRepeatDuration.Split(' ')[0]);
                    switch (ssScheduleSettings.strAdvancedRepeatDuration.Split(' ')[1].ToLower())
                    {
                        case "minute":
                        case "minutes":
                            iRepeatDurationMinutes = iRepeatDurationMinutes * 1;
                            break;
                        case "hour":
                        case "hours":
                            iRepeatDurationMinutes = iRepeatDurationMinutes * 60;
                            break;
                        case "day":
                        case "days":
                            iRepeatDurationMinutes = iRepeatDurationMinutes * 1440;
                            break;
                    }

                    // Integer division, so the end of the duration is not included. Every 15
                    // minutes for 1 hour gives 60 / 15 = 4 runs, at +0, +15, +30 and +45 minutes;
                    // every 40 minutes for 1 hour gives 1 run. An interval of 0 throws
                    // DivideByZeroException, and a duration shorter than the interval gives an
                    // empty list.
                    int iRepeatCount = iRepeatDurationMinutes / iMinuteRepeatIntervals;
                    var arraylstListToReturn = new ArrayList();
                    for (i = 0; i < iRepeatCount; i++)
                    {
                        int iMinuteIncrement = i * iMinuteRepeatIntervals;
                        long lStartTickComputeRepeat = 0;
                        // The first run is the start itself; each later run adds i times the
                        // interval in minutes.
                        if (i == 0)
                        {
                            lStartTickComputeRepeat = new DateTime(lStartTickCompute).Ticks;
                        }
                        else
                        {
                            // Days were converted to 1440 minutes each, so a 2-day interval adds
                            // 2880 minutes per step.
                            lStartTickComputeRepeat = new DateTime(lStartTickCompute).AddMinutes(iMinuteIncrement).Ticks;
                        }

                        // Runs are in ascending order, so the first one past the stop time ends
                        // the loop. A stop value of 0 means no limit.
                        if (lStopOnDateTicks > 0 && lStopOnDateTicks < lStartTickComputeRepeat)
                        {
                            break;
                        }
                        else
                        {
                            arraylstListToReturn.Add(lStartTickComputeRepeat);
                        }
                    }
                    // Copies the boxed values into the long array that the callers expect.
                    arrlListToReturn = new long[arraylstListToReturn.Count];
                    for (i = 0; i < arraylstListToReturn.Count; i++)
                    {
                        arrlListToReturn[i]= (long)(arraylstListToReturn[i]);
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
                return arrlListToReturn;
            }
            /// <summary>
            /// Converts each tick count to a DateTime, keeping the order. A null array throws at
            /// the Length read before the try block, and an empty array gives an empty result.
            /// </summary>
            public DateTime[] TicksToDateTime(long[] arrlTicks)
            {
                DateTime[] arrdtTicks = new DateTime[arrlTicks.Length];
                try
                {
                    int i = 0;
                    for (i = 0; i <= arrlTicks.Length - 1; i++)
                    {
                        arrdtTicks[i] = new DateTime(arrlTicks[i]);
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
                return arrdtTicks;
            }
            /// <summary>
            /// Formats each tick count as a short date string and a long time string in the current
            /// culture, producing one StringDateTime per input in the same order.
            /// </summary>
            public StringDateTime[] TicksToStringDateTime(long[] arrlTicks)
            {
                StringDateTime[] arrdtTicks = new StringDateTime[arrlTicks.Length];
                int i = 0;
                try
                {
                    for (i = 0; i <= arrlTicks.Length - 1; i++)
                    {
                        DateTime dDate = new DateTime(arrlTicks[i]);
                        arrdtTicks[i] = new StringDateTime();
                        // Date and time are kept as separate strings so callers can show them
                        // apart.
                        arrdtTicks[i].Date = dDate.ToShortDateString();
                        arrdtTicks[i].Time = dDate.ToLongTimeString();
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
                return arrdtTicks;
            }

            /// <summary>
            /// Holds one formatted run: Date and Time as produced by TicksToStringDateTime.
            /// </summary>
            public class StringDateTime
            {
                private string strDate;
                private string strTime;
                public string Date
                {
                    set { this.strDate = value; }
                    get { return this.strDate; }
                }
                public string Time
                {
                    set { this.strTime = value; }
                    get { return this.strTime; }
                }

            }
        }
    }
}
