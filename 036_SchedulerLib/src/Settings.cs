/*
 * Stores and reads schedule settings in one XML file, ScheduleSettings.xml, inside a Settings
 * folder under the application folder that GetBaseDirectory finds. Every public method builds that
 * path, loads the whole file into a fresh typed table, and finds a row by comparing its first
 * column with the given GUID, ignoring case; it then copies, changes or removes that row.
 * SetScheduleValue and DeleteSchedule write the whole table back after a change, while the readers
 * leave the file alone. No table is kept between calls, so each call sees the file as it is on
 * disk at that moment.
 */
using System;
using System.IO;
using System.Collections;

namespace SchedulerLib
{
    /// <summary>
    /// The scheduler settings class
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Get the base directory
        /// </summary>
        /// <returns></returns>
        public string GetBaseDirectory()
        {
            string strBaseDir = "";

            try
            {
                // BaseDirectory is the folder the application domain loads assemblies from, and it
                // normally ends with a separator.
                strBaseDir = AppDomain.CurrentDomain.BaseDirectory;

                //if running from the bin folder then use its parent
                if (strBaseDir.ToLower().EndsWith("\\bin\\"))
                {
                    // Matching ignores case, and removing the last four characters drops "bin\"
                    // but keeps the separator before it: "C:\App\bin\" becomes "C:\App\", which
                    // the trim below turns into "C:\App". Only a trailing bin folder is handled;
                    // "C:\App\bin\Debug\" does not end with "\bin\" and is left as it is.
                    strBaseDir = strBaseDir.Remove(strBaseDir.Length - 4, 4);
                }
                
                // Callers join the Settings folder to it themselves (Path.Combine), with the
                // separator of the system they run on.
                strBaseDir = strBaseDir.TrimEnd('\\');

            }
            catch (Exception)
            {
                throw;
            }
            return strBaseDir;
        }

