/*
 * Turns one workflow step's flat StepSettings record into a nested UserStep object. Most
 * list-valued settings arrive as strings in which "*&*" separates entries and "*|*" separates the
 * fields of one entry. BuildStepObject splits these into arrays and uses empty arrays where the
 * source string is empty. Action rules and their conditions are grouped by rule name, and each
 * entry's key is resolved to full details through a Settings instance. The event-hook and
 * south-panel tables passed in only set two flags and a height on the result. An exception is
 * logged and the partly filled step is returned, not thrown.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.ServiceModel;
using System.Web;
using System.Xml.Serialization;
using WebflowLib;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService
{
    /// <summary>
    /// Returns a UserStep built from stepSettings, with lRole copied into its Role when lRole is
    /// given. objEventHooks and objSouthPanel are tables of rows whose first two cells are a name
    /// and a kind, and either table may be null. The returned reference is never null, because the
    /// object is created before the try block; a failure part-way still returns whatever was filled
    /// in up to that point.
    /// </summary>
    public UserStep BuildStepObject(StepSettings stepSettings, LoginRole lRole, object[][] objEventHooks, object[][] objSouthPanel)
    {
        // Created outside the try block so that both the normal path and the catch path reach the
        // single return with this same instance.
        UserStep uStep = new UserStep();

        // These counters are shared by every loop below. Each loop resets its counter in its own
        // initializer, so no value carries over between sections. Nested loops must each use a
        // different one: i walks rule names, i2 the definitions or conditions of one rule, ii the
        // entry scan, and iii the innermost splits.
        int i = 0;
        int i2 = 0;
        int ii = 0;
        int iii = 0;

        try
        {

            // This one Settings instance serves every Get...Action and Get...Condition lookup
            // below, each keyed by the third field of an action or condition entry.
            Settings oSettings = new Settings();

            StepSettings oStepSettings = (StepSettings)stepSettings;


            uStep.StepName = oStepSettings.strName;
            uStep.StepDescription = oStepSettings.strDescription;

            // Role is always given an instance, so callers can read its properties even when no
            // role was passed; with lRole null every Role property keeps whatever value UserRole
            // gives it on construction.
            uStep.Role = new UserRole();

            if (lRole != null)
            {
                uStep.Role.RoleName = lRole.strRoleName;
                uStep.Role.RoleDescription = lRole.strRoleDescription;
                uStep.Role.Inherited = lRole.bInherited;
                uStep.Role.InheritedFrom = lRole.strInheritedFrom;
                uStep.Role.User = lRole.strUser;
                uStep.Role.UserEmail = lRole.strUserEmail;
                uStep.Role.OutOfTheOfficeUser = lRole.strOutOfTheOfficeUser;
                uStep.Role.OutOfTheOfficeUserEmail = lRole.strOutOfTheOfficeUserEmail;
            }

            // Both query shapes, StepFortisQuery and StepBrowseQuery, are always built from the
            // same settings record, and both take their database from strQueryDatabaseID.
            uStep.StepQueryType = oStepSettings.strQueryType;
            uStep.QueryPageSize = oStepSettings.strQueryPageSize;
            uStep.StepFortisQuery = new FortisQuery();
            uStep.StepFortisQuery.DatabaseID = oStepSettings.strQueryDatabaseID;
            uStep.StepFortisQuery.QuerySet = oStepSettings.strQuerySet;
            uStep.StepFortisQuery.Query = oStepSettings.strQuery;

            // The Length check matters because splitting an empty string yields one empty element,
            // which has no second field after the "*|*" split, so sqpvs[1] would throw. Empty
            // input therefore becomes an empty array instead. Example:
            // "Region*|*North*&*Year*|*2020" gives QueryPrompts
            // [["Region","North"],["Year","2020"]].
            if (oStepSettings.strQueryPromptValues.Length > 0)
            {
                string[] sqps = oStepSettings.strQueryPromptValues.Split(new string[] { "*&*" }, StringSplitOptions.None);

                // The array is sized by the entry count from the "*&*" split, so each entry fills
                // exactly one row.
                uStep.StepFortisQuery.QueryPrompts = new string[sqps.Length][];
                for (i = 0; i <= sqps.Length - 1; i++)
                {
                    string[] sqpvs = sqps[i].Split(new string[] { "*|*" }, StringSplitOptions.None);
                    // Only the first two fields of each entry are kept. A segment with fewer than
                    // two fields makes sqpvs[1] throw, which sends control to the catch block.
                    uStep.StepFortisQuery.QueryPrompts[i] = new string[2];
                    uStep.StepFortisQuery.QueryPrompts[i][0] = sqpvs[0];
                    uStep.StepFortisQuery.QueryPrompts[i][1] = sqpvs[1];
                }
            }
            else
            {
                uStep.StepFortisQuery.QueryPrompts = new string[0][];
            }

            // QueryValidated is copied as the string stored in settings; no parsing or checking
            // happens here.
            uStep.QueryValidated = oStepSettings.strQueryValidated;

            // The browse query reuses the step's database ID and adds the document type and
            // subfolder setting as they are stored.
            uStep.StepBrowseQuery = new BrowseQuery();
            uStep.StepBrowseQuery.DatabaseID = oStepSettings.strQueryDatabaseID;
            uStep.StepBrowseQuery.DocTypeID = oStepSettings.strDocTypeID;
            uStep.StepBrowseQuery.SubFolders = oStepSettings.strSubFolders;

            // Each start-folder entry supplies two fields that are passed in order to the
            // FolderInfo constructor. An empty strStartFolder yields no folders instead of one
            // blank folder.
            if (oStepSettings.strStartFolder.Length > 0)
            {
                string[] sfs = oStepSettings.strStartFolder.Split(new string[] { "*&*" }, StringSplitOptions.None);
                uStep.StepBrowseQuery.StartFolders = new FolderInfo[sfs.Length];
                for (i = 0; i <= sfs.Length - 1; i++)
                {
                    string[] fis = sfs[i].Split(new string[] { "*|*" }, StringSplitOptions.None);
                    uStep.StepBrowseQuery.StartFolders[i] = new FolderInfo(fis[0], fis[1]);
                }
            }
            else
            {
                uStep.StepBrowseQuery.StartFolders = new FolderInfo[0];
            }

            // Browse field rules use five fields per entry: field, operator, value, continue,
            // field ID. For instance "F*|*=*|*5*|*AND*|*12" becomes one rule with QField "F",
            // QOperator "=", QValue "5", QContinue "AND" and QFieldID "12".
            if (oStepSettings.strQueryFieldRules.Length > 0)
            {
                string[] sqfrs = oStepSettings.strQueryFieldRules.Split(new string[] { "*&*" }, StringSplitOptions.None);

                uStep.StepBrowseQuery.StepBrowseQueryFieldRules = new BrowseQueryFieldRule[sqfrs.Length];
                for (i = 0; i <= sqfrs.Length - 1; i++)
                {
                    string[] sqfr = sqfrs[i].Split(new string[] { "*|*" }, StringSplitOptions.None);
                    uStep.StepBrowseQuery.StepBrowseQueryFieldRules[i] = new BrowseQueryFieldRule();
                    uStep.StepBrowseQuery.StepBrowseQueryFieldRules[i].QField = sqfr[0];
                    uStep.StepBrowseQuery.StepBrowseQueryFieldRules[i].QOperator = sqfr[1];
                    uStep.StepBrowseQuery.StepBrowseQueryFieldRules[i].QValue = sqfr[2];
                    uStep.StepBrowseQuery.StepBrowseQueryFieldRules[i].QContinue = sqfr[3];
                    uStep.StepBrowseQuery.StepBrowseQueryFieldRules[i].QFieldID = sqfr[4];
                }
            }
            else
            {
                uStep.StepBrowseQuery.StepBrowseQueryFieldRules = new BrowseQueryFieldRule[0];
            }

            // Action rules are built only when strActionRules is non-empty. Otherwise
            // StepActionRules becomes an empty array and strActionConditions is not read at all.
            if (oStepSettings.strActionRules.Length > 0)
            {
                // Both lists start empty, so an empty strActionConditions gives zero conditions
                // instead of one blank segment from Split.
                string[] sars = new string[0];
                string[] sacs = new string[0];

                if (oStepSettings.strActionRules.Length > 0)
                {
                    sars = oStepSettings.strActionRules.Split(new string[] { "*&*" }, StringSplitOptions.None);
                }

                if (oStepSettings.strActionConditions.Length > 0)
                {
                    sacs = oStepSettings.strActionConditions.Split(new string[] { "*&*" }, StringSplitOptions.None);
                }

                // aRules gathers each distinct rule name, taken from the first field of every
                // action-rule entry. Its final contents decide how many ActionRule objects the
                // step gets and in what order.
                ArrayList aRules = new ArrayList();

                //9891 - Action Rules are not displayed if more than one action is created
                for (i = 0; i <= sars.Length - 1; i++)
                {
                    string[] sfrule = sars[i].Split(new string[] { "*|*" }, StringSplitOptions.None);

                    // BinarySearch gives a correct answer only on a sorted list, which is why the
                    // list is sorted again after each insert. A negative result means the name is
                    // not present yet. Example: entries named B, A, B give aRules ["A","B"], so
                    // the step gets two ActionRule objects with A first, even though B came first
                    // in the settings.
                    int iRulePosition = aRules.BinarySearch(sfrule[0]);
                    if (iRulePosition < 0)
                    {
                        aRules.Add(sfrule[0]);
                        aRules.Sort();
                    }
                }

                // There is one ActionRule per distinct name, ordered by the ArrayList default
                // comparer rather than by any Order field in the entries.
                uStep.StepActionRules = new ActionRule[aRules.Count];
                for (i = 0; i <= aRules.Count - 1; i++)
                {
                    // This first pass only counts entries, so RuleDefinition and
                    // ConditionDefinition can be given their exact sizes before any entry is
                    // parsed.
                    int iRules = 0;
                    int iConditions = 0;

                    for (i2 = 0; i2 <= sars.Length - 1; i2++)
                    {
                        string[] sfrule = sars[i2].Split(new string[] { "*|*" }, StringSplitOptions.None);

                        if (sfrule[0] == aRules[i].ToString())
                        {
                            iRules = iRules + 1;
                        }
                    }

                    // Conditions are tied to a rule by their first field matching the rule name,
                    // in the same way as rule entries.
                    for (i2 = 0; i2 <= sacs.Length - 1; i2++)
                    {
                        string[] sfcond = sacs[i2].Split(new string[] { "*|*" }, StringSplitOptions.None);

                        if (sfcond[0] == aRules[i].ToString())
                        {
                            iConditions = iConditions + 1;
                        }
                    }

                    // Rule definitions are filled first, then condition definitions, both into the
                    // arrays sized from the counts above.
                    uStep.StepActionRules[i] = new ActionRule();
                    uStep.StepActionRules[i].RuleName = aRules[i].ToString();
                    uStep.StepActionRules[i].RuleDefinition = new ActionRuleDefinition[iRules];
                    uStep.StepActionRules[i].ConditionDefinition = new ActionConditionDefinition[iConditions];

                    // start makes each search resume just after the previous match, so the i2-th
                    // definition comes from the i2-th entry with this rule name in the original
                    // string order. Example: with entries [B, A, B], rule B takes
                    // RuleDefinition[0] from index 0 and RuleDefinition[1] from index 2.
                    int start = 0;
                    for (i2 = 0; i2 <= iRules - 1; i2++)
                    {
                        for (ii = start; ii <= sars.Length - 1; ii++)
                        {
                            string[] sftype = sars[ii].Split(new string[] { "*|*" }, StringSplitOptions.None);

                            if (sftype[0] == aRules[i].ToString())
                            {
                                start = ii + 1;

                                // Icon and Order belong to the whole rule but are set from every
                                // matching entry, so the values from the last entry processed for
                                // this name are the ones that remain. Icon has its spaces removed
                                // and is lowercased; "Large Icon" becomes "largeicon".
                                uStep.StepActionRules[i].Icon = (sftype[4].Replace(" ", "")).ToLower();
                                uStep.StepActionRules[i].Order = sftype[5];
                                uStep.StepActionRules[i].RuleDefinition[i2] = new ActionRuleDefinition();
                                uStep.StepActionRules[i].RuleDefinition[i2].RuleType = sftype[1];

                                // The sixth field (index 5) is the rule-level Order and the
                                // seventh (index 6) is this definition's own Order; both stay
                                // strings.
                                uStep.StepActionRules[i].RuleDefinition[i2].Order = sftype[6];

                                // The eighth field is optional. Only an entry that splits into
                                // exactly eight fields supplies ScheduledOnError; any other field
                                // count leaves it as an empty string.
                                if (sftype.Length == 8)
                                {
                                    uStep.StepActionRules[i].RuleDefinition[i2].ScheduledOnError = sftype[7];
                                }
                                else
                                {
                                    uStep.StepActionRules[i].RuleDefinition[i2].ScheduledOnError = "";
                                }


                                // Every typed sub-definition is created whatever the RuleType, so
                                // none of them is null. Only the one named by RuleType is filled
                                // in below, and the rest stay as freshly constructed instances.
                                uStep.StepActionRules[i].RuleDefinition[i2].EmailDefinition = new EmailTypeRule();
                                uStep.StepActionRules[i].RuleDefinition[i2].FieldDefinition = new FieldTypeRule();
                                uStep.StepActionRules[i].RuleDefinition[i2].FolderDefinition = new FolderTypeRule();
                                uStep.StepActionRules[i].RuleDefinition[i2].ProgramDefinition = new ProgramTypeRule();
                                uStep.StepActionRules[i].RuleDefinition[i2].ScriptDefinition = new ScriptTypeRule();
                                uStep.StepActionRules[i].RuleDefinition[i2].SQLDefinition = new SQLTypeRule();
                                uStep.StepActionRules[i].RuleDefinition[i2].SecurityPolicyDefinition = new SecurityPolicyChangeTypeRule();
                                uStep.StepActionRules[i].RuleDefinition[i2].DeleteDefinition = new DocumentDeleteTypeRule();
                                uStep.StepActionRules[i].RuleDefinition[i2].DataExportDefinition = new DataExportTypeRule();
                                uStep.StepActionRules[i].RuleDefinition[i2].StepExecuteDefinition = new StepExecuteTypeRule();
                                uStep.StepActionRules[i].RuleDefinition[i2].DatabaseLookupDefinition = new DatabaseLookupTypeRule();
                                uStep.StepActionRules[i].RuleDefinition[i2].CaptureTemplateDefinition = new CaptureTemplateTypeRule();


                                // RuleType is compared after lowercasing, so any casing of these
                                // names matches. The third field is the key passed to the matching
                                // Settings lookup. Each handled branch ends with break, which
                                // leaves the scan loop so the outer loop moves on to the next
                                // definition.
                                if (sftype[1].ToLower() == "field")
                                {
                                    FieldActionSettings oFieldAction = oSettings.GetFieldAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].FieldDefinition.FieldRuleName = oFieldAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].FieldDefinition.FieldRuleDescription = oFieldAction.strDescription;
                                    uStep.StepActionRules[i].RuleDefinition[i2].FieldDefinition.Field = oFieldAction.strField;
                                    uStep.StepActionRules[i].RuleDefinition[i2].FieldDefinition.Value = oFieldAction.strValue;
                                    uStep.StepActionRules[i].RuleDefinition[i2].FieldDefinition.FieldGroup = oFieldAction.bFieldGroup;
                                    uStep.StepActionRules[i].RuleDefinition[i2].FieldDefinition.FieldGroupAction = oFieldAction.strFieldGroupAction;
                                    // FieldGroupFields is a flat list split on "*|*".
                                    // FieldGroupValues is a table, with rows split on "*&*" and
                                    // cells on "*|*"; "a*|*b*&*c*|*d" gives [["a","b"],["c","d"]].
                                    // Neither value has an empty-string check, so an empty
                                    // strFieldGroupValues gives one row holding one empty cell,
                                    // not an empty table.
                                    uStep.StepActionRules[i].RuleDefinition[i2].FieldDefinition.FieldGroupFields = oFieldAction.strFieldGroupFields.Split(new string[] { "*|*" }, StringSplitOptions.None);

                                    string[] fgvs = oFieldAction.strFieldGroupValues.Split(new string[] { "*&*" }, StringSplitOptions.None);

                                    uStep.StepActionRules[i].RuleDefinition[i2].FieldDefinition.FieldGroupValues = new string[fgvs.Length][];
                                    for (int ifg = 0; ifg < fgvs.Length; ifg++)
                                    {
                                        uStep.StepActionRules[i].RuleDefinition[i2].FieldDefinition.FieldGroupValues[ifg] = fgvs[ifg].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                    }

                                    break;
                                }
                                else if (sftype[1].ToLower() == "email")
                                {
                                    // Email settings are copied field by field; the recipient,
                                    // subject, body and attachment strings are not split or
                                    // changed here.
                                    EmailActionSettings oEmailAction = oSettings.GetEmailAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].EmailDefinition.EmailRuleName = oEmailAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].EmailDefinition.EmailRuleDescription = oEmailAction.strDescription;
                                    uStep.StepActionRules[i].RuleDefinition[i2].EmailDefinition.EmailTo = oEmailAction.strEmailTo;
                                    uStep.StepActionRules[i].RuleDefinition[i2].EmailDefinition.EmailFrom = oEmailAction.strEmailFrom;
                                    uStep.StepActionRules[i].RuleDefinition[i2].EmailDefinition.EmailCC = oEmailAction.strEmailCC;
                                    uStep.StepActionRules[i].RuleDefinition[i2].EmailDefinition.EmailBCC = oEmailAction.strEmailBCC;
                                    uStep.StepActionRules[i].RuleDefinition[i2].EmailDefinition.EmailSubject = oEmailAction.strEmailSubject;
                                    uStep.StepActionRules[i].RuleDefinition[i2].EmailDefinition.EmailBody = oEmailAction.strEmailBody;
                                    uStep.StepActionRules[i].RuleDefinition[i2].EmailDefinition.EmailAttachments = oEmailAction.strEmailAttachments;
                                    uStep.StepActionRules[i].RuleDefinition[i2].EmailDefinition.EmailAttachmentsFortis = oEmailAction.strEmailAttachmentsFortis;

                                    break;
                                }
                                else if (sftype[1].ToLower() == "document move")
                                {
                                    // A document-move entry carries the target database, start
                                    // folder and additional path exactly as stored in its
                                    // FolderActionSettings.
                                    FolderActionSettings oFolderAction = oSettings.GetFolderAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].FolderDefinition.FolderRuleName = oFolderAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].FolderDefinition.FolderRuleDescription = oFolderAction.strDescription;
                                    uStep.StepActionRules[i].RuleDefinition[i2].FolderDefinition.FolderRuleNewDatabaseID = oFolderAction.strNewDatabaseID;
                                    uStep.StepActionRules[i].RuleDefinition[i2].FolderDefinition.FolderRuleStartFolderID = oFolderAction.strStartFolderID;
                                    uStep.StepActionRules[i].RuleDefinition[i2].FolderDefinition.FolderRuleAdditionalFolderPath = oFolderAction.strAdditionalFolderPath;

                                    break;
                                }
                                else if (sftype[1].ToLower() == "program execute")
                                {
                                    // Program-execute entries copy path, arguments and the wait,
                                    // timeout and kill settings as strings, without parsing them
                                    // into numbers or booleans.
                                    ProgramActionSettings oProgramAction = oSettings.GetProgramAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].ProgramDefinition.ProgramRuleName = oProgramAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ProgramDefinition.ProgramRuleDescription = oProgramAction.strDescription;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ProgramDefinition.ProgramRulePath = oProgramAction.strProgramPath;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ProgramDefinition.ProgramRuleArguments = oProgramAction.strProgramArguments;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ProgramDefinition.ProgramRuleWaitForExit = oProgramAction.strWaitForExit;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ProgramDefinition.ProgramRuleWaitForExitTimeout = oProgramAction.strWaitForExitTimeout;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ProgramDefinition.ProgramRuleKillAfterWait = oProgramAction.strKillAfterWait;

                                    break;
                                }

                                else if (sftype[1].ToLower() == "script execute")
                                {
                                    // Script-execute entries mirror program-execute ones and add
                                    // the script type, file name and parameters.
                                    ScriptActionSettings oScriptAction = oSettings.GetScriptAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].ScriptDefinition.ScriptRuleName = oScriptAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ScriptDefinition.ScriptRuleDescription = oScriptAction.strDescription;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ScriptDefinition.ScriptRuleScriptType = oScriptAction.strScriptType;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ScriptDefinition.ScriptRuleScriptFileName = oScriptAction.strScriptFileName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ScriptDefinition.ScriptRuleScriptParameters = oScriptAction.strScriptParameters;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ScriptDefinition.ScriptRuleWaitForExit = oScriptAction.strWaitForExit;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ScriptDefinition.ScriptRuleWaitForExitTimeout = oScriptAction.strWaitForExitTimeout;
                                    uStep.StepActionRules[i].RuleDefinition[i2].ScriptDefinition.ScriptRuleKillAfterWait = oScriptAction.strKillAfterWait;

                                    break;
                                }
                                else if (sftype[1].ToLower() == "sql command")
                                {
                                    // SQL-command entries, like document-delete entries further
                                    // down, carry only a name and a description into the step.
                                    SQLCommandActionSettings oSQLCommandAction = oSettings.GetSQLCommandAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].SQLDefinition.SQLRuleName = oSQLCommandAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].SQLDefinition.SQLRuleDescription = oSQLCommandAction.strDescription;

                                    break;
                                }
                                else if (sftype[1].ToLower() == "security policy change")
                                {
                                    // A security-policy-change entry adds the policy ID to its
                                    // name and description.
                                    SecurityPolicyChangeActionSettings oSecurityPolicyChangeAction = oSettings.GetSecurityPolicyChangeAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].SecurityPolicyDefinition.SecurityPolicyChangeRuleName = oSecurityPolicyChangeAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].SecurityPolicyDefinition.SecurityPolicyChangeRuleDescription = oSecurityPolicyChangeAction.strDescription;
                                    uStep.StepActionRules[i].RuleDefinition[i2].SecurityPolicyDefinition.SecurityPolicyChangeRuleSecurityPolicyID = oSecurityPolicyChangeAction.strSecurityPolicyID;

                                    break;
                                }
                                else if (sftype[1].ToLower() == "document delete")
                                {
                                    DocumentDeleteActionSettings oDocumentDeleteAction = oSettings.GetDocumentDeleteAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].DeleteDefinition.DocumentDeleteRuleName = oDocumentDeleteAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DeleteDefinition.DocumentDeleteRuleDescription = oDocumentDeleteAction.strDescription;

                                    break;
                                }
                                else if (sftype[1].ToLower() == "data export")
                                {
                                    // Data-export entries copy both the data-file settings and the
                                    // document-export settings, all as stored strings.
                                    DataExportActionSettings oDataExportAction = oSettings.GetDataExportAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].DataExportDefinition.DataExportRuleName = oDataExportAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DataExportDefinition.DataExportRuleDescription = oDataExportAction.strDescription;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DataExportDefinition.DataExportRuleDataFilePath = oDataExportAction.strDataFilePath;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DataExportDefinition.DataExportRuleDataFileName = oDataExportAction.strDataFileName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DataExportDefinition.DataExportRuleDataFileMode = oDataExportAction.strDataFileMode;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DataExportDefinition.DataExportRuleFormatDefinition = oDataExportAction.strFormatDefinition;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DataExportDefinition.DataExportRuleExportDocuments = oDataExportAction.strExportDocuments;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DataExportDefinition.DataExportRuleDocumentFilePath = oDataExportAction.strDocumentFilePath;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DataExportDefinition.DataExportRuleDocumentFileName = oDataExportAction.strDocumentFileName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DataExportDefinition.DataExportRuleDocumentExportType = oDataExportAction.strDocumentExportType;

                                    break;
                                }
                                else if (sftype[1].ToLower() == "step execute")
                                {
                                    // Step-execute entries keep their query field rules and prompt
                                    // values as the raw delimited strings, unlike the step's own
                                    // query, whose values are split into arrays above.
                                    StepExecuteActionSettings oStepExecuteAction = oSettings.GetStepExecuteAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].StepExecuteDefinition.StepExecuteRuleName = oStepExecuteAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].StepExecuteDefinition.StepExecuteRuleDescription = oStepExecuteAction.strDescription;
                                    uStep.StepActionRules[i].RuleDefinition[i2].StepExecuteDefinition.StepExecuteRuleStepName = oStepExecuteAction.strStepName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].StepExecuteDefinition.StepExecuteRuleQueryType = oStepExecuteAction.strQueryType;
                                    uStep.StepActionRules[i].RuleDefinition[i2].StepExecuteDefinition.StepExecuteRuleQueryFieldRules = oStepExecuteAction.strQueryFieldRules;
                                    uStep.StepActionRules[i].RuleDefinition[i2].StepExecuteDefinition.StepExecuteRuleQueryPromptValues = oStepExecuteAction.strQueryPromptValues;
                                    uStep.StepActionRules[i].RuleDefinition[i2].StepExecuteDefinition.StepExecuteRuleProcessType = oStepExecuteAction.strProcessType;
                                    uStep.StepActionRules[i].RuleDefinition[i2].StepExecuteDefinition.StepExecuteRuleNoDocHandler = oStepExecuteAction.strNoDocHandler;

                                    break;
                                }
                                else if (sftype[1].ToLower() == "database lookup")
                                {
                                    // Database-lookup entries copy the lookup field, its ID and
                                    // the multiple-records setting as strings.
                                    DatabaseLookupActionSettings oDatabaseLookupAction = oSettings.GetDatabaseLookupAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].DatabaseLookupDefinition.DatabaseLookupRuleName = oDatabaseLookupAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DatabaseLookupDefinition.DatabaseLookupRuleDescription = oDatabaseLookupAction.strDescription;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DatabaseLookupDefinition.LookupField = oDatabaseLookupAction.strLookupField;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DatabaseLookupDefinition.LookupFieldID = oDatabaseLookupAction.strLookupFieldID;
                                    uStep.StepActionRules[i].RuleDefinition[i2].DatabaseLookupDefinition.MultipleRecords = oDatabaseLookupAction.strMultipleRecords;

                                    break;
                                }
                                else if (sftype[1].ToLower() == "capture template")
                                {
                                    // A capture-template entry adds the template ID to its name
                                    // and description.
                                    CaptureTemplateActionSettings oCaptureTemplateAction = oSettings.GetCaptureTemplateAction(sftype[2]);

                                    uStep.StepActionRules[i].RuleDefinition[i2].CaptureTemplateDefinition.CaptureTemplateRuleName = oCaptureTemplateAction.strName;
                                    uStep.StepActionRules[i].RuleDefinition[i2].CaptureTemplateDefinition.CaptureTemplateRuleDescription = oCaptureTemplateAction.strDescription;
                                    uStep.StepActionRules[i].RuleDefinition[i2].CaptureTemplateDefinition.CaptureTemplateRuleID = oCaptureTemplateAction.strCaptureTemplateID;

                                    break;
                                }
                            }
                        }
                    }

                    // start goes back to zero so the condition scan for this rule begins at the
                    // first condition entry, using the same resume-after-match pattern as the
                    // definition scan.
                    start = 0;
                    for (i2 = 0; i2 <= iConditions - 1; i2++)
                    {
                        for (ii = start; ii <= sacs.Length - 1; ii++)
                        {
                            string[] sfcond = sacs[ii].Split(new string[] { "*|*" }, StringSplitOptions.None);

                            if (sfcond[0] == aRules[i].ToString())
                            {
                                start = ii + 1;

                                // Both condition shapes are created for every condition, so
                                // neither is null; ConditionType decides which one gets filled.
                                uStep.StepActionRules[i].ConditionDefinition[i2] = new ActionConditionDefinition();
                                uStep.StepActionRules[i].ConditionDefinition[i2].ConditionType = sfcond[1];
                                uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition = new QueryCondition();
                                uStep.StepActionRules[i].ConditionDefinition[i2].FieldCondition = new RequiredFieldCondition();

                                // Condition entries hold the rule name, the condition type and the
                                // settings key in their first three fields, and the type is
                                // compared after lowercasing.
                                if (sfcond[1].ToLower() == "required field")
                                {
                                    RequiredFieldConditionSettings oRequiredFieldCondition = oSettings.GetRequiredFieldCondition(sfcond[2]);

                                    uStep.StepActionRules[i].ConditionDefinition[i2].FieldCondition.ConditionName = oRequiredFieldCondition.strName;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].FieldCondition.ConditionDescription = oRequiredFieldCondition.strDescription;

                                    // Required fields are stored as pairs, one pair per entry. An
                                    // empty strRequiredFields gives an empty array, while a
                                    // non-empty entry without a "*|*" makes rf[1] throw into the
                                    // catch block.
                                    string[] requiredFields = null;
                                    if (oRequiredFieldCondition.strRequiredFields.Length > 0)
                                    {
                                        requiredFields = oRequiredFieldCondition.strRequiredFields.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                    }
                                    else
                                    {
                                        requiredFields = new string[0];
                                    }

                                    uStep.StepActionRules[i].ConditionDefinition[i2].FieldCondition.RequiredFields = new string[requiredFields.Length][];
                                    for (iii = 0; iii <= requiredFields.Length - 1; iii++)
                                    {
                                        string[] rf = requiredFields[iii].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                        uStep.StepActionRules[i].ConditionDefinition[i2].FieldCondition.RequiredFields[iii] = new string[2];
                                        uStep.StepActionRules[i].ConditionDefinition[i2].FieldCondition.RequiredFields[iii][0] = rf[0];
                                        uStep.StepActionRules[i].ConditionDefinition[i2].FieldCondition.RequiredFields[iii][1] = rf[1];
                                    }

                                    break;
                                }
                                else if (sfcond[1].ToLower() == "query")
                                {
                                    // A query condition repeats the step's own query layout: a
                                    // Fortis query, a browse query, and the messages for passing
                                    // and failing, all read from one ActionConditionSettings.
                                    ActionConditionSettings oActionCondition = oSettings.GetActionCondition(sfcond[2]);

                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.ConditionName = oActionCondition.strName;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.ConditionDescription = oActionCondition.strDescription;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.TargetDocType = oActionCondition.strTargetDocType;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.SendFailedMessage = oActionCondition.strSendFailedMessage;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.FailedMessage = oActionCondition.strFailedMessage;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.SendPassedMessage = oActionCondition.strSendPassedMessage;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.PassedMessage = oActionCondition.strPassedMessage;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepQueryType = oActionCondition.strQueryType;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepFortisQuery = new FortisQuery();
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepFortisQuery.QuerySet = oActionCondition.strQuerySet;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepFortisQuery.Query = oActionCondition.strQuery;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepFortisQuery.DatabaseID = oActionCondition.strQueryDatabaseID;

                                    // This uses the same prompt parsing as the step query: pairs
                                    // split on "*&*" and then "*|*", and an empty array for an
                                    // empty string.
                                    if (oActionCondition.strQueryPromptValues.Length > 0)
                                    {
                                        string[] sqps = oActionCondition.strQueryPromptValues.Split(new string[] { "*&*" }, StringSplitOptions.None);

                                        uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepFortisQuery.QueryPrompts = new string[sqps.Length][];
                                        for (iii = 0; iii <= sqps.Length - 1; iii++)
                                        {
                                            string[] sqpvs = sqps[iii].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepFortisQuery.QueryPrompts[iii] = new string[2];
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepFortisQuery.QueryPrompts[iii][0] = sqpvs[0];
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepFortisQuery.QueryPrompts[iii][1] = sqpvs[1];
                                        }
                                    }
                                    else
                                    {
                                        uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepFortisQuery.QueryPrompts = new string[0][];
                                    }

                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.QueryValidated = oActionCondition.strQueryValidated;

                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery = new BrowseQuery();
                                    // The browse query takes its document type from
                                    // strTargetDocTypeID, while TargetDocType above is taken from
                                    // strTargetDocType.
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.DatabaseID = oActionCondition.strQueryDatabaseID;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.DocTypeID = oActionCondition.strTargetDocTypeID;
                                    uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.SubFolders = oActionCondition.strSubFolders;

                                    // Start folders and browse field rules are parsed exactly as
                                    // for the step itself, with two and five fields per entry
                                    // respectively.
                                    if (oActionCondition.strStartFolder.Length > 0)
                                    {
                                        string[] sfs = oActionCondition.strStartFolder.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                        uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.StartFolders = new FolderInfo[sfs.Length];
                                        for (iii = 0; iii <= sfs.Length - 1; iii++)
                                        {
                                            string[] fis = sfs[iii].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.StartFolders[iii] = new FolderInfo(fis[0], fis[1]);
                                        }
                                    }
                                    else
                                    {
                                        uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.StartFolders = new FolderInfo[0];
                                    }

                                    if (oActionCondition.strQueryFieldRules.Length > 0)
                                    {
                                        string[] sqfrs = oActionCondition.strQueryFieldRules.Split(new string[] { "*&*" }, StringSplitOptions.None);

                                        uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules = new BrowseQueryFieldRule[sqfrs.Length];
                                        for (iii = 0; iii <= sqfrs.Length - 1; iii++)
                                        {
                                            string[] sqfr = sqfrs[iii].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules[iii] = new BrowseQueryFieldRule();
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules[iii].QField = sqfr[0];
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules[iii].QOperator = sqfr[1];
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules[iii].QValue = sqfr[2];
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules[iii].QContinue = sqfr[3];
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules[iii].QFieldID = sqfr[4];
                                        }
                                    }
                                    else
                                    {
                                        uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules = new BrowseQueryFieldRule[0];
                                    }

                                    // Target condition rules have four fields per entry (field,
                                    // operator, value, continue) and no field ID, unlike the
                                    // five-field browse rules. Example: "Status*|*=*|*Open*|*OR"
                                    // gives one rule with QContinue "OR".
                                    if (oActionCondition.strConditionRules.Length > 0)
                                    {
                                        string[] sfrules = oActionCondition.strConditionRules.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                        uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.TargetConditionRule = new TargetConditionQuery[sfrules.Length];
                                        for (iii = 0; iii <= sfrules.Length - 1; iii++)
                                        {
                                            string[] sfrule = sfrules[iii].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.TargetConditionRule[iii] = new TargetConditionQuery();
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.TargetConditionRule[iii].QField = sfrule[0];
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.TargetConditionRule[iii].QOperator = sfrule[1];
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.TargetConditionRule[iii].QValue = sfrule[2];
                                            uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.TargetConditionRule[iii].QContinue = sfrule[3];
                                        }
                                    }
                                    else
                                    {
                                        uStep.StepActionRules[i].ConditionDefinition[i2].QueryCondition.TargetConditionRule = new TargetConditionQuery[0];
                                    }

                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With no action rules the array is empty rather than null, in line with the other
                // list properties.
                uStep.StepActionRules = new ActionRule[0];
            }

            uStep.ShowButtonsInQueryResults = oStepSettings.strShowButtonsInQueryResults;

            // Visible fields keep the first two fields of each entry as a pair. An empty string
            // gives an empty array, and an entry missing "*|*" throws at vfs[1].
            if (oStepSettings.strVisibleFields.Length > 0)
            {
                string[] svfs = oStepSettings.strVisibleFields.Split(new string[] { "*&*" }, StringSplitOptions.None);

                uStep.VisibleFields = new string[svfs.Length][];
                for (i = 0; i <= svfs.Length - 1; i++)
                {
                    string[] vfs = svfs[i].Split(new string[] { "*|*" }, StringSplitOptions.None);
                    uStep.VisibleFields[i] = new string[2];
                    uStep.VisibleFields[i][0] = vfs[0];
                    uStep.VisibleFields[i][1] = vfs[1];
                }
            }
            else
            {
                uStep.VisibleFields = new string[0][];
            }

            if (oStepSettings.strHiddenFields.Length > 0)
            {
                // Hidden fields are a flat list split only on "*&*", with no inner field split.
                uStep.HiddenFields = oStepSettings.strHiddenFields.Split(new string[] { "*&*" }, StringSplitOptions.None);
            }
            else
            {
                uStep.HiddenFields = new string[0];
            }

            // Flags on UserStep are the strings "true" and "false". TriggerEventHooks starts as
            // "false" and becomes "true" at the first row whose first cell equals this step's name
            // and whose second cell is exactly "Step". Both comparisons are case-sensitive.
            uStep.TriggerEventHooks = "false";
            if (objEventHooks != null)
            {
                for (i = 0; i <= objEventHooks.Length - 1; i++)
                {
                    // Cells are cast to string, so a cell holding another type throws
                    // InvalidCastException and lands in the catch block, while a null cell just
                    // fails the comparison.
                    if ((string)objEventHooks[i][0] == oStepSettings.strName && (string)objEventHooks[i][1] == "Step")
                    {
                        uStep.TriggerEventHooks = "true";
                        break;
                    }
                }
            }
            // The south panel starts hidden with an empty height. The first matching row shows it
            // and supplies the height from its third cell unchanged; for a step named "Review",
            // the row {"Review","Step","200"} gives ShowSouthPanel "true" and SouthPanelHeight
            // "200".
            uStep.ShowSouthPanel = "false";
            uStep.SouthPanelHeight = "";
            if (objSouthPanel != null)
            {
                for (i = 0; i <= objSouthPanel.Length - 1; i++)
                {
                    if ((string)objSouthPanel[i][0] == oStepSettings.strName && (string)objSouthPanel[i][1] == "Step")
                    {
                        uStep.ShowSouthPanel = "true";
                        uStep.SouthPanelHeight = (string)objSouthPanel[i][2];
                        break;
                    }
                }
            }
        }
        catch (Exception Error)
        {
            // The error is logged as four lines under the "Webflow" category: a message naming
            // this method, the exception source, the stack trace, and a separator. It is not
            // rethrown, so the caller gets uStep with every property that comes after the failing
            // step left as UserStep initialises it.
            string strErrorMessage;

            DebugOut oTrace = new DebugOut();
            strErrorMessage = "BuildStepObject - WebflowService.cs - Error Caught:" + Error.Message;
            oTrace.LogError(strErrorMessage, "Webflow");
            oTrace.LogError(" " + Error.Source, "Webflow");
            oTrace.LogError(" " + Error.StackTrace, "Webflow");
            oTrace.LogError("---------------------------------------------------------------------", "Webflow");
            oTrace = null;
        }
        // This is the only return; both the normal path and the catch path reach it with the same
        // instance.
        return uStep;
    }
}
}
