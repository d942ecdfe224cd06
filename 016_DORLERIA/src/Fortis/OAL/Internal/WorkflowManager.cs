using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.Util;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// The WorkflowManager class is the manager class for the access to the Workflow business object.
	/// Contains all database accesses for Workflow data.  The class is scoped as internal since it is only
	/// accessed internally from within the OAL by the DataAccess object.
	///
	/// NOTE: When adding a method with database name variables as parameters, these variables should be enclosed in FormatColumnname function.
	/// this function pre-pends the table name to the database name.
	///
	/// </summary>
	public class WorkflowManager : DataAccessBase
	{
		private WorkflowDS typedDS;

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="db">Reference to database object </param>
		internal WorkflowManager(Database db)
			: base(db)
		{
			// NOTE: Set to 'false' if system database is not required
			UseSystemDatabase = true;
			typedDS = new WorkflowDS();
		}

		/// <summary>
		/// Creates new Workflow History Entry
		/// </summary>
		public void CreateWorkflowRunHistoryEntry(WorkflowRunEntry entry)
		{
			// typedDS is shared by every method on this instance. Clearing it first keeps rows
			// from an earlier call from being inserted again.
			typedDS.Clear();

			//This is used to avoid database failure due to empty date-time 
			//variable for StartDateTime and FinishDateTime
			var startDateTime = string.IsNullOrEmpty(entry.StartDateTime) ? 0 : System.Convert.ToInt64(entry.StartDateTime);
			var finishDateTime = string.IsNullOrEmpty(entry.FinishDateTime) ? 0 : System.Convert.ToInt64(entry.FinishDateTime);
			typedDS.FTBWorkflowRunHistory.AddFTBWorkflowRunHistoryRow(entry.GUID,
                                                                     entry.ProcessName,
                                                                     entry.MSMQName,
                                                                     entry.RunType,
                                                                     entry.ManualRunUserName,
                                                                     entry.ScheduleName,
                                                                     entry.ScheduleGUID.ToString(),
                                                                     startDateTime,
                                                                     finishDateTime,
                                                                     entry.VerboseLogFile);
            // Only the single row added above is in the table at this point, because of the Clear
            // at the start.
            InsertDataTableRecords(new DataTable[] { typedDS.FTBWorkflowRunHistory });
		}

        /// <summary>
        /// Update Workflow Run History Entry.
		/// </summary>
        public void UpdateWorkflowRunHistoryEntry(WorkflowRunEntry entry)
		{
			// The typed dataset is reused, so it is cleared before the lookup fills it.
			typedDS.Clear();
            //get matching records for specified Guid
            var dsDataEntryGuid = GetRecords(typedDS.FTBWorkflowRunHistory, new DataColumn[] { typedDS.FTBWorkflowRunHistory.GUIDColumn }, typedDS.FTBWorkflowRunHistory.GUIDColumn, FormatLiteral(entry.GUID));
            // The update is refused unless a row with this GUID exists, so a missing run fails
            // loudly instead of silently updating nothing.
            if (dsDataEntryGuid.Tables[0].Rows.Count == 0)
                throw new Exception("Could not locate workflow run history record");

            // Names and values are paired by index, so every Add to one list must be matched by an
            // Add to the other in the same order.
            var arrColNames = new List<string>();
			var arrColVals = new List<string>();
            //populate the fields that require updating
			if (entry.ProcessName != null)
			{
				arrColNames.Add(typedDS.FTBWorkflowRunHistory.ProcessNameColumn.ColumnName);
				arrColVals.Add(FormatLiteral(entry.ProcessName));
			}
			
            if (entry.MSMQName != null)
			{
				arrColNames.Add(typedDS.FTBWorkflowRunHistory.MSMQNameColumn.ColumnName);
				arrColVals.Add(FormatLiteral(entry.MSMQName));
			}

            if (entry.RunType != null)
            {
                arrColNames.Add(typedDS.FTBWorkflowRunHistory.RunTypeColumn.ColumnName);
                arrColVals.Add(FormatLiteral(entry.RunType));
            }

            if (entry.ManualRunUserName != null)
			{
				arrColNames.Add(typedDS.FTBWorkflowRunHistory.ManualRunUserNameColumn.ColumnName);
                arrColVals.Add(FormatLiteral(entry.ManualRunUserName));
			}
			
            if (entry.ScheduleName != null)
			{
				arrColNames.Add(typedDS.FTBWorkflowRunHistory.ScheduleNameColumn.ColumnName);
				arrColVals.Add(FormatLiteral(entry.ScheduleName));
			}

            // Guid.Empty means "not supplied", so an update can never reset the schedule Guid to
            // the empty value.
            if (entry.ScheduleGUID != Guid.Empty)
			{
				arrColNames.Add(typedDS.FTBWorkflowRunHistory.ScheduleGUIDColumn.ColumnName);
				arrColVals.Add(FormatLiteral(entry.ScheduleGUID));
			}
			
			// Update uses null to mean "leave unchanged", whereas create maps both null and empty
			// to 0. Here an empty string is still written through FormatLiteral.
			if (entry.StartDateTime != null)
			{
				arrColNames.Add(typedDS.FTBWorkflowRunHistory.StartDateTimeColumn.ColumnName);
				arrColVals.Add(FormatLiteral(entry.StartDateTime));
			}
			
			if (entry.FinishDateTime != null)
			{
				arrColNames.Add(typedDS.FTBWorkflowRunHistory.FinishDateTimeColumn.ColumnName);
				arrColVals.Add(FormatLiteral(entry.FinishDateTime));
			}
			
			if (entry.VerboseLogFile != null)
			{
				arrColNames.Add(typedDS.FTBWorkflowRunHistory.VerboseLogFileColumn.ColumnName);
				arrColVals.Add(FormatLiteral(entry.VerboseLogFile));
			}

            //update the data record matching the GUID
            UpdateDataTableRecords(typedDS.FTBWorkflowRunHistory, arrColNames.ToArray(), arrColVals.ToArray(),
                new[] { typedDS.FTBWorkflowRunHistory.GUIDColumn.ColumnName }, new[] { FormatLiteral(entry.GUID) });
		}

		/// <summary>
		/// This method Retrieves Workflow Run History
		/// </summary>
        public WorkflowRunEntry[] GetWorkflowRunHistory(WorkflowSearchFilter filter, Int32 startRow, Int32 pageSize, string sortField, out Int32 count)
		{
            //build array to hold rows
            var historyRows = new List<WorkflowRunEntry>();
            // With no sort field supplied, runs are listed newest start first.
            var sortString = FormatColumnname(typedDS.FTBWorkflowRunHistory.TableName, typedDS.FTBWorkflowRunHistory.StartDateTimeColumn.ColumnName) + " DESC";

            if (!string.IsNullOrEmpty(sortField))
            {
                // The sort field must be exactly a column name, one space, and ASC or DESC. Any
                // other shape is rejected before it reaches the ORDER BY.
                var sortFieldSplit = sortField.Split(new[] { " " }, StringSplitOptions.None);
                if (sortFieldSplit.Length != 2 || (sortFieldSplit[1] != "DESC" && sortFieldSplit[1] != "ASC")
                    || !typedDS.FTBWorkflowRunHistory.Columns.Contains(sortFieldSplit[0]))
                {
                    throw new OALException("Invalid format for sort field.  Format should be: ColumnName ASC|DESC");
                }
                // Only a column name that exists in the typed table gets through, and it is
                // qualified with the table name, so the raw caller text never becomes the sort
                // clause.
                sortString = FormatColumnname(typedDS.FTBWorkflowRunHistory.TableName, sortFieldSplit[0]) + " " + sortFieldSplit[1];
            }

            //Build a list of where clauses to search by
            DataColumn[] matchColumns;
            string[] matchValues, logicalOps, arithmeticOps;
            // The filter arrays come back parallel; GetRows pairs them by index.
            getFilterMatchInfo(filter, out matchColumns, out matchValues, out logicalOps, out arithmeticOps);

            //Make the database call to retrieve rows
            object[][] resultArray = GetRows(typedDS.FTBWorkflowRunHistory, null, matchColumns, matchValues, logicalOps, arithmeticOps, sortString);
            var endRow = resultArray.Length;

            //Return the Count before Build the array for the range of requested rows
            count = resultArray.Length;
            // Paging window is [startRow, endRow). If startRow is past the end, an empty array
            // comes back while count still reports the full total. Example: 25 rows, startRow 20,
            // pageSize 10 gives rows 20 to 24.
            if (startRow <= resultArray.Length)
            {
                //Adjust end row if within the range of available rows
                //Special case: If pageSize is 0, then return all the rows -- 
                // This is required for the Excel exporter
                if (pageSize != 0 && (startRow + pageSize < resultArray.Length))
                {
                    // endRow is only shortened when the page ends inside the result. With 25 rows,
                    // startRow 10 and pageSize 10, endRow becomes 20; with startRow 20 it stays at
                    // 25.
                    endRow = startRow + pageSize;
                }

                //Pack the array with results
                for (var historyRow = startRow; historyRow < endRow; historyRow++)
                {
                    // Column indexes 0 to 9 follow the order of columns returned by GetRows for
                    // this table. Reordering the table's columns would shift every field here. The
                    // two Guid constructors throw if the stored text is not a valid Guid.
                    historyRows.Add(new WorkflowRunEntry
                    {
                        GUID = new Guid(resultArray[historyRow][0].ToString()),
                        ProcessName = resultArray[historyRow][1].ToString(),
                        MSMQName = resultArray[historyRow][2].ToString(),
                        RunType = resultArray[historyRow][3].ToString(),
                        ManualRunUserName = resultArray[historyRow][4].ToString(), 
                        ScheduleName = resultArray[historyRow][5].ToString(),
                        ScheduleGUID = new Guid(resultArray[historyRow][6].ToString()),
                        StartDateTime = resultArray[historyRow][7].ToString(),
                        FinishDateTime = resultArray[historyRow][8].ToString(),
                        VerboseLogFile = resultArray[historyRow][9].ToString()
                    });
                }
            }

            return historyRows.ToArray();
		}	
        
		/// <summary>
		/// This method Deletes Workflow Run History
		/// </summary>
        public void DeleteWorkflowRunHistoryEntry(Guid[] arrRunHistoryGUIDS)
		{
            // Each Guid is deleted with its own call, so a failure partway leaves the earlier
            // deletes in effect. An empty array deletes nothing.
            foreach (var runGuid in arrRunHistoryGUIDS)
            {
                var tnames = new[] { typedDS.FTBWorkflowRunHistory.TableName };
                var matchcolumns = new[] { typedDS.FTBWorkflowRunHistory.GUIDColumn.ColumnName };
                var matchvalues = new[] { FormatLiteral(runGuid) };

                DeleteDataTableRecords(tnames, matchcolumns, matchvalues);
            }
		}


		/// <summary>
		/// Builds a list of where clauses to search by, based on input filters
		///
		/// NOTE: when adding a new field to the filter, add it to this conditional before it is used
		/// </summary>
        private void getFilterMatchInfo(WorkflowSearchFilter filter, out DataColumn[] outMatchColumns, out string[] outMatchValues, out string[] outLogicalOps, out string[] outArithOps)
		{
            var matchColumns = new List<DataColumn>();
			var matchValues = new List<string>();
			var logicalOps = new List<string>();
			var arithmeticOps = new List<string>();

            // The four lists stay parallel: each filter appends exactly one column, operator,
            // value and logical op. Dropping any one of those Adds misaligns the WHERE clause.
            if (filter.GUID != Guid.Empty)
            {
                matchColumns.Add(typedDS.FTBWorkflowRunHistory.GUIDColumn);
                arithmeticOps.Add("=");
                matchValues.Add(FormatLiteral(filter.GUID));
                // Every condition is joined with AND, so each extra filter narrows the result.
                // With no filters set, the lists are empty and all rows are returned.
                logicalOps.Add(Logical.And.ToString());
            }

            if (!string.IsNullOrEmpty(filter.ProcessName))
			{
                matchColumns.Add(typedDS.FTBWorkflowRunHistory.ProcessNameColumn);
				arithmeticOps.Add("LIKE");
				// Text filters are substring matches; the value is wrapped in % for LIKE. Any % or
				// _ typed by the user also acts as a wildcard.
				matchValues.Add(FormatLiteral("%" + filter.ProcessName + "%"));
				logicalOps.Add(Logical.And.ToString());
			}
			
            if (!string.IsNullOrEmpty(filter.ManualRunUserName))
			{
                matchColumns.Add(typedDS.FTBWorkflowRunHistory.ManualRunUserNameColumn);
				arithmeticOps.Add("LIKE");
				matchValues.Add(FormatLiteral("%" + filter.ManualRunUserName + "%"));
				logicalOps.Add(Logical.And.ToString());
			}
			
            if (!string.IsNullOrEmpty(filter.MSMQName))
			{
                matchColumns.Add(typedDS.FTBWorkflowRunHistory.MSMQNameColumn);
				arithmeticOps.Add("LIKE");
				matchValues.Add(FormatLiteral("%" + filter.MSMQName + "%"));
				logicalOps.Add(Logical.And.ToString());
			}
			
            if (!string.IsNullOrEmpty(filter.RunType))
			{
				matchColumns.Add(typedDS.FTBWorkflowRunHistory.RunTypeColumn);
				arithmeticOps.Add("LIKE");
                matchValues.Add(FormatLiteral("%" + filter.RunType + "%"));
				logicalOps.Add(Logical.And.ToString());
			}

            if (filter.ScheduleGUID != Guid.Empty)
			{
				matchColumns.Add(typedDS.FTBWorkflowRunHistory.ScheduleGUIDColumn);
                arithmeticOps.Add("=");
                matchValues.Add(FormatLiteral(filter.ScheduleGUID));
				logicalOps.Add(Logical.And.ToString());
			}
			
            if (!string.IsNullOrEmpty(filter.ScheduleName))
			{
				matchColumns.Add(typedDS.FTBWorkflowRunHistory.ScheduleNameColumn);
                arithmeticOps.Add("LIKE");
				matchValues.Add(FormatLiteral("%" + filter.ScheduleName + "%"));
				logicalOps.Add(Logical.And.ToString());
			}
			
            // The start and end bounds on the same column each add their own condition. Both
            // together form an inclusive range, and either one alone is open-ended.
            if (!string.IsNullOrEmpty(filter.StartDateTimeStart))
			{
                matchColumns.Add(typedDS.FTBWorkflowRunHistory.StartDateTimeColumn);
                arithmeticOps.Add(">=");
                matchValues.Add(FormatLiteral(filter.StartDateTimeStart));
				logicalOps.Add(Logical.And.ToString());
			}
			
            if (!string.IsNullOrEmpty(filter.StartDateTimeEnd))
            {
                matchColumns.Add(typedDS.FTBWorkflowRunHistory.StartDateTimeColumn);
                arithmeticOps.Add("<=");
                matchValues.Add(FormatLiteral(filter.StartDateTimeEnd));
                logicalOps.Add(Logical.And.ToString());
            }

            if (!string.IsNullOrEmpty(filter.FinishDateTimeStart))
            {
                matchColumns.Add(typedDS.FTBWorkflowRunHistory.FinishDateTimeColumn);
                arithmeticOps.Add(">=");
                matchValues.Add(FormatLiteral(filter.FinishDateTimeStart));
                logicalOps.Add(Logical.And.ToString());
            }

            if (!string.IsNullOrEmpty(filter.FinishDateTimeEnd))
            {
                matchColumns.Add(typedDS.FTBWorkflowRunHistory.FinishDateTimeColumn);
                arithmeticOps.Add("<=");
                matchValues.Add(FormatLiteral(filter.FinishDateTimeEnd));
                logicalOps.Add(Logical.And.ToString());
            }
			
            if (!string.IsNullOrEmpty(filter.VerboseLogFile))
			{
                matchColumns.Add(typedDS.FTBWorkflowRunHistory.VerboseLogFileColumn);
				arithmeticOps.Add("LIKE");
                matchValues.Add(FormatLiteral("%" + filter.VerboseLogFile + "%"));
				logicalOps.Add(Logical.And.ToString());
			}

            outMatchColumns = matchColumns.ToArray();
			outMatchValues = matchValues.ToArray();
			outLogicalOps = logicalOps.ToArray();
			outArithOps = arithmeticOps.ToArray();
		}
    }
}
