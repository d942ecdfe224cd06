/*
 * Builds server-side copies of client-side data contracts (queries, task schedules, prompts, page
 * separation modes, annotations, document updates, field group data and capture templates),
 * creating a new object for each value and copying it field by field. createServerFedQuery is the
 * largest path: it walks each location and query type, copies the criteria, select and sort
 * fields, full-text options, actions and system field order, and calls convertToOALTaskSchedule
 * and createServerPrompts for the nested schedule and prompt data. Each method reads only its
 * argument and returns a new graph, so there is no shared state and no call order to keep. Enum
 * values move between the two contract sets by numeric cast, apart from page separation, which is
 * matched by name.
 */
using System;
using System.Security;
using System.ServiceModel;

using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class ServiceOperations
    {
#region Private Helper Methods
        /// <summary>
        /// Converts a client federated query into the server form by building every nested array to
        /// the same length as its source and filling it position by position, so element N of each
        /// output array comes from element N of the input. Query.Locations and query.QueryTypes
        /// must be non-null, because their Length is read with no check; inner arrays such as
        /// criteria, select and sort fields are null-checked one by one.
        /// </summary>
        private static DORLERIA.FortisBlue.Server.DataContracts.FederatedQuery createServerFedQuery(DORLERIA.FortisBlue.DataContracts.FederatedQuery query)
        {
            DORLERIA.FortisBlue.Server.DataContracts.FederatedQuery oalQuery = new DORLERIA.FortisBlue.Server.DataContracts.FederatedQuery();
            // The array is sized exactly to the source, so a query with 3 locations yields
            // SearchLocation slots 0..2, each filled by the loop below with only the database and
            // container IDs.
            oalQuery.Locations = new DORLERIA.FortisBlue.Server.DataContracts.SearchLocation[query.Locations.Length];
            // The manual counter keeps the output index in step with the foreach order; it must be
            // incremented once per element or later slots stay null.
            int locationIndex = 0;

            foreach (DORLERIA.FortisBlue.DataContracts.Location tempLocation in query.Locations)
            {
                oalQuery.Locations[locationIndex] = new DORLERIA.FortisBlue.Server.DataContracts.SearchLocation();
                oalQuery.Locations[locationIndex].DatabaseID = tempLocation.DatabaseID;
                oalQuery.Locations[locationIndex].ContainerID = tempLocation.ContainerID;
                locationIndex++;
            }

            // ResultTypes receives one converted entry per client QueryType, and i is the slot
            // that is written at the end of the loop body.
            oalQuery.ResultTypes = new DORLERIA.FortisBlue.Server.DataContracts.QueryType[query.QueryTypes.Length];

            int i = 0;

            foreach (DORLERIA.FortisBlue.DataContracts.QueryType tempType in query.QueryTypes)
            {
                DORLERIA.FortisBlue.Server.DataContracts.QueryType oalType = new DORLERIA.FortisBlue.Server.DataContracts.QueryType();
                oalType.TypeID = tempType.TypeID;
                oalType.DatabaseID = tempType.DatabaseID;

                // Set to null explicitly so that a query type with no criteria reaches the server
                // with no criteria array rather than an empty one.
                oalType.CriteriaFields = null;

                if (tempType.CriteriaFields != null)
                {
                    oalType.CriteriaFields = new DORLERIA.FortisBlue.Server.DataContracts.CriteriaField[tempType.CriteriaFields.Length];
                    int j = 0;

					foreach (DORLERIA.FortisBlue.DataContracts.CriteriaField field in tempType.CriteriaFields)
					{
						DORLERIA.FortisBlue.Server.DataContracts.CriteriaField oalField = new DORLERIA.FortisBlue.Server.DataContracts.CriteriaField();

						oalField.FieldID = field.FieldID;
						// Enum casts here and below carry the numeric value across, so the server
						// ContinuationOperators and SearchOperators members must share the client
						// enums' underlying numbers for the meaning to survive.
						oalField.ContinuationOperator = (DORLERIA.FortisBlue.Server.DataContracts.ContinuationOperators)field.ContinuationOperator;
						oalField.HasPrompt = field.HasPrompt;
						oalField.IsFieldGroupField = field.IsFieldGroupField;
						oalField.SearchOperator = (DORLERIA.FortisBlue.Server.DataContracts.SearchOperators)field.SearchOperator;
						oalField.SystemFieldColumnName = field.SystemFieldColumnName;
                        oalField.LeftBracket = field.LeftBracket;
                        oalField.RightBracket = field.RightBracket;
                        // Criteria and Prompt are copied as-is; the bracket flags beside them let
                        // grouped conditions keep their nesting on the server.
                        oalField.Criteria = field.Criteria;
                        oalField.Prompt = field.Prompt;
						
						oalType.CriteriaFields[j] = oalField;
						j++;
					}
                }

                // When SelectFields is null the server SelectFields is never assigned and keeps
                // whatever default the new QueryType has.
                if (tempType.SelectFields != null)
                {
                    oalType.SelectFields = new DORLERIA.FortisBlue.Server.DataContracts.SelectField[tempType.SelectFields.Length];
                    int j = 0;

					foreach (DORLERIA.FortisBlue.DataContracts.SelectField field in tempType.SelectFields)
					{
						// A plain base SelectField is created, so only FieldID, IsFieldGroupField
						// and SystemFieldColumnName reach the server, whatever subclass the client
						// sent.
						DORLERIA.FortisBlue.Server.DataContracts.SelectField oalField = new DORLERIA.FortisBlue.Server.DataContracts.SelectField();

                        //since we may get these as decendents of the base class, we need to set the base class properties
						oalField.FieldID = field.FieldID;
						oalField.IsFieldGroupField = field.IsFieldGroupField;
						oalField.SystemFieldColumnName = field.SystemFieldColumnName;

						oalType.SelectFields[j] = oalField;
						j++;
					}
                }
                //---------------
                //sort fields
                //---------------
                if (tempType.SortFields != null)
                {
                    oalType.SortFields = new DORLERIA.FortisBlue.Server.DataContracts.SortField[tempType.SortFields.Length];
                    int j = 0;

                    foreach (DORLERIA.FortisBlue.DataContracts.SortField field in tempType.SortFields)
                    {
                        // Unlike the select fields, sort fields also carry Ascending, which sets
                        // the direction for that column.
                        DORLERIA.FortisBlue.Server.DataContracts.SortField oalField = new DORLERIA.FortisBlue.Server.DataContracts.SortField();

                        //since we may get these as decendents of the base class, we need to set both the base class and the decendent class properties
                        oalField.FieldID = field.FieldID;
                        oalField.IsFieldGroupField = field.IsFieldGroupField;
                        oalField.SystemFieldColumnName = field.SystemFieldColumnName;
                        oalField.Ascending = field.Ascending;

                        oalType.SortFields[j] = oalField;
                        j++;
                    }
                }
                //---------------
                //FT search fields
                //---------------
                if (tempType.FTOptions != null)
                {
                    // Full-text options are copied only when the client supplied them; without
                    // them the server type has no FTOptions object.
                    oalType.FTOptions = new DORLERIA.FortisBlue.Server.DataContracts.FTSearchOptions();

                    oalType.FTOptions.SearchText = tempType.FTOptions.SearchText;
                    oalType.FTOptions.FuzzyLevel = tempType.FTOptions.FuzzyLevel;
                    oalType.FTOptions.UseFuzzy = tempType.FTOptions.UseFuzzy;
                    oalType.FTOptions.Stemming = tempType.FTOptions.Stemming;
                    oalType.FTOptions.Synonyms = tempType.FTOptions.Synonyms;
                    oalType.FTOptions.Phonic = tempType.FTOptions.Phonic;
                    // The client property is named SearchOperators and the server one
                    // SearchOperator; the value is moved by numeric cast into FTOperators.
                    oalType.FTOptions.SearchOperator = (DORLERIA.FortisBlue.Server.DataContracts.FTOperators)tempType.FTOptions.SearchOperators;
                    oalType.FTOptions.ShowPrompt = tempType.FTOptions.ShowPrompt;
                }
                //---------------
                //actions
                //---------------
                if (tempType.Actions != null)
                {
                    // One ProcessAction is produced per client action, in the same order, since
                    // actions are stored by position j.
                    oalType.Actions = new DORLERIA.FortisBlue.Server.DataContracts.ProcessAction[tempType.Actions.Length];
                    int j = 0;

                    foreach (DORLERIA.FortisBlue.DataContracts.ProcessAction action in tempType.Actions)
                    {
                        // Each kind of payload (email, field group, set, move, run, delete,
                        // policy, database lookup) is copied only when it is non-null on the
                        // client action, so a single action keeps exactly the payloads it had and
                        // the server reads ActionType to decide which one applies.
                        DORLERIA.FortisBlue.Server.DataContracts.ProcessAction tempAct = new DORLERIA.FortisBlue.Server.DataContracts.ProcessAction();

                        // ActionType is a numeric cast into ProcessActions, so the two enums'
                        // values must line up.
                        tempAct.ActionType = (DORLERIA.FortisBlue.Server.DataContracts.ProcessActions)action.ActionType;

                        if (action.EmailData != null)
                        {
                            tempAct.EmailData = new DORLERIA.FortisBlue.Server.DataContracts.EmailAction();
                            tempAct.EmailData.Addresses = action.EmailData.Addresses;
                            tempAct.EmailData.WaitUntilEnd = action.EmailData.WaitUntilEnd;
                            tempAct.EmailData.SendOnEachRun = action.EmailData.SendOnEachRun;
                            tempAct.EmailData.FromAddress = action.EmailData.FromAddress;
                            tempAct.EmailData.Message = action.EmailData.Message;
                            tempAct.EmailData.Subject = action.EmailData.Subject;
                        }

                        if (action.FGActionData != null)
                        {
                            tempAct.FGActionData = new DORLERIA.FortisBlue.Server.DataContracts.AddFieldGroupAction();
                            tempAct.FGActionData.FieldGroupIndex = action.FGActionData.FieldGroupIndex;
                            tempAct.FGActionData.FieldGroupData = action.FGActionData.FieldGroupData;
                        }

                        if (action.SetData != null)
                        {
                            tempAct.SetData = new DORLERIA.FortisBlue.Server.DataContracts.SetDataAction();
                            tempAct.SetData.FieldID = action.SetData.FieldID;
                            tempAct.SetData.SetData = action.SetData.SetData;
                            tempAct.SetData.TypeID = action.SetData.TypeID;
                        }

                        if (action.MoveData != null)
                        {
                            tempAct.MoveData = new DORLERIA.FortisBlue.Server.DataContracts.MoveAction();
                            tempAct.MoveData.ContainerID = action.MoveData.ContainerID;
                            tempAct.MoveData.DatabaseID = action.MoveData.DatabaseID;
                        }

                        if (action.RunData != null)
                        {
                            tempAct.RunData = new DORLERIA.FortisBlue.Server.DataContracts.RunQueryAction();
                            tempAct.RunData.QueryID = action.RunData.QueryID;
                            tempAct.RunData.DatabaseID = action.RunData.DatabaseID;
                            tempAct.RunData.Always = action.RunData.Always;
                            tempAct.RunData.RunForEachResult = action.RunData.RunForEachResult;

                            // Prompts are rebuilt with ID and Name copied directly and the fields
                            // built by createServerPrompts, which gives null for an empty list, so
                            // a run action with zero prompt fields ends up with PromptFields null
                            // rather than an empty array.
                            if (action.RunData.Prompts != null)
                            {
                                tempAct.RunData.Prompts = new DORLERIA.FortisBlue.Server.DataContracts.QueryPrompts()
                                {
                                    ID = action.RunData.Prompts.ID,
                                    Name = action.RunData.Prompts.Name,
                                    PromptFields = createServerPrompts(action.RunData.Prompts)
                                };
                            }
                        }

                        if (action.DeleteData != null)
                        {
                            tempAct.DeleteData = new DORLERIA.FortisBlue.Server.DataContracts.DeleteAction();
                            tempAct.DeleteData.DeleteData = action.DeleteData.DeleteData;
                        }

                        if (action.PolicyData != null)
                        {
                            tempAct.PolicyData = new DORLERIA.FortisBlue.Server.DataContracts.PolicyAction();
                            tempAct.PolicyData.SecurityPolicyID = action.PolicyData.SecurityPolicyID;
                        }

                        if (action.DatabaseLookupData != null)
                        {
                            // FieldIDs is assigned directly and LookupOption goes through a
                            // numeric cast into MultiRecordOption.
                            tempAct.DatabaseLookupData = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupAction()
                            {
                                FieldIDs = action.DatabaseLookupData.FieldIDs,
                                LookupOption = (DORLERIA.FortisBlue.Server.DataContracts.MultiRecordOption)action.DatabaseLookupData.LookupOption
                            };
                        }

                        oalType.Actions[j] = tempAct;
                        j++;
                    }
                }
                
                //---------------
                //sys fields order
                //---------------
                if (tempType.SystemFieldsOrder != null)
                {
                    // System field order keeps both Name and Order for each column, so the server
                    // can lay system columns out in the client's chosen sequence.
                    oalType.SystemFieldsOrder = new DORLERIA.FortisBlue.Server.DataContracts.SystemFieldColumn[tempType.SystemFieldsOrder.Length];
                    int j = 0;

                    foreach (DORLERIA.FortisBlue.DataContracts.SystemFieldColumn tempSysOrd in tempType.SystemFieldsOrder)
                    {
                        oalType.SystemFieldsOrder[j] = new DORLERIA.FortisBlue.Server.DataContracts.SystemFieldColumn(){ Name = tempSysOrd.Name, Order = tempSysOrd.Order};
                        j++;
                    }
                }
                // Search folder settings are copied for every query type, whatever other parts
                // were present.
                oalType.SearchFolderID = tempType.SearchFolderID;
                oalType.SearchSubFolders = tempType.SearchSubFolders;

                oalQuery.ResultTypes[i] = oalType;
                i++;
            }

            // The query-level properties are set after all result types are built; ParentFolderId
            // on the client maps to ParentFolderID on the server.
            oalQuery.ParentFolderID = query.ParentFolderId;
            oalQuery.SecurityPolicyID = query.SecurityPolicyID;
            oalQuery.Name = query.Name;
            oalQuery.Description = query.Description;
            oalQuery.Timestamp = query.Timestamp;
            oalQuery.ID = query.ID;
            // A query with no schedule passes null here, and convertToOALTaskSchedule returns null
            // for it.
            oalQuery.TaskSchedule = convertToOALTaskSchedule(query.TaskSchedule);
            oalQuery.StopOnError = query.StopOnError;

            return oalQuery;
        }

        /// <summary>
        /// Returns null for a null schedule; otherwise copies the schedule scalars and rebuilds
        /// each trigger in order, with DaysOfWeek moved by numeric cast into enDaysOfTheWeek. When
        /// Triggers is null the server schedule's Triggers is never assigned.
        /// </summary>
        private static DORLERIA.FortisBlue.Server.DataContracts.TaskSchedule convertToOALTaskSchedule(DORLERIA.FortisBlue.DataContracts.TaskSchedule taskSchedule)
        {
            if (taskSchedule == null)
                return null;

            DORLERIA.FortisBlue.Server.DataContracts.TaskSchedule oalTaskSchedule = new DORLERIA.FortisBlue.Server.DataContracts.TaskSchedule();
            oalTaskSchedule.Name = taskSchedule.Name;
            oalTaskSchedule.TaskID = taskSchedule.TaskID;
            oalTaskSchedule.Enabled = taskSchedule.Enabled;
            oalTaskSchedule.NextRunTime = taskSchedule.NextRunTime;
            oalTaskSchedule.LastRunTime = taskSchedule.LastRunTime;
            oalTaskSchedule.Status = taskSchedule.Status;
            oalTaskSchedule.Action = taskSchedule.Action;

            if (taskSchedule.Triggers != null)
            {
                oalTaskSchedule.Triggers = new DORLERIA.FortisBlue.Server.DataContracts.TaskTrigger[taskSchedule.Triggers.Length];

                int i = 0;
                foreach (DORLERIA.FortisBlue.DataContracts.TaskTrigger trigger in taskSchedule.Triggers)
                {
                    oalTaskSchedule.Triggers[i] = new DORLERIA.FortisBlue.Server.DataContracts.TaskTrigger();
                	// Each trigger is created first and then filled through the array index, so
                	// slot i must be assigned before its properties are set.
                	oalTaskSchedule.Triggers[i].Summary = trigger.Summary;
					oalTaskSchedule.Triggers[i].StartBoundary = trigger.StartBoundary;
					oalTaskSchedule.Triggers[i].EndBoundary = trigger.EndBoundary;
					oalTaskSchedule.Triggers[i].Interval = trigger.Interval;
					oalTaskSchedule.Triggers[i].Duration = trigger.Duration;
					oalTaskSchedule.Triggers[i].DaysOfWeek = (DORLERIA.FortisBlue.Server.DataContracts.enDaysOfTheWeek)trigger.DaysOfWeek;
					oalTaskSchedule.Triggers[i].DayOfMonth = trigger.DayOfMonth;
					oalTaskSchedule.Triggers[i].TriggerType = trigger.TriggerType;
                    i++;
                }
            }
            return oalTaskSchedule;
        }

        /// <summary>
        /// Turns the client prompt fields into a new server array of the same length, copying the
        /// prompt text, result, type data and, when present, a field description. It returns null
        /// when the container is null, its PromptFields is null, or the list is empty: for example,
        /// zero prompt fields gives null, not a zero-length array.
        /// </summary>
        private static DORLERIA.FortisBlue.Server.DataContracts.QueryPromptFields[] createServerPrompts(DORLERIA.FortisBlue.DataContracts.QueryPrompts queryPrompts)
        {
            if (queryPrompts != null && queryPrompts.PromptFields != null && queryPrompts.PromptFields.Length > 0)
            {
                DORLERIA.FortisBlue.Server.DataContracts.QueryPromptFields[] serverPromptFields = new DORLERIA.FortisBlue.Server.DataContracts.QueryPromptFields[queryPrompts.PromptFields.Length];

                for (int x= 0; x < queryPrompts.PromptFields.Length; x++)
                {
                    DORLERIA.FortisBlue.Server.DataContracts.QueryPromptFields aPrompt = new DORLERIA.FortisBlue.Server.DataContracts.QueryPromptFields();

                    aPrompt.PromptResult = queryPrompts.PromptFields[x].PromptResult;
                    aPrompt.PromptString = queryPrompts.PromptFields[x].PromptString;
                    aPrompt.TypeID = queryPrompts.PromptFields[x].TypeID;
                    aPrompt.FullText = queryPrompts.PromptFields[x].FullText;
                    aPrompt.TypeName = queryPrompts.PromptFields[x].TypeName;

                    // The nested Field is rebuilt only when present; without it aPrompt.Field
                    // keeps the new object's default.
                    if (queryPrompts.PromptFields[x].Field != null)
                    {
                        aPrompt.Field = new DORLERIA.FortisBlue.Server.DataContracts.Field();

                        aPrompt.Field.DataType = queryPrompts.PromptFields[x].Field.DataType;
                        aPrompt.Field.ID = queryPrompts.PromptFields[x].Field.ID;
                        aPrompt.Field.Name = queryPrompts.PromptFields[x].Field.Name;
                        aPrompt.Field.FormatMask = queryPrompts.PromptFields[x].Field.FormatMask;
                        aPrompt.Field.PicklistID = queryPrompts.PromptFields[x].Field.PicklistID;
                        aPrompt.Field.ReadOnly = queryPrompts.PromptFields[x].Field.ReadOnly;
                    }
                    serverPromptFields[x] = aPrompt;
                }
                return serverPromptFields;
            }
            else
            {
                return null;
            }       
        }

        /// <summary>
        /// Maps the client page separation mode to the server enum by comparing against each named
        /// member rather than by numeric cast, so the two enums may number their members
        /// differently. For example, Bates maps to Bates, and any value not listed here, such as an
        /// out-of-range number, falls to None.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation ConvertPageSeparationToServer(DORLERIA.FortisBlue.DataContracts.ImportPageSeperation pageSep)
        {
            DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation serverSep;
            
            if(pageSep == DORLERIA.FortisBlue.DataContracts.ImportPageSeperation.None)
            {
                serverSep = DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.None;
            }
            else if(pageSep == DORLERIA.FortisBlue.DataContracts.ImportPageSeperation.ASCIIControlCode)
            {
                serverSep = DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.ASCIIControlCode;
            }
            else if(pageSep == DORLERIA.FortisBlue.DataContracts.ImportPageSeperation.Bates)
            {
                serverSep = DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.Bates;
            }
            else if(pageSep == DORLERIA.FortisBlue.DataContracts.ImportPageSeperation.MultiPageTIFF)
            {
                serverSep = DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.MultiPageTIFF;
            }
            else if(pageSep == DORLERIA.FortisBlue.DataContracts.ImportPageSeperation.MetadataFile)
            {
                serverSep = DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.MetadataFile;
            }
            else
            {
                // None is the fallback, so an unknown client value still produces a valid server
                // value instead of an exception.
                serverSep = DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.None;
            }

            return serverSep;
        }

        /// <summary>
        /// Rebuilds per-page annotation lists, keeping the page number and, for each annotation,
        /// its Data, ID and Timestamp in the original order. Both annos and each entry's
        /// Annotations must be non-null, since their Length is read without a check.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] ConvertWCFAnnotationsToServer(DORLERIA.FortisBlue.DataContracts.PageAnnotations[] annos )
        {
            DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] serverAnnos = new DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[annos.Length];

            int i = 0;
            foreach( DORLERIA.FortisBlue.DataContracts.PageAnnotations anno in annos )
            {
                serverAnnos[i] = new DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations();
                serverAnnos[i].Page = anno.Page;
                // The inner array is sized to the client page's annotation count, for example a
                // page with 2 annotations gives slots 0 and 1.
                serverAnnos[i].Annotations = new DORLERIA.FortisBlue.Server.DataContracts.Annotation[anno.Annotations.Length];

                int j = 0;
                foreach( DORLERIA.FortisBlue.DataContracts.Annotation annot in anno.Annotations )
                {
                    serverAnnos[i].Annotations[j] = new DORLERIA.FortisBlue.Server.DataContracts.Annotation();
                    serverAnnos[i].Annotations[j].Data = annot.Data;
                    serverAnnos[i].Annotations[j].ID = annot.ID;
                    serverAnnos[i].Annotations[j].Timestamp = annot.Timestamp;
                    j++;
                }
                i++;
            }
            return serverAnnos;
        }

        /// <summary>
        /// Builds a server DocumentResults for an update from only the first document in
        /// doc.Documents, together with the database, type and field definitions. Documents must
        /// hold at least one entry, and entries after the first are not carried over.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.DocumentResults convertToOALDocDataForUpdate(DORLERIA.FortisBlue.DataContracts.DocumentResults doc)
        {
            DORLERIA.FortisBlue.Server.DataContracts.Document oalDoc = new DORLERIA.FortisBlue.Server.DataContracts.Document();

            oalDoc.ID = doc.Documents[0].ID;
            oalDoc.Name = doc.Documents[0].Name;
            oalDoc.Description = doc.Documents[0].Description;
            // DateDeleted is converted only for a document marked as deleted, so an undeleted
            // document sends the server Document's default DateDeleted.
            if (doc.Documents[0].MarkedAsDeleted)
            {
                oalDoc.DateDeleted = System.Convert.ToDateTime(doc.Documents[0].DateDeleted);
            }

            oalDoc.MarkedAsDeleted = doc.Documents[0].MarkedAsDeleted;
            oalDoc.SecurityPolicyID = doc.Documents[0].SecurityPolicyID;
            oalDoc.SecurityPolicyName = doc.Documents[0].SecurityPolicyName;
            oalDoc.Timestamp = doc.Documents[0].Timestamp;

            oalDoc.DocumentID = doc.Documents[0].DocumentID;
            oalDoc.FieldData = doc.Documents[0].FieldData;

            // Field group values are copied as name and FieldData pairs, keeping their order.
            if (doc.Documents[0].FieldGroupData != null)
            {
                oalDoc.FieldGroupData = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData[doc.Documents[0].FieldGroupData.Length];

                int i = 0;

                foreach (FieldGroupData fGroup in doc.Documents[0].FieldGroupData)
                {
                    oalDoc.FieldGroupData[i] = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData();
                    oalDoc.FieldGroupData[i].Name = fGroup.Name;
                    oalDoc.FieldGroupData[i].FieldData = fGroup.FieldData;
                    i++;
                }
            }

            //Don't send pages/version info

            DORLERIA.FortisBlue.Server.DataContracts.DocumentResults results = new DORLERIA.FortisBlue.Server.DataContracts.DocumentResults();
            // The result always holds exactly one document, whatever the client sent.
            results.Documents = new DORLERIA.FortisBlue.Server.DataContracts.Document[1];
            results.Documents[0] = oalDoc;
            results.DatabaseID = doc.DatabaseID;
            results.TypeID = doc.TypeID;
            results.TypeName = doc.TypeName;

            // Field group definitions are copied only when present, and each group's Fields must
            // be non-null, since its Length sizes the inner array.
            if (doc.FieldGroups != null)
            {
                results.FieldGroups = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[doc.FieldGroups.Length];

                int i = 0;
                foreach (FieldGroup group in doc.FieldGroups)
                {
                    results.FieldGroups[i] = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroup();
                    results.FieldGroups[i].Name = group.Name;
                    results.FieldGroups[i].Fields = new DORLERIA.FortisBlue.Server.DataContracts.Field[group.Fields.Length];

                    int j = 0;
                    foreach (Field field in group.Fields)
                    {
                        results.FieldGroups[i].Fields[j] = new DORLERIA.FortisBlue.Server.DataContracts.Field();
                        results.FieldGroups[i].Fields[j].DataType = field.DataType;
                        results.FieldGroups[i].Fields[j].FormatMask = field.FormatMask;
                        results.FieldGroups[i].Fields[j].ID = field.ID;
                        results.FieldGroups[i].Fields[j].Name = field.Name;
                        results.FieldGroups[i].Fields[j].PicklistID = field.PicklistID;
                        results.FieldGroups[i].Fields[j].ReadOnly = field.ReadOnly;
                        // Unique is carried along with ReadOnly and the other field attributes, so
                        // the server sees the same constraints the client definition had.
                        results.FieldGroups[i].Fields[j].Unique = field.Unique;
                        j++;
                    }
                    i++;
                }
            }

            // Top-level field definitions are copied the same way as the grouped ones and are left
            // unassigned when the client sends none.
            if (doc.Fields != null)
            {
                results.Fields = new DORLERIA.FortisBlue.Server.DataContracts.Field[doc.Fields.Length];

                int k = 0;
                foreach (Field field in doc.Fields)
                {
                    results.Fields[k] = new DORLERIA.FortisBlue.Server.DataContracts.Field();
                    results.Fields[k].DataType = field.DataType;
                    results.Fields[k].FormatMask = field.FormatMask;
                    results.Fields[k].ID = field.ID;
                    results.Fields[k].Name = field.Name;
                    results.Fields[k].PicklistID = field.PicklistID;
                    results.Fields[k].ReadOnly = field.ReadOnly;
                    results.Fields[k].Unique = field.Unique;
                    k++;
                }
            }

            return results;
        }

        /// <summary>
        /// convert from DataContracts.FieldGroupData array for update from Windows Client
        /// </summary>
        /// <param name="groups">DataContracts.FieldGroupData[] object from client</param>
        /// <returns>Server.DataContracts.FieldGroupData[] object</returns>
        private DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData[] convertToOALFieldGroups(DORLERIA.FortisBlue.DataContracts.FieldGroupData[] groups)
        {
            // A null input gives null, while an empty array gives a new empty array, so callers
            // can tell "no groups sent" from "zero groups".
            if (groups == null)
                return null;

            DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData[] oalGroups = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData[groups.Length];

            int i = 0;

            foreach (DORLERIA.FortisBlue.DataContracts.FieldGroupData group in groups)
            {
                // Only Name and FieldData are carried for each group, in the client's order.
                oalGroups[i] = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData();
                oalGroups[i].Name = group.Name;
                oalGroups[i].FieldData = group.FieldData;

                i++;
            }

            return oalGroups;
        }

        /// <summary>
        /// convert from DataContracts.CaptureTemplate for update and insert from design client
        /// </summary>
        /// <param name="temp">DataContracts.CaptureTemplate object from client</param>
        /// <returns>Server.DataContracts.CaptureTemplate object</returns>
        private DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate convertToOALTemplate(DORLERIA.FortisBlue.DataContracts.CaptureTemplate temp)
        {
            // Copies the template's description, name and IDs, then rebuilds page templates and
            // their zones in order.
            DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate oalTemp = new DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate();

            oalTemp.Description = temp.Description;
            oalTemp.DisplayName = temp.DisplayName;
            oalTemp.TemplateID = temp.TemplateID;
            oalTemp.TypeID = temp.TypeID;
            
            // Page templates are built only when there is at least one; a null or empty list
            // leaves the server PageTemplates unassigned, not set to an empty array.
            if (temp.PageTemplates != null && temp.PageTemplates.Length > 0)
            {
                oalTemp.PageTemplates = new DORLERIA.FortisBlue.Server.DataContracts.PageTemplate[temp.PageTemplates.Length];

                int i = 0;

                foreach (DORLERIA.FortisBlue.DataContracts.PageTemplate page in temp.PageTemplates)
                {
                    DORLERIA.FortisBlue.Server.DataContracts.PageTemplate oalPage = new DORLERIA.FortisBlue.Server.DataContracts.PageTemplate();
                    oalPage.PageNumber = page.PageNumber;
                    // Each page's Zones must be non-null, since its Length sizes the server array;
                    // a page with 4 zones yields server zones 0..3 in the same order.
                    oalPage.Zones = new DORLERIA.FortisBlue.Server.DataContracts.Zone[page.Zones.Length];

                    int j = 0;
                    foreach (DORLERIA.FortisBlue.DataContracts.Zone zone in page.Zones)
                    {
                        DORLERIA.FortisBlue.Server.DataContracts.Zone oalZone = new DORLERIA.FortisBlue.Server.DataContracts.Zone();

                        // All zone settings are copied one to one, covering the recognition type,
                        // the allowed character classes, the position and size, and the target
                        // FieldID.
                        oalZone.ZoneType = zone.ZoneType;
                        oalZone.TextType = zone.TextType;
                        oalZone.ReadInDir = zone.ReadInDir;
                        oalZone.BarCodeType = zone.BarCodeType;
                        oalZone.ZoomToZone = zone.ZoomToZone;
                        oalZone.UpperCase = zone.UpperCase;
                        oalZone.LowerCase = zone.LowerCase;
                        oalZone.Digits = zone.Digits;
                        oalZone.Punctuation = zone.Punctuation;
                        oalZone.Miscellaneous = zone.Miscellaneous;
                        oalZone.AppendData = zone.AppendData;
                        oalZone.HandWritingStyle = zone.HandWritingStyle;
                        oalZone.XPos = zone.XPos;
                        oalZone.YPos = zone.YPos;
                        oalZone.Width = zone.Width;
                        oalZone.Height = zone.Height;
                        // SequenceNumber is set here from the zone's own sequence number, and
                        // this value is the one the server receives.
                        oalZone.SequenceNumber = zone.SequenceNumber;
                        oalZone.FieldID = zone.FieldID;

                        oalPage.Zones[j] = oalZone;
                        j++;
                    }
                    oalTemp.PageTemplates[i] = oalPage;
                    i++;
                }
            }

            return oalTemp;
        }
#endregion
    }
}
