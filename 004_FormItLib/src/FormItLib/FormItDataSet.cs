using System;
using System.Data;

// Typed DataSet of the FormIt settings files (Settings\*.xml): one table per file, string
// columns in file order (the first is the key that Settings looks up by ItemArray[0]).
public class FormItDataSet : DataSet
{
    /// <summary>
    /// Every column is a string with default "", in the order given. The first name becomes
    /// ItemArray[0], the key Settings looks up. Adding columns at the end keeps that key in place;
    /// inserting one at the front changes it.
    /// </summary>
    public abstract class FormItTable : DataTable
    {
        protected FormItTable(string strName, params string[] strColumns) : base(strName)
        {
            foreach (string strColumn in strColumns)
            {
                Columns.Add(strColumn, typeof(string)).DefaultValue = "";
            }
        }
    }

    /// <summary>
    /// Rows are built only through their table's NewRowFromBuilder, so every row comes from a
    /// table.
    /// </summary>
    public abstract class FormItRow : DataRow
    {
        protected FormItRow(DataRowBuilder rb) : base(rb) { }

        // A column missing from the file reads as "".
        protected string Get(string strColumn) { return this[strColumn] as string ?? ""; }
    }

    public class dtGeneralSettingsDataTable : FormItTable
    {
        /// <summary>
        /// The key of this table is Name.
        /// </summary>
        public dtGeneralSettingsDataTable() : base("dtGeneralSettings", "Name", "SettingsVersion", "FormItAdminUsers", "AllFortisAdminUsers", "FortisUser", "FortisPassword", "FortisUseLocalPathsForImport", "SMTPServer", "SMTPUser", "SMTPPassword", "SMTPUseSSL", "CollectionMode", "FormItWebURL") { }
        /// <summary>
        /// This override makes NewRow and loading return the typed row. GetRowType must name the
        /// same type.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new dtGeneralSettingsRow(builder); }
        protected override Type GetRowType() { return typeof(dtGeneralSettingsRow); }
        /// <summary>
        /// The row must come from this table's NewRow. A row that belongs to another table throws
        /// ArgumentException.
        /// </summary>
        public void AdddtGeneralSettingsRow(dtGeneralSettingsRow row) { Rows.Add(row); }
    }

    public class dtGeneralSettingsRow : FormItRow
    {
        /// <summary>
        /// Internal, so code outside the assembly gets rows only through NewRow.
        /// </summary>
        internal dtGeneralSettingsRow(DataRowBuilder rb) : base(rb) { }
        /// <summary>
        /// The setter stores the value as given; only the getter maps a missing value to "".
        /// </summary>
        public string Name { get { return Get("Name"); } set { this["Name"] = value; } }
        public string SettingsVersion { get { return Get("SettingsVersion"); } set { this["SettingsVersion"] = value; } }
        public string FormItAdminUsers { get { return Get("FormItAdminUsers"); } set { this["FormItAdminUsers"] = value; } }
        public string AllFortisAdminUsers { get { return Get("AllFortisAdminUsers"); } set { this["AllFortisAdminUsers"] = value; } }
        public string FortisUser { get { return Get("FortisUser"); } set { this["FortisUser"] = value; } }
        public string FortisPassword { get { return Get("FortisPassword"); } set { this["FortisPassword"] = value; } }
        public string FortisUseLocalPathsForImport { get { return Get("FortisUseLocalPathsForImport"); } set { this["FortisUseLocalPathsForImport"] = value; } }
        public string SMTPServer { get { return Get("SMTPServer"); } set { this["SMTPServer"] = value; } }
        public string SMTPUser { get { return Get("SMTPUser"); } set { this["SMTPUser"] = value; } }
        public string SMTPPassword { get { return Get("SMTPPassword"); } set { this["SMTPPassword"] = value; } }
        public string SMTPUseSSL { get { return Get("SMTPUseSSL"); } set { this["SMTPUseSSL"] = value; } }
        public string CollectionMode { get { return Get("CollectionMode"); } set { this["CollectionMode"] = value; } }
        public string FormItWebURL { get { return Get("FormItWebURL"); } set { this["FormItWebURL"] = value; } }
    }

