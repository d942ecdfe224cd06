/*
 * Holds one schedule's stored settings as public string fields, one for each column of the
 * schedule settings table; the Settings class fills an instance from a matching row in GetSchedule
 * and GetAllSchedules.
 */
namespace SchedulerLib
{
    /// <summary>
    /// A schedules settings object
    /// </summary>
    public class ScheduleSettings
    {
        /// <summary>
        /// Every value, including the enabled flag, the start date and the repeat counts, is kept
        /// as the text that was stored, so callers parse these strings themselves.
        /// </summary>
        public string strName;
        public string strGUID;
        public string strScope;
        public string strDescription;
        public string strEnabled;
        public string strStartOn;
        public string strScheduleType;
        public string strDailyRecurEveryDays;
        public string strWeeklyRecurEveryWeeks;
        public string strWeeklyRecurEveryWeeksOn;
        public string strMonthlyType;
        public string strMonthlyDaysOfMonth;
        public string strMonthlyOnThe;
        public string strMonthlyOnTheDaysOfWeek;
        public string strMonthlyMonths;
        public string strAdvancedRepeat;
        public string strAdvancedRepeatEvery;
        public string strAdvancedRepeatDuration;
        public string strAdvancedStop;
        public string strAdvancedStopOn;

        /// <summary>
        /// Starts every field as an empty string rather than null, so an instance returned for a
        /// GUID that was not found reads as blanks and can be recognised by an empty strGUID.
        /// </summary>
        public ScheduleSettings()
        {
            this.strName = "";
            this.strGUID = "";
            this.strScope = "";
            this.strDescription = "";
            this.strEnabled = "";
            this.strStartOn = "";
            this.strScheduleType = "";
            this.strDailyRecurEveryDays = "";
            this.strWeeklyRecurEveryWeeks = "";
            this.strWeeklyRecurEveryWeeksOn = "";
            this.strMonthlyType = "";
            this.strMonthlyDaysOfMonth = "";
            this.strMonthlyOnThe = "";
            this.strMonthlyOnTheDaysOfWeek = "";
            this.strMonthlyMonths = "";
            this.strAdvancedRepeat = "";
            this.strAdvancedRepeatEvery = "";
            this.strAdvancedRepeatDuration = "";
            this.strAdvancedStop = "";
            this.strAdvancedStopOn = "";
        }
    }
}
