using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;

// Main class that controls all of the Webflow settings in the XML settings files. Each kind of
// setting (process, step, user, action ...) is one table in its own file under
// <base directory>\Settings\, one row per named item; Get* fills the item's str<Setting> fields.
public class Settings
{
    /// <summary>
    /// Picks the column that user lookups match on; GetKeyColumn shows how each value maps.
    /// </summary>
    public enum SearchType
    {
        ID,
        UserID,
        Name
    }

    /// <summary>
    /// Get the base directory.
    /// Check for a directory first in the configuration setting.  If one is not found, then get the default 
    /// application directory.
    /// </summary>
    /// <returns>string returned is the base directory</returns>
    public string GetBaseDirectory()
    {
        // A configured path wins and is used as given, apart from dropping trailing separators.
        string strBaseDir = ConfigurationManager.AppSettings["WebflowSettingsBasePath"];
        if (string.IsNullOrEmpty(strBaseDir))
        {
            strBaseDir = AppDomain.CurrentDomain.BaseDirectory;
            // Lower-cased so "\Bin\" also matches. Removing the last four characters drops "bin"
            // and its separator, e.g. "C:\App\bin\" becomes "C:\App\".
            if (strBaseDir.ToLower().EndsWith("\\bin\\") || strBaseDir.ToLower().EndsWith("/bin/"))
            {
                strBaseDir = strBaseDir.Remove((strBaseDir.Length - 4), 4);
            }
        }
        // The result never ends in a separator, e.g. "C:\App\" becomes "C:\App", so callers can
        // combine paths onto it.
        strBaseDir = strBaseDir.TrimEnd(new Char[] { '\\', '/' });
        return strBaseDir;
    }

    private string GetSettingsFile(string strKind)
    {
        // One file per kind, e.g. kind "Step" gives <base>\Settings\StepSettings.xml.
        return Path.Combine(Path.Combine(GetBaseDirectory(), "Settings"), strKind + "Settings.xml");
    }

    private DataTable ReadTable(string strKind)
    {
        // Named after the kind, the same name WriteTable saves into the file's schema.
        DataTable dtSettings = new DataTable(strKind);
        string strXML = GetSettingsFile(strKind);
        // A missing file yields an empty table with no columns, so reads return defaults and empty
        // lists instead of failing.
        if (File.Exists(strXML))
        {
            dtSettings.ReadXml(strXML);
        }
        return dtSettings;
    }

    private void WriteTable(string strKind, DataTable dtSettings)
    {
        string strXML = GetSettingsFile(strKind);
        // Creates the Settings folder on the first write and does nothing if it already exists.
        Directory.CreateDirectory(Path.GetDirectoryName(strXML));
        // The whole file is rewritten on every write. The schema is saved with it so the table
        // name and column types come back on the next read.
        dtSettings.WriteXml(strXML, XmlWriteMode.WriteSchema);
    }

    private DataRow FindRow(DataTable dtSettings, string strKeyColumn, string strKey)
    {
        // A new or empty table has no key column yet, so nothing can match.
        if (!dtSettings.Columns.Contains(strKeyColumn))
        {
            return null;
        }
        foreach (DataRow dataRow in dtSettings.Rows)
        {
            // The match ignores case, and a null key compares as "", as does a DBNull cell. Only
            // the first matching row is returned; later duplicates are never reached.
            if (Convert.ToString(dataRow[strKeyColumn]).ToLower() == ("" + strKey).ToLower())
            {
                return dataRow;
            }
        }
        return null;
    }

    private DataRow FindOrAddRow(DataTable dtSettings, string strKeyColumn, string strKey)
    {
        DataRow dataRow = FindRow(dtSettings, strKeyColumn, strKey);
        if (dataRow == null)
        {
            // A table read from a missing file needs the key column before the first row can hold
            // the key.
            if (!dtSettings.Columns.Contains(strKeyColumn))
            {
                dtSettings.Columns.Add(strKeyColumn, typeof(string));
            }
            // Only the key is set; the other columns of the new row stay DBNull, which ToSettings
            // reads as "".
            dataRow = dtSettings.NewRow();
            dataRow[strKeyColumn] = strKey;
            dtSettings.Rows.Add(dataRow);
        }
        return dataRow;
    }