    public class dtStandaloneUsersDataTable : FormItTable
    {
        /// <summary>
        /// The key of this table is Username.
        /// </summary>
        public dtStandaloneUsersDataTable() : base("dtStandaloneUsers", "Username", "Password") { }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new dtStandaloneUsersRow(builder); }
        protected override Type GetRowType() { return typeof(dtStandaloneUsersRow); }
        public void AdddtStandaloneUsersRow(dtStandaloneUsersRow row) { Rows.Add(row); }
    }

    public class dtStandaloneUsersRow : FormItRow
    {
        internal dtStandaloneUsersRow(DataRowBuilder rb) : base(rb) { }
        public string Username { get { return Get("Username"); } set { this["Username"] = value; } }
        public string Password { get { return Get("Password"); } set { this["Password"] = value; } }
    }

    public class dtServiceSettingsDataTable : FormItTable
    {
        /// <summary>
        /// The key of this table is Name. PollingInterval and the flag columns are stored as text,
        /// and no parsing happens here.
        /// </summary>
        public dtServiceSettingsDataTable() : base("dtServiceSettings", "Name", "AccountType", "AccountUser", "AccountPass", "AccountDomain", "EmailErrors", "EmailErrorsSMTPTo", "EmailErrorsSMTPFrom", "EmailErrorsSMTPCC", "EmailErrorsSMTPBCC", "AttachServiceLog", "PollingInterval", "RestartServiceApplySettings", "ReprocessFormSubmission") { }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new dtServiceSettingsRow(builder); }
        protected override Type GetRowType() { return typeof(dtServiceSettingsRow); }
        public void AdddtServiceSettingsRow(dtServiceSettingsRow row) { Rows.Add(row); }
    }

    public class dtServiceSettingsRow : FormItRow
    {
        internal dtServiceSettingsRow(DataRowBuilder rb) : base(rb) { }
        public string Name { get { return Get("Name"); } set { this["Name"] = value; } }
        public string AccountType { get { return Get("AccountType"); } set { this["AccountType"] = value; } }
        public string AccountUser { get { return Get("AccountUser"); } set { this["AccountUser"] = value; } }
        public string AccountPass { get { return Get("AccountPass"); } set { this["AccountPass"] = value; } }
        public string AccountDomain { get { return Get("AccountDomain"); } set { this["AccountDomain"] = value; } }
        public string EmailErrors { get { return Get("EmailErrors"); } set { this["EmailErrors"] = value; } }
        public string EmailErrorsSMTPTo { get { return Get("EmailErrorsSMTPTo"); } set { this["EmailErrorsSMTPTo"] = value; } }
        public string EmailErrorsSMTPFrom { get { return Get("EmailErrorsSMTPFrom"); } set { this["EmailErrorsSMTPFrom"] = value; } }
        public string EmailErrorsSMTPCC { get { return Get("EmailErrorsSMTPCC"); } set { this["EmailErrorsSMTPCC"] = value; } }
        public string EmailErrorsSMTPBCC { get { return Get("EmailErrorsSMTPBCC"); } set { this["EmailErrorsSMTPBCC"] = value; } }
        public string AttachServiceLog { get { return Get("AttachServiceLog"); } set { this["AttachServiceLog"] = value; } }
        public string PollingInterval { get { return Get("PollingInterval"); } set { this["PollingInterval"] = value; } }
        public string RestartServiceApplySettings { get { return Get("RestartServiceApplySettings"); } set { this["RestartServiceApplySettings"] = value; } }
        public string ReprocessFormSubmission { get { return Get("ReprocessFormSubmission"); } set { this["ReprocessFormSubmission"] = value; } }
    }

    public class dtMonitoringTaskDataTable : FormItTable
    {
        /// <summary>
        /// Name is first, so the key of this table is Name, not GUID.
        /// </summary>
        public dtMonitoringTaskDataTable() : base("dtMonitoringTask", "Name", "GUID") { }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new dtMonitoringTaskRow(builder); }
        protected override Type GetRowType() { return typeof(dtMonitoringTaskRow); }
        public void AdddtMonitoringTaskRow(dtMonitoringTaskRow row) { Rows.Add(row); }
    }

    public class dtMonitoringTaskRow : FormItRow
    {
        internal dtMonitoringTaskRow(DataRowBuilder rb) : base(rb) { }
        public string Name { get { return Get("Name"); } set { this["Name"] = value; } }
        public string GUID { get { return Get("GUID"); } set { this["GUID"] = value; } }
    }

    public class dtTemplateSettingsDataTable : FormItTable
    {
        /// <summary>
        /// GUID is first, so it is the key of this table.
        /// </summary>
        public dtTemplateSettingsDataTable() : base("dtTemplateSettings", "GUID", "Name", "Description", "Type", "File") { }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new dtTemplateSettingsRow(builder); }
        protected override Type GetRowType() { return typeof(dtTemplateSettingsRow); }
        public void AdddtTemplateSettingsRow(dtTemplateSettingsRow row) { Rows.Add(row); }
    }

    public class dtTemplateSettingsRow : FormItRow
    {
        internal dtTemplateSettingsRow(DataRowBuilder rb) : base(rb) { }
        public string GUID { get { return Get("GUID"); } set { this["GUID"] = value; } }
        public string Name { get { return Get("Name"); } set { this["Name"] = value; } }
        public string Description { get { return Get("Description"); } set { this["Description"] = value; } }
        public string Type { get { return Get("Type"); } set { this["Type"] = value; } }
        public string File { get { return Get("File"); } set { this["File"] = value; } }
    }

    public class dtFormSubmissionSettingsDataTable : FormItTable
    {
        /// <summary>
        /// GUID is first and is the key. The other GUID columns are plain text, and no check
        /// against other tables happens here.
        /// </summary>
        public dtFormSubmissionSettingsDataTable() : base("dtFormSubmissionSettings", "GUID", "Name", "Description", "TemplateGUID", "WebForm", "CleanOutput", "Conversion", "OutputFileName", "FortisAction", "DatabaseGUID", "DocTypeGUID", "StartFolderGUID", "AdditionalFolderPath", "FieldMapping", "FieldGroupMapping", "EmailTo", "EmailFrom", "EmailCC", "EmailBCC", "EmailSubject", "EmailBody", "EmailAttachments", "Barcodes") { }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new dtFormSubmissionSettingsRow(builder); }
        protected override Type GetRowType() { return typeof(dtFormSubmissionSettingsRow); }
        public void AdddtFormSubmissionSettingsRow(dtFormSubmissionSettingsRow row) { Rows.Add(row); }
    }

    public class dtFormSubmissionSettingsRow : FormItRow
    {
        internal dtFormSubmissionSettingsRow(DataRowBuilder rb) : base(rb) { }
        public string GUID { get { return Get("GUID"); } set { this["GUID"] = value; } }
        public string Name { get { return Get("Name"); } set { this["Name"] = value; } }
        public string Description { get { return Get("Description"); } set { this["Description"] = value; } }
        public string TemplateGUID { get { return Get("TemplateGUID"); } set { this["TemplateGUID"] = value; } }
        public string WebForm { get { return Get("WebForm"); } set { this["WebForm"] = value; } }
        public string CleanOutput { get { return Get("CleanOutput"); } set { this["CleanOutput"] = value; } }
        public string Conversion { get { return Get("Conversion"); } set { this["Conversion"] = value; } }
        public string OutputFileName { get { return Get("OutputFileName"); } set { this["OutputFileName"] = value; } }
        public string FortisAction { get { return Get("FortisAction"); } set { this["FortisAction"] = value; } }
        public string DatabaseGUID { get { return Get("DatabaseGUID"); } set { this["DatabaseGUID"] = value; } }
        public string DocTypeGUID { get { return Get("DocTypeGUID"); } set { this["DocTypeGUID"] = value; } }
        public string StartFolderGUID { get { return Get("StartFolderGUID"); } set { this["StartFolderGUID"] = value; } }
        public string AdditionalFolderPath { get { return Get("AdditionalFolderPath"); } set { this["AdditionalFolderPath"] = value; } }
        public string FieldMapping { get { return Get("FieldMapping"); } set { this["FieldMapping"] = value; } }
        public string FieldGroupMapping { get { return Get("FieldGroupMapping"); } set { this["FieldGroupMapping"] = value; } }
        public string EmailTo { get { return Get("EmailTo"); } set { this["EmailTo"] = value; } }
        public string EmailFrom { get { return Get("EmailFrom"); } set { this["EmailFrom"] = value; } }
        public string EmailCC { get { return Get("EmailCC"); } set { this["EmailCC"] = value; } }
        public string EmailBCC { get { return Get("EmailBCC"); } set { this["EmailBCC"] = value; } }
        public string EmailSubject { get { return Get("EmailSubject"); } set { this["EmailSubject"] = value; } }
        public string EmailBody { get { return Get("EmailBody"); } set { this["EmailBody"] = value; } }
        public string EmailAttachments { get { return Get("EmailAttachments"); } set { this["EmailAttachments"] = value; } }
        public string Barcodes { get { return Get("Barcodes"); } set { this["Barcodes"] = value; } }
    }
}
