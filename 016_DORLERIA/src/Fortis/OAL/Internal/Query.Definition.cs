/*
 * Maps a query definition between its data-contract objects and the rows of the typed dataset
 * typedDS, and builds SQL SELECT text for running it. Reading goes through getResultTypes, which
 * walks the result type rows by position and, for each, gathers select, criteria and sort fields
 * and process actions keyed by that row's result type ID, deserializing action payloads and the
 * system field order from YAXLib XML. Writing goes the other way: updateResultTypes marks every
 * existing row deleted and then addResultTypes re-creates a result type row and its child rows for
 * each definition, validating criteria operators against the field's data type first. The select
 * builders and field helpers decide which columns the current user may view and assemble the
 * SELECT list and FROM clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.Server.DataContracts;
using Microsoft.Win32.TaskScheduler;
using YAXLib;
using QueryDefinition = DORLERIA.FortisBlue.Server.DataContracts.Query;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    public partial class Query : ObjectBase
    {

        /// <summary>
        /// Rebuilds the process actions stored for one result type. Rows are filtered by result
        /// type ID, each row's numeric ActionType is cast to the ProcessActions enum, and its
        /// Action text is deserialized into the payload property matching that type. Returns null,
        /// not an empty array, when the table is empty or no row matches.
        /// </summary>
        private ProcessAction[] getActions(Guid resultTypeID)
        {
            // An empty table makes the filter pointless, so callers get null straight away.
            if (typedDS.FTBQueryActions.Rows.Count == 0)
                return null;

            // Builds a DataTable.Select filter expression of the form column = literal, using the
            // same formatting helpers as the rest of the class so the Guid literal is quoted the
            // way Select expects.
            string where = this.FormatSelectColumnname(typedDS.FTBQueryActions.QueryResultTypeIDColumn.ColumnName) + "=" + FormatLiteral(resultTypeID);
            // Select returns DataRow[], and the cast to the typed row array works because the rows
            // come from the typed FTBQueryActions table.
            QueryDS.FTBQueryActionsRow[] selectRows = (QueryDS.FTBQueryActionsRow[])typedDS.FTBQueryActions.Select(where);
            if (selectRows.Length == 0)
                return null;

            // count indexes pActions in step with the foreach, so the array is filled in the order
            // Select returned the rows.
            int count = 0;
            ProcessAction[] pActions = new ProcessAction[selectRows.Length];
            foreach (QueryDS.FTBQueryActionsRow r in selectRows)
            {
                string action = r.Action;
                pActions[count] = new ProcessAction();
                pActions[count].ActionType = (ProcessActions)r.ActionType;

                // The same three YAXLib settings are used here and in addProcessActions, so text
                // written by one can be read back by the other; with DoNotThrow, YAXLib is asked
                // not to raise exceptions for problems it finds.
                YAXExceptionTypes yAXExcetionType = YAXExceptionTypes.Error;
                YAXExceptionHandlingPolicies yAXExcetionHandling = YAXExceptionHandlingPolicies.DoNotThrow;
                YAXSerializationOptions yAXSerializationOption = YAXSerializationOptions.DontSerializeNullObjects;

                // Each branch fills exactly one payload property of the ProcessAction; the others
                // stay at their defaults.
                if (pActions[count].ActionType == ProcessActions.AddFieldGroupRow)
                {
                    YAXSerializer seri = new YAXSerializer(typeof(AddFieldGroupAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                    pActions[count].FGActionData = (AddFieldGroupAction)seri.Deserialize(action);
                }
                else if (pActions[count].ActionType == ProcessActions.Email)
                {
                    YAXSerializer seri = new YAXSerializer(typeof(EmailAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                    pActions[count].EmailData = (EmailAction)seri.Deserialize(action);
                }
                else if (pActions[count].ActionType == ProcessActions.Move)
                {
                    YAXSerializer seri = new YAXSerializer(typeof(MoveAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                    pActions[count].MoveData = (MoveAction)seri.Deserialize(action);
                }
                else if (pActions[count].ActionType == ProcessActions.RunQuery)
                {
                    YAXSerializer seri = new YAXSerializer(typeof(RunQueryAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                    // Deserialize may return null, which the check below guards against before
                    // touching Prompts.
                    pActions[count].RunData = (RunQueryAction)seri.Deserialize(action);

                    // get back the original prompt fields for this RunQuery since they may differ from the ones that are saved.
                    if (pActions[count].RunData != null
                        && pActions[count].RunData.Prompts != null && pActions[count].RunData.Prompts.PromptFields != null
                        && pActions[count].RunData.Prompts.PromptFields.Length > 0)
                    {
                        // call into core to get the original query prompt fields
                        QueryPrompts queryPrompts
                            = QueryFactory.GetFactory().GetQuery(GetDB(pActions[count].RunData.DatabaseID), pActions[count].RunData.QueryID).GetQueryPrompts();

                        // Each saved prompt field whose ID matches a field of the live query takes
                        // that query's Field object; saved prompts with no match keep the Field
                        // they were stored with. For example, two saved prompts with IDs A and B
                        // against live prompts A and C replace only A.
                        foreach (QueryPromptFields aPromptField in pActions[count].RunData.Prompts.PromptFields)
                        {
                            foreach (QueryPromptFields originalPromptField in queryPrompts.PromptFields)
                            {
                                // Only the first live prompt with a matching ID is used; the break
                                // stops the inner search.
                                if (aPromptField.Field.ID == originalPromptField.Field.ID)
                                {
                                    aPromptField.Field = originalPromptField.Field; // assign back the original field to the run query action prompt field
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (pActions[count].ActionType == ProcessActions.SetData)
                {
                    YAXSerializer seri = new YAXSerializer(typeof(SetDataAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                    pActions[count].SetData = (SetDataAction)seri.Deserialize(action);
                }
                else if (pActions[count].ActionType == ProcessActions.Policy)
                {
                    YAXSerializer seri = new YAXSerializer(typeof(PolicyAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                    pActions[count].PolicyData = (PolicyAction)seri.Deserialize(action);
                }
                else if (pActions[count].ActionType == ProcessActions.Delete)
                {
                    YAXSerializer seri = new YAXSerializer(typeof(DeleteAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                    pActions[count].DeleteData = (DeleteAction)seri.Deserialize(action);
                }
                else if (pActions[count].ActionType == ProcessActions.DatabaseLookupCheckIn)
                {
                    YAXSerializer seri = new YAXSerializer(typeof(DatabaseLookupAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                    pActions[count].DatabaseLookupData = (DatabaseLookupAction)seri.Deserialize(action);
                }
                else
                {
                    // An ActionType value outside the branches above stops the whole read with
                    // OALSafeException rather than leaving a null slot in the array.
                    throw new OALSafeException("There is no such process action in the system");
                }

                count++;
            }
            return pActions;
        }

        /// <summary>
        /// Reads the select field rows of one result type into SelectField objects, copying field
        /// ID, the field group flag and the system column name. Returns null when the table is
        /// empty or no row carries this result type ID.
        /// </summary>
        private SelectField[] getSelectFields(Guid resultTypeID)
        {
            if (typedDS.FTBQuerySelectFields.Rows.Count == 0)
                return null;

            // Same filter shape as in getActions, applied to the select fields table.
            string where = FormatSelectColumnname(typedDS.FTBQuerySelectFields.QueryResultTypeIDColumn.ColumnName) + "=" + FormatLiteral(resultTypeID);
            QueryDS.FTBQuerySelectFieldsRow[] selectRows =
                (QueryDS.FTBQuerySelectFieldsRow[])typedDS.FTBQuerySelectFields.Select(where);
            if (selectRows.Length == 0)
                return null;

            int count = 0;
            SelectField[] fields = new SelectField[selectRows.Length];
            foreach (QueryDS.FTBQuerySelectFieldsRow r in selectRows)
            {
                fields[count] = new SelectField();
                fields[count].FieldID = r.FieldID;
                fields[count].IsFieldGroupField = r.IsFieldGroupField;
                fields[count].SystemFieldColumnName = r.SystemFieldColumnName;
                count++;
            }
            return fields;
        }


        /// <summary>
        /// Works out where the query searches. When search location rows exist, one location is
        /// built per row from its folder and database IDs; otherwise a single location is made from
        /// the first result type row's folder and this query's own database. The fallback needs at
        /// least one result type row, since it indexes FTBQueryResultType[0].
        /// </summary>
        private SearchLocation[] getLocations()
        {
            // check the database location
            int locationCount = 0;
            SearchLocation[] locations = null;
            if (typedDS.FTBQuerySearchLocations.Rows.Count > 0) // currently for federated query
            {
                // The array is sized from the row count, so locationCount never runs past its end.
                locations = new SearchLocation[typedDS.FTBQuerySearchLocations.Rows.Count];
                foreach (QueryDS.FTBQuerySearchLocationsRow r in typedDS.FTBQuerySearchLocations.Rows)
                {
                    locations[locationCount] = new SearchLocation();
                    locations[locationCount].ContainerID = r.FolderID;
                    locations[locationCount].DatabaseID = r.DatabaseID;
                    locationCount++;
                }
            }
            else // normal fortis query
            {
                locations = new SearchLocation[1];
                locations[0] = new SearchLocation();
                QueryDS.FTBQueryResultTypeRow resultTypeRow = typedDS.FTBQueryResultType[0];

                // locationCount is still 0 here, so this writes the single slot created above.
                locations[locationCount].ContainerID = resultTypeRow.QueryFolderID;
                locations[locationCount].DatabaseID = this.DB.ID;
            }
            return locations;
        }

        /// <summary>
        /// Turns every result type row into a QueryType, in ascending Position order rather than
        /// table order, and attaches its child collections and full-text options. The returned
        /// array has one entry per row, including when the table is empty, where it is an empty
        /// array.
        /// </summary>
        private QueryType[] getResultTypes()
        {
            int count = 0;
            QueryType[] resultTypes = new QueryType[typedDS.FTBQueryResultType.Rows.Count];

            // OrderBy is lazy; the foreach below runs it once, and count fills resultTypes in
            // sorted order.
            var rows = typedDS.FTBQueryResultType.OrderBy(n => n.Position);

            foreach (QueryDS.FTBQueryResultTypeRow r in rows)
            {
                // The row's own ID is the key that ties it to its select, criteria, sort and
                // action rows.
                Guid resultTypeID = r.QueryResultTypeID;
                resultTypes[count] = new QueryType();
                resultTypes[count].DatabaseID = r.DataBaseID;
                resultTypes[count].SearchFolderID = r.QueryFolderID;
                resultTypes[count].SearchSubFolders = r.SearchSubFolders;
                resultTypes[count].TypeID = r.TypeID;

                // Each child collection may come back null when the result type has no rows of
                // that kind.
                resultTypes[count].SelectFields = this.getSelectFields(resultTypeID);
                resultTypes[count].CriteriaFields = this.getCriteriaFields(resultTypeID);
                resultTypes[count].SortFields = this.getSortFields(resultTypeID);
                resultTypes[count].Actions = this.getActions(resultTypeID);

                // A null or empty stored order falls back to the fixed default list from
                // getDefaultSystemFieldsOrder.
                if (string.IsNullOrEmpty(r.SystemFieldsOrder))
                {
                    resultTypes[count].SystemFieldsOrder = this.getDefaultSystemFieldsOrder();
                }
                else
                {
                    // Uses YAXLib with its default settings, matching how addResultTypes
                    // serializes this value, so stored text round-trips to the same array type.
                    YAXSerializer seri = new YAXSerializer(typeof(SystemFieldColumn[]));
                    resultTypes[count].SystemFieldsOrder = (SystemFieldColumn[])seri.Deserialize(r.SystemFieldsOrder);
                }

                // convert back to FTOptions for both ft and regular query
                // for regular query, they are all false or empty.
                resultTypes[count].FTOptions = new FTSearchOptions();
                // FTOptions is always created, so callers never see it null; a regular query's row
                // carries false, 0 and empty values here, as written by addResultTypes.
                resultTypes[count].FTOptions.ShowPrompt = r.ShowPrompt;
                resultTypes[count].FTOptions.UseFuzzy = r.UseFuzzy;
                resultTypes[count].FTOptions.FuzzyLevel = r.FuzzyLevel;
                resultTypes[count].FTOptions.Phonic = r.Phonic;
                resultTypes[count].FTOptions.Stemming = r.Stemming;
                resultTypes[count].FTOptions.Synonyms = r.Synonym;
                resultTypes[count].FTOptions.SearchText = r.SearchText;
                // The stored integer operator is cast straight to FTOperators, so it must hold a
                // value of that enum.
                resultTypes[count].FTOptions.SearchOperator = (FTOperators)r.Operator;
                count++;
            }
            return resultTypes;
        }

        // this is because if added new field group field, the current version (4.10) won't add a new entry with this setting.
        private SystemFieldColumn[] getDefaultSystemFieldsOrder()
        {
            // Builds the fixed list of ten system columns. Name, Page Count and Checked Out By get
            // orders 1, 2 and 3 in that sequence; the remaining seven get order 0.
            SystemFieldColumn[] cols = new SystemFieldColumn[10];

            cols[0] = new SystemFieldColumn();
            cols[0].Name = "Name";
            cols[0].Order = 1;

            cols[1] = new SystemFieldColumn();
            cols[1].Name = "Page Count";
            cols[1].Order = 2;

            cols[2] = new SystemFieldColumn();
            cols[2].Name = "Checked Out By";
            cols[2].Order = 3;

            cols[3] = new SystemFieldColumn();
            cols[3].Name = "Date Created";
            cols[3].Order = 0;

            cols[4] = new SystemFieldColumn();
            cols[4].Name = "Date Modified";
            cols[4].Order = 0;

            cols[5] = new SystemFieldColumn();
            cols[5].Name = "Description";
            cols[5].Order = 0;

            cols[6] = new SystemFieldColumn();
            cols[6].Name = "Document ID";
            cols[6].Order = 0;

            cols[7] = new SystemFieldColumn();
            cols[7].Name = "Folder ID";
            cols[7].Order = 0;

            cols[8] = new SystemFieldColumn();
            cols[8].Name = "ID";
            cols[8].Order = 0;

            cols[9] = new SystemFieldColumn();
            cols[9].Name = "Version";
            cols[9].Order = 0;

            return cols;
        }

        /// <summary>
        /// Writes one select field row per SelectField, numbering them 0, 1, 2 in list order and
        /// linking each to resultTypeRow and this query's ObjectID. A null SelectFields list adds
        /// nothing.
        /// </summary>
        private void addSelectFieldRows(DORLERIA.FortisBlue.Server.DataContracts.QueryType queryTypeDefinition, QueryDS.FTBQueryResultTypeRow resultTypeRow)
        {
            if (queryTypeDefinition.SelectFields != null)
            {
                int rowCount = 0;
                foreach (SelectField f in queryTypeDefinition.SelectFields)
                {
                    // The row is given an empty string instead of null for the system column name;
                    // this also changes the caller's SelectField object.
                    if (f.SystemFieldColumnName == null)
                        f.SystemFieldColumnName = "";
                    this.typedDS.FTBQuerySelectFields.AddFTBQuerySelectFieldsRow(rowCount, f.FieldID, resultTypeRow,
                        this.ObjectID, f.IsFieldGroupField, f.SystemFieldColumnName); 
                    rowCount++;
                }
            }
        }

        /// <summary>
        /// Writes one criteria field row per CriteriaField, in list order starting at 0. Each field
        /// is validated against the result type's FortisType before anything is written for it, so
        /// a failing field raises OALSafeException after earlier fields have already been added.
        /// </summary>
        private void addCriteriaFieldRows(DORLERIA.FortisBlue.Server.DataContracts.QueryType queryTypeDefinition, QueryDS.FTBQueryResultTypeRow resultTypeRow)
        {
            if (queryTypeDefinition.CriteriaFields != null)
            {
                int rowCount = 0;
                foreach (CriteriaField f in queryTypeDefinition.CriteriaFields)
                {
                    // openQueryType is called once per field, so the type is looked up again for
                    // every criterion, possibly in another database.
                    validateCriteriaField(f, openQueryType(queryTypeDefinition));

                    // set default values
                    if (f.SystemFieldColumnName == null)
                        f.SystemFieldColumnName = "";

                    if (f.Criteria == null)
                        f.Criteria = "";

                    // A prompt flag without prompt text is cleared, so a stored row never claims a
                    // prompt it cannot show.
                    if (f.Prompt == null || f.Prompt == "")
                        f.HasPrompt = false;

                    // Enum operators are stored as their integer values; the reading side casts
                    // them back.
                    this.typedDS.FTBQueryCriteriaFields.AddFTBQueryCriteriaFieldsRow(rowCount, f.FieldID, resultTypeRow,
                        this.ObjectID, (int)f.SearchOperator, f.Criteria, f.HasPrompt, f.IsFieldGroupField, f.Prompt, f.SystemFieldColumnName,
                        (int)f.ContinuationOperator, f.LeftBracket, f.RightBracket);
                    rowCount++;
                }
            }
        }

        // moved this from query designer. 
        private void validateCriteriaField(CriteriaField field, Guid typeID)
        {
            // Resolves the type by ID in this query's own database and hands off to the overload
            // that does the check.
            validateCriteriaField(field, TypeFactory.GetFactory().GetType(this.DB, typeID));
        }

        /// <summary>
        /// Finds the first field of checkType whose ID matches the criterion and rejects text-only
        /// operators on fields that are not character typed. If no field matches, the criterion
        /// passes without any check.
        /// </summary>
        private void validateCriteriaField(CriteriaField field, FortisType checkType)
        {
            foreach (Field fld in checkType.AllFields)
            {
                if (fld.ID == field.FieldID)
                {
                    bool isCharValueField;
                    // Only these two data type names count as character fields; every other type,
                    // including ones getSysFieldDataType reports as Integer, fails the text
                    // operators.
                    if (fld.DataType == "Character" || fld.DataType == "Unicode Character")
                        isCharValueField = true;
                    else
                        isCharValueField = false;

                    // Like, Contains, BeginsWith, EndsWith and their Not forms each need a
                    // character field and throw with their own localized message text; every other
                    // operator is accepted for any type.
                    switch (field.SearchOperator)
                    {
                        case SearchOperators.Like:
                            if (!isCharValueField)
                                throw new OALSafeException(ResourceMgr.GetInstance().GetText("QueryDesignerErrLikeLocText"));
                            break;
                        case SearchOperators.Contains:
                            if (!isCharValueField)
                                throw new OALSafeException(ResourceMgr.GetInstance().GetText("QueryDesignerErrContainsLocText"));
                            break;
                        case SearchOperators.BeginsWith:
                            if (!isCharValueField)
                                throw new OALSafeException(ResourceMgr.GetInstance().GetText("QueryDesignerErrBeginsLocText"));
                            break;
                        case SearchOperators.EndsWith:
                            if (!isCharValueField)
                                throw new OALSafeException(ResourceMgr.GetInstance().GetText("QueryDesignerErrEndsLocText"));
                            break;
                        case SearchOperators.NotLike:
                            if (!isCharValueField)
                                throw new OALSafeException(ResourceMgr.GetInstance().GetText("QueryDesignerErrNotLikeLocText"));
                            break;
                        case SearchOperators.NotContains:
                            if (!isCharValueField)
                                throw new OALSafeException(ResourceMgr.GetInstance().GetText("QueryDesignerErrNotContainsLocText"));
                            break;
                        case SearchOperators.NotBeginsWith:
                            if (!isCharValueField)
                                throw new OALSafeException(ResourceMgr.GetInstance().GetText("QueryDesignerErrNotBeginsLocText"));
                            break;
                        case SearchOperators.NotEndsWith:
                            if (!isCharValueField)
                                throw new OALSafeException(ResourceMgr.GetInstance().GetText("QueryDesignerErrNotEndsLocText"));
                            break;
                        default:
                            break;
                    }

                    // Stops after the first matching field so a duplicate ID later in AllFields is
                    // never checked.
                    break;
                }
            }
        }

        /// <summary>
        /// Writes one sort field row per SortField, numbered from 0 in list order, carrying the
        /// ascending flag. A null SortFields list writes nothing, and null system column names
        /// become empty strings first.
        /// </summary>
        private void addSortFieldRows(DORLERIA.FortisBlue.Server.DataContracts.QueryType queryTypeDefinition, QueryDS.FTBQueryResultTypeRow resultTypeRow)
        {
            if (queryTypeDefinition.SortFields != null)
            {
                int rowCount = 0;
                foreach (SortField f in queryTypeDefinition.SortFields)
                {
                    if (f.SystemFieldColumnName == null)
                        f.SystemFieldColumnName = "";
                    this.typedDS.FTBQuerySortFields.AddFTBQuerySortFieldsRow(rowCount, f.FieldID, resultTypeRow,
                        this.ObjectID, f.SystemFieldColumnName, f.IsFieldGroupField, f.Ascending); 
                    rowCount++;
                }
            }
        }

        /// <summary>
        /// Serializes each ProcessAction's payload to YAXLib XML and stores it with the action type
        /// as a short, numbered from 0 in list order. getActions reverses this by choosing the
        /// payload type from the stored action type.
        /// </summary>
        private void addProcessActions(DORLERIA.FortisBlue.Server.DataContracts.QueryType queryTypeDefinition, QueryDS.FTBQueryResultTypeRow resultTypeRow)
        {
            if (queryTypeDefinition.Actions != null)
            {
                int count = 0;
                foreach (ProcessAction pa in queryTypeDefinition.Actions)
                {
                    // ser starts empty and is set by exactly one branch before the row is added;
                    // an unknown type throws before any row is written for that action.
                    string ser = "";
                    YAXExceptionTypes yAXExcetionType = YAXExceptionTypes.Error;
                    YAXExceptionHandlingPolicies yAXExcetionHandling = YAXExceptionHandlingPolicies.DoNotThrow;
                    YAXSerializationOptions yAXSerializationOption = YAXSerializationOptions.DontSerializeNullObjects;

                    if (pa.ActionType == ProcessActions.AddFieldGroupRow)
                    {
                        YAXSerializer seri = new YAXSerializer(typeof(AddFieldGroupAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                        ser = seri.Serialize(pa.FGActionData);
                    }
                    else if (pa.ActionType == ProcessActions.Email)
                    {
                        YAXSerializer seri = new YAXSerializer(typeof(EmailAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                        ser = seri.Serialize(pa.EmailData);
                    }
                    else if (pa.ActionType == ProcessActions.Move)
                    {
                        YAXSerializer seri = new YAXSerializer(typeof(MoveAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                        ser = seri.Serialize(pa.MoveData);
                    }
                    else if (pa.ActionType == ProcessActions.RunQuery)
                    {
                        YAXSerializer seri = new YAXSerializer(typeof(RunQueryAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                        ser = seri.Serialize(pa.RunData);
                    }
                    else if (pa.ActionType == ProcessActions.SetData)
                    {
                        YAXSerializer seri = new YAXSerializer(typeof(SetDataAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                        ser = seri.Serialize(pa.SetData);
                    }
                    else if (pa.ActionType == ProcessActions.Delete)
                    {
                        YAXSerializer seri = new YAXSerializer(typeof(DeleteAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                        ser = seri.Serialize(pa.DeleteData);
                    }
                    else if (pa.ActionType == ProcessActions.Policy)
                    {
                        YAXSerializer seri = new YAXSerializer(typeof(PolicyAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                        ser = seri.Serialize(pa.PolicyData);
                    }
                    else if (pa.ActionType == ProcessActions.DatabaseLookupCheckIn)
                    {
                        YAXSerializer seri = new YAXSerializer(typeof(DatabaseLookupAction), yAXExcetionHandling, yAXExcetionType, yAXSerializationOption);
                        ser = seri.Serialize(pa.DatabaseLookupData);
                    }
                    else
                    {
                        throw new OALSafeException("There is no such process action in the system");
                    }
                    // The payload is stored under the row's action type, so a payload property
                    // that does not match ActionType is not saved.
                    this.typedDS.FTBQueryActions.AddFTBQueryActionsRow(count, resultTypeRow,
                        (short)pa.ActionType, ser, this.ObjectID);
                    count++;
                }
            }
        }

        /// <summary>
        /// Adds a result type row and its child rows for each QueryType in the definition. Every
        /// result type gets a fresh Guid, and count, the position in the definition list, is passed
        /// as the second row value. The result type row is created first because each child row is
        /// linked to it.
        /// </summary>
        private void addResultTypes(QueryDefinition queryDefinition, QueryDS.FTBQueryRow queryRow)
        {
            int count = 0;
            foreach (QueryType rt in queryDefinition.ResultTypes)
            {
                // A new ID on every save means result type IDs do not survive an update; children
                // are found again through the row objects, not through the old IDs.
                Guid resultTypeID = Guid.NewGuid();
                QueryDS.FTBQueryResultTypeRow queryTypeRow = null;

                // serialize system field order..
                string systemFieldsOrder = "";
                // A null order is stored as an empty string, which getResultTypes reads back as
                // the default order.
                if(rt.SystemFieldsOrder != null)
                {
                    YAXSerializer seri = new YAXSerializer(typeof(SystemFieldColumn[]));
                    systemFieldsOrder = seri.Serialize(rt.SystemFieldsOrder);
                }

                // With FTOptions set, all full-text settings are stored from it; the fuzzy level
                // is narrowed to short and the operator stored as an int.
                if (rt.FTOptions != null)
                {
                    queryTypeRow = this.typedDS.FTBQueryResultType.AddFTBQueryResultTypeRow(resultTypeID, count, queryRow, rt.DatabaseID, rt.TypeID,
                        rt.SearchFolderID, rt.FTOptions.Stemming, rt.SearchSubFolders, rt.FTOptions.Synonyms,
                        rt.FTOptions.Phonic, rt.FTOptions.UseFuzzy, (short)rt.FTOptions.FuzzyLevel, (int)rt.FTOptions.SearchOperator,
                        rt.FTOptions.SearchText, rt.FTOptions.ShowPrompt, systemFieldsOrder);
                }
                else // this is to add regular query. set values of a normal query
                {
                    // A regular query stores false, 0 and empty text for every full-text column,
                    // which is what getResultTypes turns back into a default-looking FTOptions.
                    queryTypeRow = this.typedDS.FTBQueryResultType.AddFTBQueryResultTypeRow(resultTypeID, count, queryRow, rt.DatabaseID, rt.TypeID,
                          rt.SearchFolderID, false, rt.SearchSubFolders, false, false, false,
                          0, 0, "",
                          false, systemFieldsOrder);
                }

                // The child add methods run in a fixed sequence; criteria validation in the second
                // call can throw after select rows for this result type are already in the
                // dataset.
                this.addSelectFieldRows(rt, queryTypeRow);
                this.addCriteriaFieldRows(rt, queryTypeRow);
                this.addSortFieldRows(rt, queryTypeRow);
                this.addProcessActions(rt, queryTypeRow);

                count++;
            }
        }


        /// <summary>
        /// Replaces the whole stored structure with the new definition: every result type and child
        /// row is marked deleted, then everything is added again from queryDefinition under the
        /// first FTBQuery row. Search location rows are left as they are.
        /// </summary>
        private void updateResultTypes(QueryDefinition queryDefinition)
        {
            // delete all the result types
            foreach (QueryDS.FTBQueryResultTypeRow row in this.typedDS.FTBQueryResultType.Rows)
                row.Delete();

            // delete all the childs
            foreach (QueryDS.FTBQuerySelectFieldsRow row in this.typedDS.FTBQuerySelectFields)
                row.Delete();
            // Child rows are cleared as well as result types, so no select, criteria, sort or
            // action row is left pointing at a deleted result type.
            foreach (QueryDS.FTBQueryCriteriaFieldsRow row in this.typedDS.FTBQueryCriteriaFields)
                row.Delete();
            foreach (QueryDS.FTBQuerySortFieldsRow row in this.typedDS.FTBQuerySortFields)
                row.Delete();
            foreach (QueryDS.FTBQueryActionsRow row in this.typedDS.FTBQueryActions)
                row.Delete();

            // Re-adding after the deletes means the dataset holds the old rows as deleted and the
            // new ones as added, for the data layer to apply together.
            this.addResultTypes(queryDefinition, typedDS.FTBQuery[0]);
        }
        
        /*
        * this function is for Federated search design only
        */
        private void updateResultTypes(FederatedQuery queryDefinition)
        {
            // delete all the result types
            foreach (QueryDS.FTBQueryResultTypeRow row in this.typedDS.FTBQueryResultType.Rows)
                row.Delete();

            // delete all the childs
            foreach (QueryDS.FTBQuerySelectFieldsRow row in this.typedDS.FTBQuerySelectFields.Rows)
                row.Delete();
            // Same clearing as the other overload, walked through each table's Rows collection.
            foreach (QueryDS.FTBQueryCriteriaFieldsRow row in this.typedDS.FTBQueryCriteriaFields.Rows)
                row.Delete();
            foreach (QueryDS.FTBQuerySortFieldsRow row in this.typedDS.FTBQuerySortFields.Rows)
                row.Delete();
            foreach (QueryDS.FTBQueryActionsRow row in this.typedDS.FTBQueryActions.Rows)
                row.Delete();
            // Federated queries also keep their search locations in the dataset, so those rows are
            // cleared and rebuilt too.
            foreach (QueryDS.FTBQuerySearchLocationsRow row in this.typedDS.FTBQuerySearchLocations.Rows)
                row.Delete();
                   
            // since this is a federated search, the searchlocations are definec in the query definition
            this.addResultTypes(queryDefinition, typedDS.FTBQuery[0]);
            // Locations are written after the result types; getLocations later reads them back
            // instead of falling back to the first result type's folder.
            this.addSearchLocations(queryDefinition, typedDS.FTBQuerySearchLocations, typedDS.FTBQuery[0]);
        }

        /// <summary>
        /// Adds one search location row per entry of the definition's Locations, each holding
        /// database ID and container ID under the query row.
        /// </summary>
        private void addSearchLocations(FederatedQuery queryDefinition, QueryDS.FTBQuerySearchLocationsDataTable tbl, QueryDS.FTBQueryRow queryRow)
        {
            foreach (SearchLocation s in queryDefinition.Locations)
                this.typedDS.FTBQuerySearchLocations.AddFTBQuerySearchLocationsRow(
                    queryRow, s.DatabaseID, s.ContainerID);
        }

        /// <summary>
        /// Loads the FortisType of a result type, opening its own database through GetDB when it
        /// differs from this query's DB, and using DB directly when they match.
        /// </summary>
        private FortisType openQueryType(QueryType resultType)
        {
            Database db;
            if (resultType.DatabaseID != DB.ID) // if different database open a different database then
                db = GetDB(resultType.DatabaseID);
            else
                db = DB;

            return TypeFactory.GetFactory().GetType(db, resultType.TypeID);
        }

        /// <summary>
        /// Chooses the folder ID to search, as a string. A result type that asks for subfolders but
        /// names no folder yields an empty string; one with no folder and no subfolder flag uses
        /// the top-level container, taken from Inboxes when isInboxDB is true and from Folder
        /// otherwise; any set folder is returned as is.
        /// </summary>
        private string setSearchFolder(QueryType resultType, FortisType queryType, bool isInboxDB)
        {
            // if it is a federated search with setting to search subfolder is set with no setting for search folder, ignore the search for this database entirely.
            if (resultType.SearchSubFolders && resultType.SearchFolderID == Guid.Empty)
            {
                return "";
            }

            // if full text search on files and there is no setting for search on particular folder, search from the top level folder
            // otherwise, use the setting saved for search folderID.
            if (resultType.SearchFolderID == Guid.Empty)
            {
                ContainerBase rootCon;
                if (isInboxDB)
                    rootCon = new Inboxes(queryType.DB);
                else
                    rootCon = new Folder(queryType.DB);
                Guid topLevelContainer = rootCon.GetTopLevelContainerID();

                return topLevelContainer.ToString();
            }
            else
                return resultType.SearchFolderID.ToString();
        }

        /// <summary>
        /// Gives the criteria data type of a system column by name: String, Guid and DateTime
        /// columns count as Unicode Character, any other found column as Integer, and a name not in
        /// dataColumns yields an empty string. The name match is exact and case-sensitive.
        /// </summary>
        private string getSysFieldDataType(string fieldName, DataColumn[] dataColumns)
        {
            foreach (DataColumn col in dataColumns)
            {
                if (col.ColumnName == fieldName)
                {
                    if ((col.DataType == System.Type.GetType("System.String")) ||
                        (col.DataType == System.Type.GetType("System.Guid")) ||
                        (col.DataType == System.Type.GetType("System.DateTime")))
                    {
                        return "Unicode Character";
                    }
                    else
                    {
                        return "Integer";
                    }
                }
            }

            return "";
        }

        /*
         * Some fields with the same name e.g. ftbdocumentprop4.rating
         * are in different field groups. If you try to get the column name
         * it checks if the ID of two fields are equal and breaks on the
         * first one.
         */
        private string getViewableFieldName(QueryField fld, System.Collections.ArrayList fieldList, DataColumn[] searchableSystemColumns, out string dataType)
        {
            // system fields
            if (fld.FieldID == Guid.Empty)
            {
                // For a system field, a non-blank trimmed column name is returned with its data
                // type. Null columns or a null name return null; a name that trims to empty falls
                // through to the field list search below.
                if (searchableSystemColumns != null && fld.SystemFieldColumnName != null)
                {
                    string sFieldName = fld.SystemFieldColumnName.Trim();
                    if (sFieldName != "")
                    {
                        dataType = getSysFieldDataType(sFieldName, searchableSystemColumns);
                        return sFieldName;
                    }
                }
                else
                {
                    dataType = "";
                    return null;
                }
            }

            // Custom fields are found by ID in fieldList; the first match decides, so a field
            // without View permission returns null even if a later entry has the same ID.
            for (int loop = 0; loop < fieldList.Count; loop++)
            {
                Field fieldsLoopField = (Field)fieldList[loop];

                if (fieldsLoopField.ID == fld.FieldID)
                {
                    if (fieldsLoopField.HasPermission(ACL.Permission.View))
                    {
                        // The returned name is the field's view column name, which is what the
                        // SELECT lists in buildSelect use.
                        dataType = fieldsLoopField.DataType;
                        return fieldsLoopField.ColumnViewName;
                    }

                    dataType = "";
                    return null;
                }
            }

            dataType = "";
            return null;
        }

        /// <summary>
        /// Looks up a field group field of queryType by ID and returns it only when the user has
        /// View permission; an empty ID, a missing field or no permission all give null.
        /// </summary>
        private Field getViewableFieldGroupFld(QueryField fld, FortisType queryType)
        {
            if (fld.FieldID == Guid.Empty)
                return null;

            Field fldGroupfld = queryType.FindFieldGroupField(fld.FieldID);
            if (fldGroupfld != null && fldGroupfld.HasPermission(ACL.Permission.View))
                return fldGroupfld;
            return null;
        }

        /// <summary>
        /// Builds the SELECT list and FROM clause for a result type over queryType's view. Required
        /// columns always come first; then either the viewable non-group select fields, or, with no
        /// select fields set, every viewable field in fieldList. Each column is appended with a
        /// trailing separator and the last two characters are cut off at the end, so at least one
        /// column must be added for that cut to remove only the final separator.
        /// </summary>
        private string buildSelect(QueryType resultType, System.Collections.ArrayList fieldList, DataColumn[] requiredColumns, FortisType queryType, int maxRowCount)
        {
            // used for build the FTS service query result..
            string dataType;
            StringBuilder sqlStmt = new StringBuilder("SELECT ");
            // A maxRowCount of 0 means no TOP clause; for example 50 gives SELECT  TOP 50 followed
            // by the columns.
            if (maxRowCount != 0)
                sqlStmt.Append(" TOP " + maxRowCount + " ");

            foreach (DataColumn col in requiredColumns)
                sqlStmt.Append(FormatColumnname(col.ColumnName) + ", ");

            // if there is no setting with select field, then it has to be a regular non ft query, see if it is after FT queyr parsed
            if (resultType.SelectFields != null)
            {
                foreach (SelectField fld in resultType.SelectFields)
                {
                    // Field group fields are left out of this list; only plain custom fields are
                    // resolved here.
                    if (fld.IsFieldGroupField == false)
                    {
                        // custom field
                        string viewableFld = getViewableFieldName(fld, fieldList, null, out dataType);
                        if (viewableFld != null)
                            sqlStmt.Append(FormatColumnname(viewableFld) + ", ");
                    }
                }
            }
            else /* there is no settings for field groups), then pretty much return all fields the user has access */
            {
                for (int loop = 0; loop < fieldList.Count; loop++)
                {
                    Field fieldsLoopField = (Field)fieldList[loop];
                    if (fieldsLoopField.HasPermission(ACL.Permission.View))
                        sqlStmt.Append(FormatColumnname(fieldsLoopField.ColumnViewName) + ", ");
                }
            }

            // Removes the final comma and space left by the last appended column.
            sqlStmt.Remove(sqlStmt.Length - 2, 2);
            sqlStmt.Append(" FROM " + FormatViewname(queryType.ViewName));
            return sqlStmt.ToString();
        }

        /// <summary>
        /// Builds a SELECT of only the required columns from viewName, always capped: maxRowCount
        /// when non-zero, otherwise 1000 rows. For instance a maxRowCount of 0 with columns A and B
        /// gives SELECT TOP 1000 A, B FROM the view, with names passed through the format helpers.
        /// </summary>
        private string buildSimplePropertySelect(DataColumn[] requiredColumns, int maxRowCount, string viewName)
        {
            StringBuilder sqlStmt = new StringBuilder("SELECT");
            if (maxRowCount != 0)
                sqlStmt.Append(" TOP " + maxRowCount + " ");
            else
                sqlStmt.Append(" TOP 1000 ");

            foreach (DataColumn col in requiredColumns)
                sqlStmt.Append(FormatColumnname(col.ColumnName) + ", ");

            sqlStmt.Remove(sqlStmt.Length - 2, 2);
            sqlStmt.Append(" FROM " + FormatViewname(viewName));
            return sqlStmt.ToString();
        }

        /// <summary>
        /// Builds a SELECT of the required columns from viewName with no TOP clause; maxRowCount
        /// does not change the text. As in the other builders, at least one column is needed before
        /// the trailing separator is removed.
        /// </summary>
        private string buildBasicSelect(DataColumn[] requiredColumns, int maxRowCount, string viewName)
        {
            StringBuilder sqlStmt = new StringBuilder("SELECT ");
            foreach (DataColumn col in requiredColumns)
                sqlStmt.Append(FormatColumnname(col.ColumnName) + ", ");

            sqlStmt.Remove(sqlStmt.Length - 2, 2);

            sqlStmt.Append(" FROM " + FormatViewname(viewName));
            return sqlStmt.ToString();
        }
    }
} 
