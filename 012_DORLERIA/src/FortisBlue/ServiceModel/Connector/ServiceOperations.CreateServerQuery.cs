/*
 * Converts a client-side query contract into the server-side query contract used by the OAL layer.
 * It builds a new object graph rather than passing the client object through. The single static
 * method walks each query type in order. For each one it rebuilds the criteria, select, sort,
 * full-text, action and system-field-order parts. It then copies the query-level folder, security
 * policy, name and description, and converts the task schedule through convertToOALTaskSchedule.
 * No state is shared: the method reads only its argument and returns the new object.
 */
using System;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;


namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    /// <summary>
    /// Implementation of Service Methods
    /// </summary>
    public partial class ServiceOperations
    {
        #region private methods
        /// <summary>
        /// Creates an OAL Query from a DataContract Query
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        private static Server.DataContracts.Query createServerQuery(DORLERIA.FortisBlue.DataContracts.Query query)
        {
            var oalQuery = new Server.DataContracts.Query();
            // query.QueryTypes is dereferenced without a check, so a null array throws
            // NullReferenceException. An empty array yields an empty ResultTypes, the loop below
            // does nothing, and only the query-level fields are copied.
            oalQuery.ResultTypes = new QueryType[query.QueryTypes.Length];
            // Position counter for ResultTypes. The output array has exactly the input length and
            // the counter advances once per element, so output order matches input order: three
            // query types fill indexes 0, 1 and 2.
            var resultTypeCounter = 0;
            foreach (var resultType in query.QueryTypes)
            {
                var oalResultType = new QueryType();
                oalResultType.TypeID = resultType.TypeID;           //Copies TypeID
                oalResultType.DatabaseID = resultType.DatabaseID;   //Copies DatabaseID

                //CriterFields Processing
                oalResultType.CriteriaFields = null;
                // A query type with no criteria therefore carries null, not an empty array. The
                // select, sort, full-text, action and system-field parts below are simply not
                // assigned when their source is null.
                if (resultType.CriteriaFields != null)
                {
                    oalResultType.CriteriaFields = new Server.DataContracts.CriteriaField[resultType.CriteriaFields.Length];
                    var criteraFieldCount = 0;
                    // Each element is dereferenced directly, so a null entry inside CriteriaFields
                    // throws NullReferenceException. The same holds for the select, sort, action
                    // and system-field loops.
                    foreach (var criteraField in resultType.CriteriaFields)
                    {
                        var oalCriteraField = new Server.DataContracts.CriteriaField();
                        oalCriteraField.FieldID = criteraField.FieldID;
                        // Casting between the client and server enum types converts by underlying
                        // numeric value, not by name, so the two enums must keep matching values.
                        // A value with no server counterpart passes through as an undefined member
                        // instead of failing. The same applies to the SearchOperators,
                        // FTOperators, ProcessActions and MultiRecordOption casts below.
                        oalCriteraField.ContinuationOperator = (DORLERIA.FortisBlue.Server.DataContracts.ContinuationOperators)criteraField.ContinuationOperator;
                        oalCriteraField.HasPrompt = criteraField.HasPrompt;
                        oalCriteraField.IsFieldGroupField = criteraField.IsFieldGroupField;
                        oalCriteraField.SearchOperator = (DORLERIA.FortisBlue.Server.DataContracts.SearchOperators)criteraField.SearchOperator;
                        oalCriteraField.SystemFieldColumnName = criteraField.SystemFieldColumnName;
                        // Bracket and continuation values are copied as they are; nothing in this
                        // method checks that the brackets balance across the criteria list.
                        oalCriteraField.LeftBracket = criteraField.LeftBracket;
                        oalCriteraField.RightBracket = criteraField.RightBracket;
                        oalCriteraField.Criteria = criteraField.Criteria;
                        oalCriteraField.Prompt = criteraField.Prompt;
                        oalResultType.CriteriaFields[criteraFieldCount] = oalCriteraField;
                        criteraFieldCount++;
                    }
                }

                //SelectField Processing
                if (resultType.SelectFields != null)
                {
                    // Select fields carry only the field identity, the field-group flag and the
                    // column name. Sort fields below carry the same three properties plus
                    // Ascending.
                    oalResultType.SelectFields = new Server.DataContracts.SelectField[resultType.SelectFields.Length];
                    var selectFieldCount = 0;
                    foreach (var selectField in resultType.SelectFields)
                    {
                        var oalSelectField = new Server.DataContracts.SelectField();
                        oalSelectField.FieldID = selectField.FieldID;
                        oalSelectField.IsFieldGroupField = selectField.IsFieldGroupField;
                        oalSelectField.SystemFieldColumnName = selectField.SystemFieldColumnName;
                        oalResultType.SelectFields[selectFieldCount] = oalSelectField;
                        selectFieldCount++;
                    }
                }
                //SortField Processing
                if (resultType.SortFields != null)
                {
                    oalResultType.SortFields = new Server.DataContracts.SortField[resultType.SortFields.Length];
                    var sortFieldCount = 0;
                    foreach (var sortField in resultType.SortFields)
                    {
                        var oalSortField = new Server.DataContracts.SortField();
                        oalSortField.FieldID = sortField.FieldID;
                        oalSortField.IsFieldGroupField = sortField.IsFieldGroupField;
                        oalSortField.SystemFieldColumnName = sortField.SystemFieldColumnName;
                        oalSortField.Ascending = sortField.Ascending;
                        oalResultType.SortFields[sortFieldCount] = oalSortField;
                        sortFieldCount++;
                    }
                }
                //FTOptions (Full Text Search Options) Processing
                if (resultType.FTOptions != null)
                {
                    // FTOptions is a single object, not an array, so it is rebuilt once per query
                    // type. The client property SearchOperators maps onto the server property
                    // SearchOperator.
                    oalResultType.FTOptions = new FTSearchOptions();
                    oalResultType.FTOptions.SearchText = resultType.FTOptions.SearchText;
                    oalResultType.FTOptions.FuzzyLevel = resultType.FTOptions.FuzzyLevel;
                    oalResultType.FTOptions.UseFuzzy = resultType.FTOptions.UseFuzzy;
                    oalResultType.FTOptions.Stemming = resultType.FTOptions.Stemming;
                    oalResultType.FTOptions.Synonyms = resultType.FTOptions.Synonyms;
                    oalResultType.FTOptions.Phonic = resultType.FTOptions.Phonic;
                    oalResultType.FTOptions.SearchOperator = (DORLERIA.FortisBlue.Server.DataContracts.FTOperators)resultType.FTOptions.SearchOperators;
                    oalResultType.FTOptions.ShowPrompt = resultType.FTOptions.ShowPrompt;
                }

                //Actions Processing
                if (resultType.Actions != null)
                {
                    oalResultType.Actions = new Server.DataContracts.ProcessAction[resultType.Actions.Length];
                    var actionCount = 0;
                    foreach (var actionData in resultType.Actions)
                    {
                        var oalActionData = new ProcessAction();
                        // ActionType is copied independently of the payloads below. Each payload
                        // is rebuilt whenever its source is non-null, so one action can carry
                        // several payloads. Nothing here checks that the payload present matches
                        // ActionType.
                        oalActionData.ActionType = (DORLERIA.FortisBlue.Server.DataContracts.ProcessActions)actionData.ActionType; //Copies ActionType from Client Data Contract
                        // Email Action Setup
                        if (actionData.EmailData != null) //Copies Email Action
                        {
                            oalActionData.EmailData = new EmailAction();
                            // Addresses is assigned directly rather than rebuilt element by
                            // element. FieldGroupData and FieldIDs further down are handled the
                            // same way.
                            oalActionData.EmailData.Addresses = actionData.EmailData.Addresses;
                            oalActionData.EmailData.WaitUntilEnd = actionData.EmailData.WaitUntilEnd;
                            oalActionData.EmailData.SendOnEachRun = actionData.EmailData.SendOnEachRun;
                            oalActionData.EmailData.FromAddress = actionData.EmailData.FromAddress;
                            oalActionData.EmailData.Message = actionData.EmailData.Message;
                            oalActionData.EmailData.Subject = actionData.EmailData.Subject;
                        }
                        // AddFieldGroup Action Setup
                        if (actionData.FGActionData != null) // Copies Add Field Group Data
                        {
                            oalActionData.FGActionData = new AddFieldGroupAction();
                            oalActionData.FGActionData.FieldGroupIndex = actionData.FGActionData.FieldGroupIndex;
                            oalActionData.FGActionData.FieldGroupData = actionData.FGActionData.FieldGroupData;
                        }
                        // SetData Action Setup
                        if (actionData.SetData != null) // Copies SetData Action Data
                        {
                            oalActionData.SetData = new SetDataAction();
                            oalActionData.SetData.FieldID = actionData.SetData.FieldID;
                            oalActionData.SetData.SetData = actionData.SetData.SetData;
                            oalActionData.SetData.TypeID = actionData.SetData.TypeID;
                        }
                        // MoveAction Action Setup
                        if (actionData.MoveData != null) // Copies Move Action Data
                        {
                            oalActionData.MoveData = new MoveAction();
                            oalActionData.MoveData.ContainerID = actionData.MoveData.ContainerID;
                            oalActionData.MoveData.DatabaseID = actionData.MoveData.DatabaseID;
                        }
                        // Run-query data keeps both the target query and its database together
                        // with the Always and RunForEachResult flags.
                        if (actionData.RunData != null) // Copies Run Query Action Data
                        {
                            oalActionData.RunData = new RunQueryAction();
                            oalActionData.RunData.QueryID = actionData.RunData.QueryID;
                            oalActionData.RunData.DatabaseID = actionData.RunData.DatabaseID;
                            oalActionData.RunData.Always = actionData.RunData.Always;
                            oalActionData.RunData.RunForEachResult = actionData.RunData.RunForEachResult;
                        }
                        if (actionData.DatabaseLookupData != null)
                        {
                            oalActionData.DatabaseLookupData = new DatabaseLookupAction();
                            oalActionData.DatabaseLookupData.FieldIDs = actionData.DatabaseLookupData.FieldIDs;
                            oalActionData.DatabaseLookupData.LookupOption = (DORLERIA.FortisBlue.Server.DataContracts.MultiRecordOption)actionData.DatabaseLookupData.LookupOption;
                        }
                        oalResultType.Actions[actionCount] = oalActionData;
                        actionCount++;
                    }
                }

                //SystemFieldOrder Processing
                if (resultType.SystemFieldsOrder != null)
                {
                    oalResultType.SystemFieldsOrder = new SystemFieldColumn[resultType.SystemFieldsOrder.Length];
                    var systemFieldOrderCount = 0;
                    foreach (var fieldOrder in resultType.SystemFieldsOrder)
                    {
                        // Each name and order pair is rebuilt as a server SystemFieldColumn at the
                        // same index, so the column order sent by the client is kept.
                        oalResultType.SystemFieldsOrder[systemFieldOrderCount] = new SystemFieldColumn() { Name = fieldOrder.Name, Order = fieldOrder.Order };
                        systemFieldOrderCount++;
                    }
                }
                // Folder scope is copied after all nested parts. The finished type is then stored
                // at the current position before the counter advances.
                oalResultType.SearchFolderID = resultType.SearchFolderID;
                oalResultType.SearchSubFolders = resultType.SearchSubFolders;
                oalQuery.ResultTypes[resultTypeCounter] = oalResultType;
                resultTypeCounter++;
            }
            oalQuery.ParentFolderID = query.ParentFolderId;
            oalQuery.SecurityPolicyID = query.SecurityPolicyID;
            oalQuery.Name = query.Name;
            oalQuery.Description = query.Description;
            // The schedule goes through the separate convertToOALTaskSchedule helper instead of an
            // inline copy like the parts above.
            oalQuery.TaskSchedule = convertToOALTaskSchedule(query.TaskSchedule);

            return oalQuery;
        }


        #endregion
    }
}