    /// <summary>
    /// Read-modify-write of the whole file for one setting; every call reopens and rewrites it. An
    /// unknown setting becomes a new string column, left DBNull in every other row.
    /// </summary>
    private void SetValue(string strKind, string strKeyColumn, string strKey, string strSetting, string strValue)
    {
        DataTable dtSettings = ReadTable(strKind);
        DataRow dataRow = FindOrAddRow(dtSettings, strKeyColumn, strKey);
        if (!dtSettings.Columns.Contains(strSetting))
        {
            dtSettings.Columns.Add(strSetting, typeof(string));
        }
        dataRow[strSetting] = strValue;
        WriteTable(strKind, dtSettings);
    }

    private void SetValue(string strKind, string strKey, string strSetting, string strValue)
    {
        // Most kinds key their rows by the Name column.
        SetValue(strKind, "Name", strKey, strSetting, strValue);
    }

    // Copies each column of the row into the str<Column> field of the settings object.
    private T ToSettings<T>(DataRow dataRow) where T : new()
    {
        T settings = new T();
        // Every string field starts as "", so a missing row, a missing column or a DBNull cell
        // reads back as "" and never null; bool fields stay false.
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(string))
            {
                field.SetValue(settings, "");
            }
        }
        // A failed lookup still returns a filled object, so Get never returns null.
        if (dataRow == null)
        {
            return settings;
        }
        foreach (DataColumn column in dataRow.Table.Columns)
        {
            // Column "Name" fills strName. Columns with no matching public str field, inherited
            // fields included, are skipped.
            FieldInfo field = typeof(T).GetField("str" + column.ColumnName);
            if (field != null && dataRow[column] != DBNull.Value)
            {
                field.SetValue(settings, Convert.ToString(dataRow[column]));
            }
            // A column can also feed a b<Column> bool: "true" in any case gives true, any other
            // text false. E.g. column "OpenStep" fills both strOpenStep and bOpenStep.
            field = typeof(T).GetField("b" + column.ColumnName);
            if (field != null && field.FieldType == typeof(bool) && dataRow[column] != DBNull.Value)
            {
                field.SetValue(settings, Convert.ToString(dataRow[column]).ToLower() == "true");
            }
        }
        return settings;
    }

    private T Get<T>(string strKind, string strKeyColumn, string strKey) where T : new()
    {
        // The file is read on every call; nothing is cached.
        return ToSettings<T>(FindRow(ReadTable(strKind), strKeyColumn, strKey));
    }

    private T Get<T>(string strKind, string strKey) where T : new()
    {
        return Get<T>(strKind, "Name", strKey);
    }

    private ArrayList GetAll<T>(string strKind) where T : new()
    {
        ArrayList alSettings = new ArrayList();
        // Rows come back in file order; a missing file gives an empty list.
        foreach (DataRow dataRow in ReadTable(strKind).Rows)
        {
            alSettings.Add(ToSettings<T>(dataRow));
        }
        return alSettings;
    }

    private bool Exists(string strKind, string strKeyColumn, string strKey)
    {
        return FindRow(ReadTable(strKind), strKeyColumn, strKey) != null;
    }

    private bool Exists(string strKind, string strKey)
    {
        return Exists(strKind, "Name", strKey);
    }

    private bool Delete(string strKind, string strKey)
    {
        DataTable dtSettings = ReadTable(strKind);
        // Only the first row with that name is removed, and the file is written only when one was
        // found.
        DataRow dataRow = FindRow(dtSettings, "Name", strKey);
        if (dataRow == null)
        {
            return false;
        }
        dtSettings.Rows.Remove(dataRow);
        WriteTable(strKind, dtSettings);
        return true;
    }

    private static string GetKeyColumn(SearchType stSearchType)
    {
        // Only Name maps to the Name column; both ID and UserID map to UserID.
        return (stSearchType == SearchType.Name) ? "Name" : "UserID";
    }

    #region General and Service (one item each)

    /// <summary>
    /// General and Service each keep a single row whose Name is the kind itself.
    /// </summary>
    public void SetGeneralValue(string strSetting, string strValue) { SetValue("General", "General", strSetting, strValue); }
    public GeneralSettings GetGeneral() { return Get<GeneralSettings>("General", "General"); }
    public bool GeneralExists() { return Exists("General", "General"); }

    public void SetServiceValue(string strSetting, string strValue) { SetValue("Service", "Service", strSetting, strValue); }
    public ServiceSettings GetService() { return Get<ServiceSettings>("Service", "Service"); }
    public bool ServiceExists() { return Exists("Service", "Service"); }

    #endregion

    #region Users (keyed by user ID)

    /// <summary>
    /// Single values for a user are keyed by user ID, not by name.
    /// </summary>
    public void SetUserValue(string strUserID, string strSetting, string strValue) { SetValue("User", "UserID", strUserID, strSetting, strValue); }

    /// <summary>
    /// Writes every str field of each UserSettings in the list, matching the stored users by the
    /// search type given (by name when none is given).
    /// </summary>
    public void SetUserValue(List<UserSettings> alUsers)
    {
        // Matching by name means each user's strName decides which row it updates.
        SetUserValue(alUsers, SearchType.Name);
    }

    public void SetUserValue(List<UserSettings> alUsers, SearchType stSearchType)
    {
        // The file is read once and written once for the whole list, not once per setting.
        DataTable dtSettings = ReadTable("User");
        string strKeyColumn = GetKeyColumn(stSearchType);
        foreach (UserSettings user in alUsers)
        {
            // The key comes from the user's own strName or strUserID field; a user whose key
            // matches no row is added as a new row.
            DataRow dataRow = FindOrAddRow(dtSettings, strKeyColumn, (string)typeof(UserSettings).GetField("str" + strKeyColumn).GetValue(user));
            foreach (FieldInfo field in typeof(UserSettings).GetFields())
            {
                if (field.FieldType != typeof(string))
                {
                    continue;
                }
                // Drops the "str" prefix, e.g. strEmailAddress goes to column EmailAddress. Every
                // string field is written, so "" values overwrite what was stored.
                string strSetting = field.Name.Substring(3);
                if (!dtSettings.Columns.Contains(strSetting))
                {
                    dtSettings.Columns.Add(strSetting, typeof(string));
                }
                dataRow[strSetting] = field.GetValue(user);
            }
        }
        WriteTable("User", dtSettings);
    }

    public UserSettings GetUser(string strUserID) { return Get<UserSettings>("User", "UserID", strUserID); }
    public ArrayList GetAllUsers() { return GetAll<UserSettings>("User"); }

    /// <summary>
    /// All users, sorted by name when bSortByName is set, else in stored order.
    /// </summary>
    public ArrayList GetAllUsers(bool bSortByName)
    {
        ArrayList alUsers = GetAllUsers();
        if (bSortByName)
        {
            // Ordinal order by strName, ignoring case; users with no name read as "" and sort
            // first.
            alUsers.Sort(new UserNameComparer());
        }
        return alUsers;
    }

    private class UserNameComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(((UserSettings)x).strName, ((UserSettings)y).strName, StringComparison.OrdinalIgnoreCase);
        }
    }
    public bool UserExists(string strUserID) { return Exists("User", "UserID", strUserID); }
    public bool UserExists(string strKey, SearchType stSearchType) { return Exists("User", GetKeyColumn(stSearchType), strKey); }
    public bool DeleteUser(string strUserID)
    {
        DataTable dtSettings = ReadTable("User");
        // Users are removed by user ID, and only the first matching row goes.
        DataRow dataRow = FindRow(dtSettings, "UserID", strUserID);
        if (dataRow == null)
        {
            return false;
        }
        dtSettings.Rows.Remove(dataRow);
        WriteTable("User", dtSettings);
        return true;
    }

    #endregion

    #region Named items

    /// <summary>
    /// Each kind below is one file keyed by the Name column, one row per item.
    /// </summary>
    public void SetRoleValue(string strName, string strSetting, string strValue) { SetValue("Role", strName, strSetting, strValue); }
    public RoleSettings GetRole(string strName) { return Get<RoleSettings>("Role", strName); }
    public ArrayList GetAllRoles() { return GetAll<RoleSettings>("Role"); }
    public bool RoleExists(string strName) { return Exists("Role", strName); }
    public bool DeleteRole(string strName) { return Delete("Role", strName); }

    public void SetProcessValue(string strName, string strSetting, string strValue) { SetValue("Process", strName, strSetting, strValue); }
    public ProcessSettings GetProcess(string strName) { return Get<ProcessSettings>("Process", strName); }
    public ArrayList GetAllProcesses() { return GetAll<ProcessSettings>("Process"); }
    public bool ProcessExists(string strName) { return Exists("Process", strName); }
    public bool DeleteProcess(string strName) { return Delete("Process", strName); }

    public void SetStepValue(string strName, string strSetting, string strValue) { SetValue("Step", strName, strSetting, strValue); }
    public StepSettings GetStep(string strName) { return Get<StepSettings>("Step", strName); }
    public ArrayList GetAllSteps() { return GetAll<StepSettings>("Step"); }
    public bool StepExists(string strName) { return Exists("Step", strName); }
    public bool DeleteStep(string strName) { return Delete("Step", strName); }

    public void SetScheduledProcessValue(string strName, string strSetting, string strValue) { SetValue("ScheduledProcess", strName, strSetting, strValue); }
    public ScheduledProcessSettings GetScheduledProcess(string strName) { return Get<ScheduledProcessSettings>("ScheduledProcess", strName); }
    public ArrayList GetAllScheduledProcesses() { return GetAll<ScheduledProcessSettings>("ScheduledProcess"); }
    public bool ScheduledProcessExists(string strName) { return Exists("ScheduledProcess", strName); }
    public bool DeleteScheduledProcess(string strName) { return Delete("ScheduledProcess", strName); }

    public void SetScheduledStepValue(string strName, string strSetting, string strValue) { SetValue("ScheduledStep", strName, strSetting, strValue); }
    public ScheduledStepSettings GetScheduledStep(string strName) { return Get<ScheduledStepSettings>("ScheduledStep", strName); }
    public ArrayList GetAllScheduledSteps() { return GetAll<ScheduledStepSettings>("ScheduledStep"); }
    public bool ScheduledStepExists(string strName) { return Exists("ScheduledStep", strName); }
    public bool DeleteScheduledStep(string strName) { return Delete("ScheduledStep", strName); }

    public void SetWebShortcutValue(string strName, string strSetting, string strValue) { SetValue("WebShortcut", strName, strSetting, strValue); }
    public WebShortcutSettings GetWebShortcut(string strName) { return Get<WebShortcutSettings>("WebShortcut", strName); }
    public ArrayList GetAllWebShortcuts() { return GetAll<WebShortcutSettings>("WebShortcut"); }
    public bool WebShortcutExists(string strName) { return Exists("WebShortcut", strName); }
    public bool DeleteWebShortcut(string strName) { return Delete("WebShortcut", strName); }

    public void SetFormItValue(string strName, string strSetting, string strValue) { SetValue("FormIt", strName, strSetting, strValue); }
    public FormItSettings GetFormIt(string strName) { return Get<FormItSettings>("FormIt", strName); }
    public ArrayList GetAllFormIts() { return GetAll<FormItSettings>("FormIt"); }
    public bool FormItExists(string strName) { return Exists("FormIt", strName); }
    public bool DeleteFormIt(string strName) { return Delete("FormIt", strName); }

    public void SetCustomSQLValue(string strName, string strSetting, string strValue) { SetValue("CustomSQL", strName, strSetting, strValue); }
    public CustomSQLSettings GetCustomSQL(string strName) { return Get<CustomSQLSettings>("CustomSQL", strName); }
    public ArrayList GetAllCustomSQLs() { return GetAll<CustomSQLSettings>("CustomSQL"); }
    public bool CustomSQLExists(string strName) { return Exists("CustomSQL", strName); }
    public bool DeleteCustomSQL(string strName) { return Delete("CustomSQL", strName); }

    public void SetEmailOOTOValue(string strName, string strSetting, string strValue) { SetValue("EmailOOTO", strName, strSetting, strValue); }
    public OOTOEmailSettings GetEmailOOTO(string strName) { return Get<OOTOEmailSettings>("EmailOOTO", strName); }
    public ArrayList GetAllEmailOOTOs() { return GetAll<OOTOEmailSettings>("EmailOOTO"); }
    public bool EmailOOTOExists(string strName) { return Exists("EmailOOTO", strName); }
    public bool DeleteEmailOOTO(string strName) { return Delete("EmailOOTO", strName); }

    #endregion

    #region Actions and conditions

    public void SetEmailActionValue(string strName, string strSetting, string strValue) { SetValue("EmailAction", strName, strSetting, strValue); }
    public EmailActionSettings GetEmailAction(string strName) { return Get<EmailActionSettings>("EmailAction", strName); }
    public ArrayList GetAllEmailActions() { return GetAll<EmailActionSettings>("EmailAction"); }
    public bool EmailActionExists(string strName) { return Exists("EmailAction", strName); }
    public bool DeleteEmailAction(string strName) { return Delete("EmailAction", strName); }

    public void SetFieldActionValue(string strName, string strSetting, string strValue) { SetValue("FieldAction", strName, strSetting, strValue); }
    public FieldActionSettings GetFieldAction(string strName) { return Get<FieldActionSettings>("FieldAction", strName); }
    public ArrayList GetAllFieldActions() { return GetAll<FieldActionSettings>("FieldAction"); }
    public bool FieldActionExists(string strName) { return Exists("FieldAction", strName); }
    public bool DeleteFieldAction(string strName) { return Delete("FieldAction", strName); }

    public void SetFolderActionValue(string strName, string strSetting, string strValue) { SetValue("FolderAction", strName, strSetting, strValue); }
    public FolderActionSettings GetFolderAction(string strName) { return Get<FolderActionSettings>("FolderAction", strName); }
    public ArrayList GetAllFolderActions() { return GetAll<FolderActionSettings>("FolderAction"); }
    public bool FolderActionExists(string strName) { return Exists("FolderAction", strName); }
    public bool DeleteFolderAction(string strName) { return Delete("FolderAction", strName); }

    public void SetProgramActionValue(string strName, string strSetting, string strValue) { SetValue("ProgramAction", strName, strSetting, strValue); }
    public ProgramActionSettings GetProgramAction(string strName) { return Get<ProgramActionSettings>("ProgramAction", strName); }
    public ArrayList GetAllProgramActions() { return GetAll<ProgramActionSettings>("ProgramAction"); }
    public bool ProgramActionExists(string strName) { return Exists("ProgramAction", strName); }
    public bool DeleteProgramAction(string strName) { return Delete("ProgramAction", strName); }

    public void SetScriptActionValue(string strName, string strSetting, string strValue) { SetValue("ScriptAction", strName, strSetting, strValue); }
    public ScriptActionSettings GetScriptAction(string strName) { return Get<ScriptActionSettings>("ScriptAction", strName); }
    public ArrayList GetAllScriptActions() { return GetAll<ScriptActionSettings>("ScriptAction"); }
    public bool ScriptActionExists(string strName) { return Exists("ScriptAction", strName); }
    public bool DeleteScriptAction(string strName) { return Delete("ScriptAction", strName); }

    public void SetSQLCommandActionValue(string strName, string strSetting, string strValue) { SetValue("SQLCommandAction", strName, strSetting, strValue); }
    public SQLCommandActionSettings GetSQLCommandAction(string strName) { return Get<SQLCommandActionSettings>("SQLCommandAction", strName); }
    public ArrayList GetAllSQLCommandActions() { return GetAll<SQLCommandActionSettings>("SQLCommandAction"); }
    public bool SQLCommandActionExists(string strName) { return Exists("SQLCommandAction", strName); }
    public bool DeleteSQLCommandAction(string strName) { return Delete("SQLCommandAction", strName); }

    public void SetSecurityPolicyChangeActionValue(string strName, string strSetting, string strValue) { SetValue("SecurityPolicyChangeAction", strName, strSetting, strValue); }
    public SecurityPolicyChangeActionSettings GetSecurityPolicyChangeAction(string strName) { return Get<SecurityPolicyChangeActionSettings>("SecurityPolicyChangeAction", strName); }
    public ArrayList GetAllSecurityPolicyChangeActions() { return GetAll<SecurityPolicyChangeActionSettings>("SecurityPolicyChangeAction"); }
    public bool SecurityPolicyChangeActionExists(string strName) { return Exists("SecurityPolicyChangeAction", strName); }
    public bool DeleteSecurityPolicyChangeAction(string strName) { return Delete("SecurityPolicyChangeAction", strName); }

    public void SetDocumentDeleteActionValue(string strName, string strSetting, string strValue) { SetValue("DocumentDeleteAction", strName, strSetting, strValue); }
    public DocumentDeleteActionSettings GetDocumentDeleteAction(string strName) { return Get<DocumentDeleteActionSettings>("DocumentDeleteAction", strName); }
    public ArrayList GetAllDocumentDeleteActions() { return GetAll<DocumentDeleteActionSettings>("DocumentDeleteAction"); }
    public bool DocumentDeleteActionExists(string strName) { return Exists("DocumentDeleteAction", strName); }
    public bool DeleteDocumentDeleteAction(string strName) { return Delete("DocumentDeleteAction", strName); }

    public void SetDataExportActionValue(string strName, string strSetting, string strValue) { SetValue("DataExportAction", strName, strSetting, strValue); }
    public DataExportActionSettings GetDataExportAction(string strName) { return Get<DataExportActionSettings>("DataExportAction", strName); }
    public ArrayList GetAllDataExportActions() { return GetAll<DataExportActionSettings>("DataExportAction"); }
    public bool DataExportActionExists(string strName) { return Exists("DataExportAction", strName); }
    public bool DeleteDataExportAction(string strName) { return Delete("DataExportAction", strName); }

    public void SetStepExecuteActionValue(string strName, string strSetting, string strValue) { SetValue("StepExecuteAction", strName, strSetting, strValue); }
    public StepExecuteActionSettings GetStepExecuteAction(string strName) { return Get<StepExecuteActionSettings>("StepExecuteAction", strName); }
    public ArrayList GetAllStepExecuteActions() { return GetAll<StepExecuteActionSettings>("StepExecuteAction"); }

    /// <summary>
    /// The step execute actions that run the scheduled step strStepName.
    /// </summary>
    public ArrayList GetAllStepExecuteActions(string strStepName)
    {
        ArrayList alActions = new ArrayList();
        foreach (StepExecuteActionSettings action in GetAllStepExecuteActions())
        {
            // ToSettings never leaves strStepName null. A null argument compares as "" and matches
            // actions with an empty step name; case is ignored.
            if (action.strStepName.ToLower() == ("" + strStepName).ToLower())
            {
                alActions.Add(action);
            }
        }
        return alActions;
    }
    public bool StepExecuteActionExists(string strName) { return Exists("StepExecuteAction", strName); }
    public bool DeleteStepExecuteAction(string strName) { return Delete("StepExecuteAction", strName); }

    public void SetDatabaseLookupActionValue(string strName, string strSetting, string strValue) { SetValue("DatabaseLookupAction", strName, strSetting, strValue); }
    public DatabaseLookupActionSettings GetDatabaseLookupAction(string strName) { return Get<DatabaseLookupActionSettings>("DatabaseLookupAction", strName); }
    public ArrayList GetAllDatabaseLookupActions() { return GetAll<DatabaseLookupActionSettings>("DatabaseLookupAction"); }
    public bool DatabaseLookupActionExists(string strName) { return Exists("DatabaseLookupAction", strName); }
    public bool DeleteDatabaseLookupAction(string strName) { return Delete("DatabaseLookupAction", strName); }

    public void SetCaptureTemplateActionValue(string strName, string strSetting, string strValue) { SetValue("CaptureTemplateAction", strName, strSetting, strValue); }
    public CaptureTemplateActionSettings GetCaptureTemplateAction(string strName) { return Get<CaptureTemplateActionSettings>("CaptureTemplateAction", strName); }
    public ArrayList GetAllCaptureTemplateActions() { return GetAll<CaptureTemplateActionSettings>("CaptureTemplateAction"); }
    public bool CaptureTemplateActionExists(string strName) { return Exists("CaptureTemplateAction", strName); }
    public bool DeleteCaptureTemplateAction(string strName) { return Delete("CaptureTemplateAction", strName); }

    public void SetActionConditionValue(string strName, string strSetting, string strValue) { SetValue("ActionCondition", strName, strSetting, strValue); }
    public ActionConditionSettings GetActionCondition(string strName) { return Get<ActionConditionSettings>("ActionCondition", strName); }
    public ArrayList GetAllActionConditions() { return GetAll<ActionConditionSettings>("ActionCondition"); }
    public bool ActionConditionExists(string strName) { return Exists("ActionCondition", strName); }
    public bool DeleteActionCondition(string strName) { return Delete("ActionCondition", strName); }

    public void SetRequiredFieldConditionValue(string strName, string strSetting, string strValue) { SetValue("RequiredFieldCondition", strName, strSetting, strValue); }
    public RequiredFieldConditionSettings GetRequiredFieldCondition(string strName) { return Get<RequiredFieldConditionSettings>("RequiredFieldCondition", strName); }
    public ArrayList GetAllRequiredFieldConditions() { return GetAll<RequiredFieldConditionSettings>("RequiredFieldCondition"); }
    public bool RequiredFieldConditionExists(string strName) { return Exists("RequiredFieldCondition", strName); }
    public bool DeleteRequiredFieldCondition(string strName) { return Delete("RequiredFieldCondition", strName); }

    #endregion
}