        /// <summary>
        /// Save a scheduler setting
        /// </summary>
        /// <param name="strGUID">The GUID</param>
        /// <param name="strSetting">The setting</param>
        /// <param name="strValue">The value</param>
        public void SetScheduleValue(string strGUID, string strSetting, string strValue)
        {
            int i = 0;
            bool blnSettingFound = false;
            try
            {
                // A new typed table on every call, with nothing cached. Each call changes one
                // field of one schedule, so saving a whole schedule costs one full read and one
                // full write of the file per field.
                SchedulerDataSet.dtScheduleSettingsDataTable dtSettings = new SchedulerDataSet.dtScheduleSettingsDataTable();
                SchedulerDataSet.dtScheduleSettingsRow rSetting = null;
                string strSettingsDir = Path.Combine(this.GetBaseDirectory(), "Settings");
                string strSettingsPath = Path.Combine(this.GetBaseDirectory(), "Settings", "ScheduleSettings.xml");

                //create the settings dir if it does not exist
                if (!Directory.Exists(strSettingsDir))
                {
                    // The folder is created before anything is saved, so the write at the end has
                    // a place to put the file on first use.
                    Directory.CreateDirectory(strSettingsDir);
                }

                //if the settings file exists read it into the dataset
                if (File.Exists(strSettingsPath))
                {
                    // With no file yet the table stays empty, the loop finds nothing and a new row
                    // is made, so the first call for any GUID creates the file.
                    dtSettings.ReadXml(strSettingsPath);
                }

                //loop through each row to test if the setting exists
                for (i = 0; i <= dtSettings.Rows.Count - 1; i++)
                {
                    // The first column is treated as the GUID and compared case-insensitively, so
                    // "ABC" and "abc" name the same schedule; the first matching row wins and the
                    // loop stops.
                    string strGUIDTest = (string)dtSettings.Rows[i].ItemArray[0];
                    if (strGUIDTest.ToLower() == strGUID.ToLower())
                    {
                        rSetting = (SchedulerDataSet.dtScheduleSettingsRow)dtSettings.Rows[i];
                        blnSettingFound = true;
                        break;
                    }
                }

                //if not found then create the row
                if (!blnSettingFound)
                {
                    // NewRow makes a detached row that is not yet in the table; it is filled in
                    // the switch below and added only afterwards, because only rows in the table
                    // are written out.
                    rSetting = (SchedulerDataSet.dtScheduleSettingsRow)dtSettings.NewRow();
                    rSetting.GUID = strGUID;
                }

                //set the value
                switch (strSetting)
                {
                    // The setting name must match one of these cases exactly, including letter
                    // case. Any other name changes nothing, yet the file is still rewritten, and
                    // for an unknown GUID a row holding only the GUID is added.
                    case "Name":
                        rSetting.Name = strValue;
                        break;
                    case "Scope":
                        rSetting.Scope = strValue;
                        break;
                    case "Description":
                        rSetting.Description = strValue;
                        break;
                    case "Enabled":
                        rSetting.Enabled = strValue;
                        break;
                    case "StartOn":
                        rSetting.StartOn = strValue;
                        break;
                    case "ScheduleType":
                        rSetting.ScheduleType = strValue;
                        break;
                    case "DailyRecurEveryDays":
                        rSetting.DailyRecurEveryDays = strValue;
                        break;
                    case "WeeklyRecurEveryWeeks":
                        rSetting.WeeklyRecurEveryWeeks = strValue;
                        break;
                    case "WeeklyRecurEveryWeeksOn":
                        rSetting.WeeklyRecurEveryWeeksOn = strValue;
                        break;
                    case "MonthlyType":
                        rSetting.MonthlyType = strValue;
                        break;
                    case "MonthlyDaysOfMonth":
                        rSetting.MonthlyDaysOfMonth = strValue;
                        break;
                    case "MonthlyOnThe":
                        rSetting.MonthlyOnThe = strValue;
                        break;
                    case "MonthlyOnTheDaysOfWeek":
                        rSetting.MonthlyOnTheDaysOfWeek = strValue;
                        break;
                    case "MonthlyMonths":
                        rSetting.MonthlyMonths = strValue;
                        break;
                    case "AdvancedRepeat":
                        rSetting.AdvancedRepeat = strValue;
                        break;
                    case "AdvancedRepeatEvery":
                        rSetting.AdvancedRepeatEvery = strValue;
                        break;
                    case "AdvancedRepeatDuration":
                        rSetting.AdvancedRepeatDuration = strValue;
                        break;
                    case "AdvancedStop":
                        rSetting.AdvancedStop = strValue;
                        break;
                    case "AdvancedStopOn":
                        rSetting.AdvancedStopOn = strValue;
                        break;
                }

                //add the new row to the dataset
                if (!blnSettingFound)
                {
                    // Existing rows were edited in place and are already in the table, so only a
                    // new row needs adding; the whole table, not just this row, is then rewritten
                    // without an inline schema.
                    dtSettings.AdddtScheduleSettingsRow(rSetting);
                }
                
                //write the contents of the settings to the file
                dtSettings.WriteXml(strSettingsPath, System.Data.XmlWriteMode.IgnoreSchema);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get the schedule associate with the GUID
        /// </summary>
        /// <param name="strGUID">The GUID</param>
        /// <returns></returns>
        public ScheduleSettings GetSchedule(string strGUID)
        {
            int i = 0;
            // Returned as it is, with every field empty, when the file is missing or no row has
            // the GUID; an empty strGUID on the result is how a caller can tell.
            ScheduleSettings sschedule = new ScheduleSettings();

            try
            {
                SchedulerDataSet.dtScheduleSettingsDataTable dtSettings = new SchedulerDataSet.dtScheduleSettingsDataTable();
                SchedulerDataSet.dtScheduleSettingsRow rSetting = null;
                // No folder is created here; a missing folder simply means the file does not
                // exist.
                string strSettingsPath = Path.Combine(this.GetBaseDirectory(), "Settings", "ScheduleSettings.xml");

                //if the settings file exists read it into the dataset
                if (File.Exists(strSettingsPath))
                {
                    dtSettings.ReadXml(strSettingsPath);
                }

                //loop through each row to test if the setting exists
                for (i = 0; i <= dtSettings.Rows.Count - 1; i++)
                {
                    // Same case-insensitive match on the first column as in SetScheduleValue; only
                    // the first matching row is copied.
                    string strGUIDTest = (string)dtSettings.Rows[i].ItemArray[0];
                    if (strGUIDTest.ToLower() == strGUID.ToLower())
                    {
                        rSetting = (SchedulerDataSet.dtScheduleSettingsRow)dtSettings.Rows[i];

                        // The caller gets a separate object, so changing its fields does not touch
                        // the file; only SetScheduleValue writes values back.
                        sschedule.strName = rSetting.Name;
                        sschedule.strGUID = rSetting.GUID;
                        sschedule.strScope = rSetting.Scope;
                        sschedule.strDescription = rSetting.Description;
                        sschedule.strEnabled = rSetting.Enabled;
                        sschedule.strStartOn = rSetting.StartOn;
                        sschedule.strScheduleType = rSetting.ScheduleType;
                        sschedule.strDailyRecurEveryDays = rSetting.DailyRecurEveryDays;
                        sschedule.strWeeklyRecurEveryWeeks = rSetting.WeeklyRecurEveryWeeks;
                        sschedule.strWeeklyRecurEveryWeeksOn = rSetting.WeeklyRecurEveryWeeksOn;
                        sschedule.strMonthlyType = rSetting.MonthlyType;
                        sschedule.strMonthlyDaysOfMonth = rSetting.MonthlyDaysOfMonth;
                        sschedule.strMonthlyOnThe = rSetting.MonthlyOnThe;
                        sschedule.strMonthlyOnTheDaysOfWeek = rSetting.MonthlyOnTheDaysOfWeek;
                        sschedule.strMonthlyMonths = rSetting.MonthlyMonths;
                        sschedule.strAdvancedRepeat = rSetting.AdvancedRepeat;
                        sschedule.strAdvancedRepeatEvery = rSetting.AdvancedRepeatEvery;
                        sschedule.strAdvancedRepeatDuration = rSetting.AdvancedRepeatDuration;
                        sschedule.strAdvancedStop = rSetting.AdvancedStop;
                        sschedule.strAdvancedStopOn = rSetting.AdvancedStopOn;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return sschedule;
        }

        /// <summary>
        /// Get all schedules
        /// </summary>
        /// <returns></returns>
        public ArrayList GetAllSchedules()
        {
            int i = 0;
            // Stays empty when the file does not exist. Otherwise it holds one ScheduleSettings
            // per row, in the order the rows were read, and callers cast each element back to
            // ScheduleSettings.
            ArrayList arlSchedules = new ArrayList();
            try
            {
                SchedulerDataSet.dtScheduleSettingsDataTable dtSettings = new SchedulerDataSet.dtScheduleSettingsDataTable();
                string strSettingsPath = Path.Combine(this.GetBaseDirectory(), "Settings", "ScheduleSettings.xml");

                //if the settings file exists read it into the dataset
                if (File.Exists(strSettingsPath))
                {
                    dtSettings.ReadXml(strSettingsPath);

                    //loop through each row to add to the array
                    for (i = 0; i <= dtSettings.Rows.Count - 1; i++)
                    {
                        SchedulerDataSet.dtScheduleSettingsRow rSetting = (SchedulerDataSet.dtScheduleSettingsRow)dtSettings.Rows[i];

                        // A fresh object per row keeps each list entry independent of the others
                        // and of the table, which is discarded when the method returns.
                        ScheduleSettings sschedule = new ScheduleSettings();
                        sschedule.strName = rSetting.Name;
                        sschedule.strGUID = rSetting.GUID;
                        sschedule.strScope = rSetting.Scope;
                        sschedule.strDescription = rSetting.Description;
                        sschedule.strEnabled = rSetting.Enabled;
                        sschedule.strStartOn = rSetting.StartOn;
                        sschedule.strScheduleType = rSetting.ScheduleType;
                        sschedule.strDailyRecurEveryDays = rSetting.DailyRecurEveryDays;
                        sschedule.strWeeklyRecurEveryWeeks = rSetting.WeeklyRecurEveryWeeks;
                        sschedule.strWeeklyRecurEveryWeeksOn = rSetting.WeeklyRecurEveryWeeksOn;
                        sschedule.strMonthlyType = rSetting.MonthlyType;
                        sschedule.strMonthlyDaysOfMonth = rSetting.MonthlyDaysOfMonth;
                        sschedule.strMonthlyOnThe = rSetting.MonthlyOnThe;
                        sschedule.strMonthlyOnTheDaysOfWeek = rSetting.MonthlyOnTheDaysOfWeek;
                        sschedule.strMonthlyMonths = rSetting.MonthlyMonths;
                        sschedule.strAdvancedRepeat = rSetting.AdvancedRepeat;
                        sschedule.strAdvancedRepeatEvery = rSetting.AdvancedRepeatEvery;
                        sschedule.strAdvancedRepeatDuration = rSetting.AdvancedRepeatDuration;
                        sschedule.strAdvancedStop = rSetting.AdvancedStop;
                        sschedule.strAdvancedStopOn = rSetting.AdvancedStopOn;
                        
                        arlSchedules.Add(sschedule);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return arlSchedules;
        }

        /// <summary>
        /// Returns whether a schedule exists
        /// </summary>
        /// <param name="strGUID"></param>
        /// <returns></returns>
        public bool ScheduleExists(string strGUID)
        {
            // Passing null makes the other overload fall back to the default file under the base
            // directory.
            return this.ScheduleExists(strGUID, null);
        }
        
        /// <summary>
        /// Returns whether a schedule exists with a schedule file path
        /// </summary>
        /// <param name="strGUID"></param>
        /// <param name="strSettingPath"></param>
        /// <returns></returns>
        public bool ScheduleExists(string strGUID, string strSettingPath)
        {
            int i = 0;
            bool blnExists = false;

            try
            {
                SchedulerDataSet.dtScheduleSettingsDataTable dtSettings = new SchedulerDataSet.dtScheduleSettingsDataTable();
                string strSettingsPath = "";

                if (strSettingPath != null)
                {
                    // A given path is used as it is, so a caller can check a settings file other
                    // than the default one.
                    strSettingsPath = strSettingPath;
                }
                else
                {
                    strSettingsPath = Path.Combine(this.GetBaseDirectory(), "Settings", "ScheduleSettings.xml");
                }

                //if the settings file exists read it into the dataset
                if (File.Exists(strSettingsPath))
                {
                    // Returns false when the file is missing. Otherwise it returns true as soon as
                    // one row's first column equals the GUID, ignoring case.
                    dtSettings.ReadXml(strSettingsPath);

                    //loop through each row to if the setting exists
                    for (i = 0; i <= dtSettings.Rows.Count - 1; i++)
                    {
                        string strGUIDTest = (string)dtSettings.Rows[i].ItemArray[0];
                        if (strGUIDTest.ToLower() == strGUID.ToLower())
                        {
                            blnExists = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return blnExists;
        }

        /// <summary>
        /// Delete a schedule
        /// </summary>
        /// <param name="strGUID"></param>
        /// <returns></returns>
        public bool DeleteSchedule(string strGUID, out string deletedName)
        {
            int i = 0;
            bool blnDeleted = false;
            // Assigned first because an out parameter must be set on every path; it stays empty
            // when nothing is deleted.
            deletedName = "";

            try
            {
                SchedulerDataSet.dtScheduleSettingsDataTable dtSettings = new SchedulerDataSet.dtScheduleSettingsDataTable();
                string strSettingsPath = Path.Combine(this.GetBaseDirectory(), "Settings", "ScheduleSettings.xml");

                //if the settings file exists read it into the dataset
                if (File.Exists(strSettingsPath))
                {
                    dtSettings.ReadXml(strSettingsPath);

                    //loop through each row to if the setting exists
                    for (i = 0; i <= dtSettings.Rows.Count - 1; i++)
                    {
                        string strGUIDTest = (string)dtSettings.Rows[i].ItemArray[0];
                        if (strGUIDTest.ToLower() == strGUID.ToLower())
                        {
                            // The name is read before Delete, because the current values of a row
                            // marked deleted can no longer be read.
                            deletedName = dtSettings.Rows[i]["Name"].ToString();
                            // The loop stops right after this. Only the first matching row is
                            // removed even if the GUID appears twice, and no index is read after
                            // the table has changed.
                            dtSettings.Rows[i].Delete();
                            blnDeleted = true;
                            break;
                        }
                    }

                    //if deleted then save and commit the changes
                    if (blnDeleted)
                    {
                        // The file is rewritten only when a row matched, and the deleted row is
                        // left out of the written XML. With no match, or no file, nothing is
                        // written and false is returned.
                        dtSettings.WriteXml(strSettingsPath, System.Data.XmlWriteMode.IgnoreSchema);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return blnDeleted;
        }
    }
}
