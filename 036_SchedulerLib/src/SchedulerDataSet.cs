using System;
using System.Data;

namespace SchedulerLib
{
    /// <summary>
    /// The typed DataSet behind Settings\ScheduleSettings.xml. Its one table, dtScheduleSettings,
    /// holds a row per schedule: the GUID in the first column, then one text column per
    /// ScheduleSettings field.
    /// </summary>
    public class SchedulerDataSet : DataSet
    {
        /// <summary>
        /// The typed row properties read columns by name. A column renamed in the list below must
        /// also be renamed in dtScheduleSettingsRow.
        /// </summary>
        public class dtScheduleSettingsDataTable : DataTable
        {
            public dtScheduleSettingsDataTable() : base("dtScheduleSettings")
            {
                // Every column is text, including the flags, dates and counts. The reader of a row
                // parses them, and a column that was never set holds DBNull.
                foreach (string strColumn in new string[] { "GUID", "Name", "Scope", "Description", "Enabled", "StartOn", "ScheduleType",
                    "DailyRecurEveryDays", "WeeklyRecurEveryWeeks", "WeeklyRecurEveryWeeksOn", "MonthlyType", "MonthlyDaysOfMonth",
                    "MonthlyOnThe", "MonthlyOnTheDaysOfWeek", "MonthlyMonths", "AdvancedRepeat", "AdvancedRepeatEvery",
                    "AdvancedRepeatDuration", "AdvancedStop", "AdvancedStopOn" })
                {
                    this.Columns.Add(strColumn, typeof(string));
                }
            }

            /// <summary>
            /// The row must come from this table's NewRow and must not have been added yet.
            /// Rows.Add throws ArgumentException for a row of another table or one added twice.
            /// </summary>
            public void AdddtScheduleSettingsRow(dtScheduleSettingsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// This override and NewRowFromBuilder make NewRow build a dtScheduleSettingsRow.
            /// Without both, casting a new row to the typed row would fail.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(dtScheduleSettingsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new dtScheduleSettingsRow(builder);
            }
        }

        /// <summary>
        /// A column that was never set reads as DBNull, and its property then throws
        /// InvalidCastException.
        /// </summary>
        public class dtScheduleSettingsRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so rows come only from the table's NewRow and always
            /// carry its columns.
            /// </summary>
            internal dtScheduleSettingsRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string GUID { get { return (string)this["GUID"]; } set { this["GUID"] = value; } }
            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
            public string Scope { get { return (string)this["Scope"]; } set { this["Scope"] = value; } }
            public string Description { get { return (string)this["Description"]; } set { this["Description"] = value; } }
            public string Enabled { get { return (string)this["Enabled"]; } set { this["Enabled"] = value; } }
            public string StartOn { get { return (string)this["StartOn"]; } set { this["StartOn"] = value; } }
            public string ScheduleType { get { return (string)this["ScheduleType"]; } set { this["ScheduleType"] = value; } }
            public string DailyRecurEveryDays { get { return (string)this["DailyRecurEveryDays"]; } set { this["DailyRecurEveryDays"] = value; } }
            public string WeeklyRecurEveryWeeks { get { return (string)this["WeeklyRecurEveryWeeks"]; } set { this["WeeklyRecurEveryWeeks"] = value; } }
            public string WeeklyRecurEveryWeeksOn { get { return (string)this["WeeklyRecurEveryWeeksOn"]; } set { this["WeeklyRecurEveryWeeksOn"] = value; } }
            public string MonthlyType { get { return (string)this["MonthlyType"]; } set { this["MonthlyType"] = value; } }
            public string MonthlyDaysOfMonth { get { return (string)this["MonthlyDaysOfMonth"]; } set { this["MonthlyDaysOfMonth"] = value; } }
            public string MonthlyOnThe { get { return (string)this["MonthlyOnThe"]; } set { this["MonthlyOnThe"] = value; } }
            public string MonthlyOnTheDaysOfWeek { get { return (string)this["MonthlyOnTheDaysOfWeek"]; } set { this["MonthlyOnTheDaysOfWeek"] = value; } }
            public string MonthlyMonths { get { return (string)this["MonthlyMonths"]; } set { this["MonthlyMonths"] = value; } }
            public string AdvancedRepeat { get { return (string)this["AdvancedRepeat"]; } set { this["AdvancedRepeat"] = value; } }
            public string AdvancedRepeatEvery { get { return (string)this["AdvancedRepeatEvery"]; } set { this["AdvancedRepeatEvery"] = value; } }
            public string AdvancedRepeatDuration { get { return (string)this["AdvancedRepeatDuration"]; } set { this["AdvancedRepeatDuration"] = value; } }
            public string AdvancedStop { get { return (string)this["AdvancedStop"]; } set { this["AdvancedStop"] = value; } }
            public string AdvancedStopOn { get { return (string)this["AdvancedStopOn"]; } set { this["AdvancedStopOn"] = value; } }
        }
    }
}
