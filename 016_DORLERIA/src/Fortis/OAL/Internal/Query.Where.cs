/*
 * Builds the SQL WHERE clauses for document searches: a simple name-and-date filter, two filters
 * used to pick rows for full-text reindexing by type, and the main clause driven by a saved
 * query's criteria rows. buildWhere walks the criteria rows in order, checks bracket balance and
 * continuation operators, turns each row into a column and a formatted literal through
 * getCriteria, and hands it to addFieldCriteria or addFieldGroupCriteria, which choose comparison,
 * NULL or LIKE SQL through the getAppropriate* helpers. Prompted rows with no value become 1=1 or
 * 1=0 so the surrounding AND/OR logic still holds. Day-only date comparisons are widened to
 * whole-day ranges.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using System.Security.Cryptography;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;
using DataRow = System.Data.DataRow;
using DataRowView = System.Data.DataRowView;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// The query object is used to query for objects and manipulate our custom query objects stored in the system
    /// </summary>
    public partial class Query : ObjectBase
    {
        #region --- Begin Reindex helpers
        /// <summary>
        /// Builds a WHERE clause from up to five optional text filters, each added only when
        /// non-null and non-empty and joined with AND in a fixed order: name, created from, created
        /// to, modified from, modified to. The master and non-zero major version clause is appended
        /// in every case, so the result never ends with a bare "WHERE ". With all five arguments
        /// empty and an admin user the result is "WHERE [MASTER] = 1 AND ([MajorVersion] &lt;&gt;
        /// 0)".
        /// </summary>
        private string buildSimplePropertyWhere(string documentName, string beginCreatedDate, string endCreatedDate, string beginModifiedDate, string endModifiedDate)
        {
            StringBuilder sb;
            bool criteriaStringWritten;
            string criteriaToAppend;

            sb = new StringBuilder();
            // Tracks whether any clause has been written yet, so each later clause knows whether
            // it needs a leading " AND ".
            criteriaStringWritten = false;
            sb.Append("WHERE ");

            if (documentName != null && documentName.Length > 0)
            {
                DocumentDS ds = new DocumentDS();
                // Single quotes in the name are doubled so they stay inside the SQL string
                // literal; for example a'b becomes LIKE '%a''b%', a substring match anywhere in
                // the name.
                criteriaToAppend = FormatColumnname(ds.fvw_DocumentSysColumns.NameColumn.ColumnName) + " LIKE '%" + documentName.Replace("'", "''") + "%'";

                sb.Append(criteriaToAppend);
                criteriaStringWritten = true;
            }

            if (beginCreatedDate != null && beginCreatedDate.Length > 0)
            {
                if (criteriaStringWritten)
                {
                    sb.Append(" AND ");
                }

                DocumentDS ds = new DocumentDS();
                criteriaToAppend = FormatColumnname(ds.fvw_DocumentSysColumns.DateCreatedColumn.ColumnName) + " >= " +
                    DataAccessBase.FormatQueryLiteral(beginCreatedDate, "Date/Time", false);
                sb.Append(criteriaToAppend);
                criteriaStringWritten = true;
            }

            if (endCreatedDate != null && endCreatedDate.Length > 0)
            {
                // The end date is pushed to the last second of its day before comparing, so an end
                // of day D with "<=" still includes documents created late on D instead of only
                // those at exactly midnight.
                endCreatedDate = MoveEndToAlmostMidnight(endCreatedDate);

                if (criteriaStringWritten)
                {
                    sb.Append(" AND ");
                }

                DocumentDS ds = new DocumentDS();
                criteriaToAppend = FormatColumnname(ds.fvw_DocumentSysColumns.DateCreatedColumn.ColumnName) + " <= " +
                    DataAccessBase.FormatQueryLiteral(endCreatedDate, "Date/Time", false);
                sb.Append(criteriaToAppend);
                criteriaStringWritten = true;
            }

            if (beginModifiedDate != null && beginModifiedDate.Length > 0)
            {
                if (criteriaStringWritten)
                {
                    sb.Append(" AND ");
                }

                DocumentDS ds = new DocumentDS();
                // Same shape as the created-date lower bound, but against the modified-date
                // column.
                criteriaToAppend = FormatColumnname(ds.fvw_DocumentSysColumns.DateModifiedColumn.ColumnName) + "  >= " +
                    DataAccessBase.FormatQueryLiteral(beginModifiedDate, "Date/Time", false);
                sb.Append(criteriaToAppend);
                criteriaStringWritten = true;
            }

            if (endModifiedDate != null && endModifiedDate.Length > 0)
            {
                // Widened to the end of the day for the same reason as the created end date.
                endModifiedDate = MoveEndToAlmostMidnight(endModifiedDate);

                if (criteriaStringWritten)
                {
                    sb.Append(" AND ");
                }

                DocumentDS ds = new DocumentDS();
                criteriaToAppend = FormatColumnname(ds.fvw_DocumentSysColumns.DateModifiedColumn.ColumnName) + " <= " +
                    DataAccessBase.FormatQueryLiteral(endModifiedDate, "Date/Time", false);
                sb.Append(criteriaToAppend);
                criteriaStringWritten = true;
            }

            // Only check security if we are not dbo.
            if (!DB.IsUserDBAdmin)
            {
                // The security and version clause always comes last, so it needs " AND " only when
                // a property filter came before it.
                if (criteriaStringWritten)
                {
                    sb.Append(" AND ");
                }

                DocumentDS ds = new DocumentDS();
                // Limits non-admin results to version IDs returned by the view-security subquery;
                // the column name is appended as it stands, without going through
                // FormatColumnname.
                sb.Append(ds.fvw_DocumentSysColumns.VersionIDColumn.ColumnName);                     // Get the DocumentID...
                sb.Append(" IN (");
                sb.Append(SQLHelper.GetDocumentViewSecuritySQL(DB));
                sb.Append(")");
                // Besides security, only master rows with a non-zero major version are kept, the
                // same restriction used in the admin branch.
                sb.Append(" AND [MASTER] = 1 AND ([MajorVersion] <> 0)");
            }
            else
            {
                // The admin branch skips the security subquery but keeps the same master and
                // version restriction.
                if (criteriaStringWritten)
                {
                    sb.Append(" AND ");
                }

                sb.Append("[MASTER] = 1 AND ([MajorVersion] <> 0)");
            }

            return sb.ToString();
        } // buildSimplePropertyWhere(string documentName, string beginCreatedDate, string endCreatedDate, string beginModifiedDate, string endModifiedDate)

        /// <summary>
        /// Selects every document of one type that is eligible for full-text reindexing, with no
        /// date limit.
        /// </summary>
        private string buildFTReIndexWhere(Guid typeID)
        {
            StringBuilder sb;
            string criteriaToAppend;

            sb = new StringBuilder();
            sb.Append("WHERE ");

            DocumentDS ds = new DocumentDS();

            // The type ID is compared through FormatLiteral so the Guid is written as a literal
            // the query text can use.
            criteriaToAppend = FormatColumnname(ds.fvw_DocumentSysColumns.TypeIDColumn.ColumnName) + " = " +
                FormatLiteral(typeID);
            sb.Append(criteriaToAppend);
            sb.Append(" AND ");

            // SQL binds AND tighter than OR, so this reads as (master with non-zero major version)
            // OR (non-zero major version with zero minor version), the second part also admitting
            // non-master whole-number versions.
            sb.Append("([MASTER] = 1 AND [MajorVersion] <> 0 OR ([MajorVersion] <> 0 AND [MinorVersion] = 0))");

            return sb.ToString();
        } // buildFTReIndexWhere(Guid typeID)

        /// <summary>
        /// Like the single-argument overload, but limited to documents modified or created after
        /// lastRun, so repeated reindex runs only pick up rows changed since the previous run.
        /// </summary>
        private string buildFTReIndexWhere(Guid typeID, DateTime lastRun)
        {
            StringBuilder sb;
            string criteriaToAppend;

            sb = new StringBuilder();
            sb.Append("WHERE ");

            DocumentDS ds = new DocumentDS();

            criteriaToAppend = FormatColumnname(ds.fvw_DocumentSysColumns.TypeIDColumn.ColumnName) + " = " +
                FormatLiteral(typeID);
            sb.Append(criteriaToAppend);

            // Formatted once and reused for both date comparisons, so both sides compare against
            // the same text.
            var lastRunLiteral = FormatLiteral(lastRun);

            // services can be modified this is sloppy but safe
            sb.Append(" AND ([DATEMODIFIED] >  ");
            // Either a newer modified date or a newer created date qualifies a row; the OR is kept
            // inside its own parentheses so it does not mix with the version test that follows.
            sb.Append(lastRunLiteral);
            sb.Append("or [DATECREATED] > ");
            sb.Append(lastRunLiteral); 
            sb.Append(") AND");

            // Same version restriction as the overload without lastRun.
            sb.Append("([MASTER] = 1 AND [MajorVersion] <> 0 OR ([MajorVersion] <> 0 AND [MinorVersion] = 0))");

            return sb.ToString();
        } // buildFTReIndexWhere(Guid typid, DateTime lastRun)

        /// <summary>
        /// Parses a date string and adds 23 hours, 59 minutes and 59 seconds. For a day D at 00:00
        /// the result is D at 23:59:59, written in the sortable "s" pattern yyyy-MM-ddTHH:mm:ss. A
        /// value that already carries a time of day is shifted by the same amount, not clamped to
        /// that day's end. DateTime.Parse throws on text it cannot read.
        /// </summary>
        private string MoveEndToAlmostMidnight(string date)
        {
            DateTime tempDate;

            tempDate = DateTime.Parse(date);
            tempDate = tempDate.AddHours(23);
            tempDate = tempDate.AddMinutes(59);
            tempDate = tempDate.AddSeconds(59);
            return tempDate.ToString("s");
        }
        #endregion --- End Reindex helpers

        #region --- Begin helpers

        /// <summary>
        /// Maps the plain comparison operators to SQL text; any other operator, such as Contains or
        /// Empty, yields an empty string, so those must be routed to the getAppropriate* helpers
        /// before this is reached.
        /// </summary>
        private string getSearchOperator(SearchOperators op)
        {
            switch (op)
            {
                case SearchOperators.Equals:
                    return "=";

                case SearchOperators.NotEquals:
                    return "<>";

                case SearchOperators.GT:
                    return ">";

                case SearchOperators.LT:
                    return "<";

                case SearchOperators.GTE:
                    return ">=";

                case SearchOperators.LTE:
                    return "<=";

                case SearchOperators.Like:
                    return "LIKE";

                case SearchOperators.NotLike:
                    return "NOT LIKE";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the formatted literal for one criteria row and reports through skipCriteriaRow
        /// whether the row should be dropped. A prompted row takes its value from getPromptValue;
        /// an empty or null prompt value returns "" with skipCriteriaRow set. A non-prompted row
        /// always formats its stored Criteria text.
        /// </summary>
        private string getCriteria(CriteriaField field, QueryPromptFields[] promptFields, string dataType, FortisType queryType, out bool skipCriteriaRow)
        {
            bool isSystemDate = false;
            string val;

            // A date criteria is treated as a system date only when its text begins with
            // DataAccessBase.systemDateString and the matching field in the query type is marked
            // "User Provided"; that flag is passed to FormatQueryLiteral for both prompted and
            // stored values.
            if (dataType == "Date" || dataType == "Date/Time")
            {
                if (field.Criteria.StartsWith(DataAccessBase.systemDateString))
                {
                    // The lookup may return null or a non-Field entry; the as cast keeps either
                    // case from throwing and simply leaves isSystemDate false.
                    Field fld = queryType.Fields[field.FieldID] as Field;

                    if (fld != null && fld.InputSource == "User Provided")
                    {
                        isSystemDate = true;
                    }
                }
            }

            if (field.HasPrompt)
            {
                val = getPromptValue(field, promptFields, queryType);

                if (val == null || val == "")
                {
                    // this prompt doesn't have a value, and neither does any following prompt, so we need to 
                    // build the rest of the query without this (and the following) criteria
                    skipCriteriaRow = true;
                    return "";
                }
                else
                {
                    skipCriteriaRow = false;
                    // Prompt values are formatted with the same data type rules as stored
                    // criteria, so later code can treat both the same way.
                    return DataAccessBase.FormatQueryLiteral(val, dataType, isSystemDate);
                }
            }
            else
            {
                skipCriteriaRow = false;
                return DataAccessBase.FormatQueryLiteral(field.Criteria, dataType, isSystemDate);
            }
        }

        /// <summary>
        /// Returns a condition that leaves the surrounding expression unchanged under the given
        /// operator: under OR a false term (1=0) adds no matches, under AND a true term (1=1)
        /// removes none. For "A OR &lt;skipped&gt;" the result is "A OR 1=0", which matches exactly
        /// what A alone matches.
        /// </summary>
        private string getSkippedCriteria(ContinuationOperators continuation)
        {
            switch (continuation)
            {
                case ContinuationOperators.Or:
                    // there is already an OR, foce this side to be false
                    return "1=0";

                case ContinuationOperators.And:
                    return "1=1";

                case ContinuationOperators.NULL:
                    // don't allow them to terminate the query when there are still criteria left even when skipping
                    // really it should be an error and be disallowed
                    return "1=1";

                default:
                    // Any operator outside Or, And and NULL is rejected rather than producing a
                    // guessed condition.
                    throw new OALSafeException("Encountered an invalid continuation operator");
            }
        }

        /// <summary>
        /// Builds the criteria WHERE clause in one pass over resultType.CriteriaFields. Each row
        /// adds its left brackets, a condition (or a neutral skip condition), its right brackets
        /// and its continuation operator. Afterwards the trailing operator is removed, the outer
        /// parenthesis is closed and the master restriction is added. For rows "A AND", "B" with no
        /// prompts the text is " WHERE (A AND B) AND [MASTER] = 1 ".
        /// </summary>
        private string buildWhere(QueryType resultType, ArrayList fieldList, DataColumn[] searchableSystemColumns, FortisType queryType, QueryPromptFields[] promptFields, bool skipCheckedOutDocs)
        {
            string dataType;
            // True when the last row written was followed by an AND or OR, meaning another row is
            // expected and a trailing operator may need stripping.
            bool dataSpecified = false;
            bool criteriaStringWritten = false;
            // The most recent row whose condition or skip was written; the skip logic reads its
            // continuation operator to choose 1=1 or 1=0.
            CriteriaField lastFldWritten = null;
            StringBuilder sb = new StringBuilder();
            CriteriaField subsequentField;
            // Running count of open parentheses across rows; checked after each row and again at
            // the end.
            int bracketDepth = 0;

            if (resultType.CriteriaFields != null)
            {
                for (int i = 0; i < resultType.CriteriaFields.Length; i++)                  // for each criteria field
                {
                    var criteriaFld = resultType.CriteriaFields[i];
                    // Each row is validated against the query type before any of its text is used.
                    validateCriteriaField(criteriaFld, queryType);
                    if (criteriaFld.LeftBracket == null)
                    {
                        // "" is needed for later string concatenation
                        criteriaFld.LeftBracket = "";
                    }

                    if (criteriaFld.RightBracket == null)
                    {
                        // "" is needed for later string concatenation
                        criteriaFld.RightBracket = "";
                    }

                    // brackets may only hold parentheses and must never close more than has been opened
                    bracketDepth += countBrackets(criteriaFld.LeftBracket, '(');
                    // Worked example: rows with brackets "(" / "" then "" / ")" go to depth 1 then
                    // 0 and pass; a row whose right bracket ")" comes before any "(" drops the
                    // depth to -1 and throws at once.
                    bracketDepth -= countBrackets(criteriaFld.RightBracket, ')');
                    if (bracketDepth < 0)
                    {
                        throw new OALSafeException("Encountered unbalanced brackets in the criteria");
                    }

                    Field fieldGroupField = null;

                    // figure out what field we need to be able to continue
                    string fldToAppend;
                    if (criteriaFld.IsFieldGroupField)
                    {
                        // Field group rows resolve to a viewable field of the group; a null result
                        // falls through to the permission error below.
                        fieldGroupField = getViewableFieldGroupFld(criteriaFld, queryType);
                        fldToAppend = fieldGroupField != null ? fieldGroupField.Name : null;
                        // A field group row is never a system column, so the system column name is
                        // cleared; with an empty FieldID this makes the check below report the
                        // missing ID.
                        criteriaFld.SystemFieldColumnName = (string)null;
                        dataType = fieldGroupField != null ? fieldGroupField.DataType : "";

                        if (i + 1 < resultType.CriteriaFields.Length)
                        {
                            // get the next criteria in the list.  this is needed to figure out
                            // the ordering of bracketing for the field group criteria
                            subsequentField = resultType.CriteriaFields[i + 1];
                        }
                        else
                        {
                            subsequentField = null;
                        }
                    }
                    else
                    {
                        // get the field name
                        fldToAppend = getViewableFieldName(criteriaFld, fieldList, searchableSystemColumns, out dataType);
                        subsequentField = null;
                    }

                    // if we couldn't find the field, its a permissions issue
                    if (fldToAppend == null)
                    {
                        // unexpected state! the field id wasn't set, and the sys col wan't found either?!
                        if (criteriaFld.FieldID == Guid.Empty)
                        {
                            // A row with neither a field ID nor a system column name gets its own
                            // error; every other unresolved row is treated as lacking view
                            // permission.
                            if (criteriaFld.SystemFieldColumnName == null || criteriaFld.SystemFieldColumnName == "")
                            {
                                throw new OALException(ObjectBase.rsMgr.GetText("NoIDNameOnCriteriaField"));
                            }
                        }

                        throw new OALException(ObjectBase.rsMgr.GetText("NoViewPermOnCriteriaField"));
                    }


                    // this flag tells us whether we need to skip this criteria
                    // this happens if a prompt does not have any input value
                    bool skipThisCriteria = false;

                    // contains either the prompt value or the actual value from criteria
                    string criteriaToAppend = "";


                    // Empty and NotEmpty need no value, so criteriaToAppend stays "" for them and
                    // skipThisCriteria stays false even when the row has a prompt.
                    if (criteriaFld.SearchOperator != SearchOperators.Empty && criteriaFld.SearchOperator != SearchOperators.NotEmpty)        // if the criteria field isn't an "empty" searchop
                    {
                        criteriaToAppend = getCriteria(criteriaFld, promptFields, dataType, queryType, out skipThisCriteria);
                    }

                    if (!criteriaStringWritten)
                    {
                        // its the first time, no brackets need to be counted
                        sb.Append(" WHERE (");
                        // The opening parenthesis written here is closed only once, after all
                        // rows, by the ") AND [MASTER] = 1 " text.
                        criteriaStringWritten = true;
                    }
                    else if (!dataSpecified)
                    {
                        // Data had to have been writted before when not the first one
                        throw new OALException(ObjectBase.rsMgr.GetText("NoContinuationOperator"));
                    }

                    // we only need to do work in this statement if we're not skipping this criteria
                    if (!skipThisCriteria)
                    {
                        // check if its a fieldgroup item
                        if (criteriaFld.IsFieldGroupField)
                        {
                            // append criteria from USRFG
                            sb.Append(criteriaFld.LeftBracket);
                            // lastFldWritten and subsequentField let the helper decide whether to
                            // open and close the group's IN subquery around this condition.
                            sb.Append(addFieldGroupCriteria(queryType, fieldGroupField, criteriaFld, lastFldWritten, subsequentField, criteriaToAppend));
                            sb.Append(criteriaFld.RightBracket);
                        }
                        else	// its a regular field, or sys col
                        {
                            // The type field is looked up again here only to check its input
                            // source for recipient-list handling.
                            Field fld = queryType.FindField(criteriaFld.FieldID);                   // pull the fortistype field associated with this FieldID on the criteria row
                            bool fieldIsEmail = fld != null && ((fld.InputSource == "MSG - Recipients: To") || (fld.InputSource == "MSG - Recipients: CC")
                                || (fld.InputSource == "MSG - Recipients: BCC") || (fld.InputSource == "MSG - Recipients: All"));

                            // handle the first first which is an attempt to support date operators not acutally supported by the db
                            if (dataType == "Date" && criteriaFld.SearchOperator == SearchOperators.Equals)
                            {
                                // The formatted literal is unwrapped from its single quotes and
                                // reparsed, then truncated to midnight. For D at 14:30 with Equals
                                // the result is "(col >= 'D T00:00:00' AND col < 'D+1
                                // T00:00:00')", matching any time on day D.
                                DateTime startDate = DateTime.Parse(criteriaToAppend.Trim('\''));
                                startDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0);

                                // now change the start date!
                                DateTime endDate = startDate.AddDays(1);

                                criteriaToAppend = "'" + startDate.ToString("s") + "'";
                                string criteriaToAppendEnd = "'" + endDate.ToString("s") + "'";

                                string fldToProcess = "(" + addFieldCriteria(criteriaFld, fldToAppend, fieldList, SearchOperators.GTE, criteriaToAppend);
                                // Both halves go through addFieldCriteria with explicit operators,
                                // so the column name is formatted the same way as in the default
                                // path.
                                fldToProcess += " AND " + addFieldCriteria(criteriaFld, fldToAppend, fieldList, SearchOperators.LT, criteriaToAppendEnd) + ")";

                                // do conversion on criteraToAppend to proper add a day
                                sb.Append(criteriaFld.LeftBracket);
                                sb.Append(fldToProcess);
                                sb.Append(criteriaFld.RightBracket);
                            }
                            else if (dataType == "Date" && criteriaFld.SearchOperator == SearchOperators.NotEquals)
                            {
                                // NotEquals is the complement of the Equals range: values before
                                // the start of day D or from the start of D+1 onward, joined with
                                // OR.
                                DateTime startDate = DateTime.Parse(criteriaToAppend.Trim('\''));
                                startDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0);

                                // now change the start date!
                                DateTime endDate = startDate.AddDays(1);

                                criteriaToAppend = "'" + startDate.ToString("s") + "'";
                                string criteriaToAppendEnd = "'" + endDate.ToString("s") + "'";

                                string fldToProcess = "(" + addFieldCriteria(criteriaFld, fldToAppend, fieldList, SearchOperators.LT, criteriaToAppend);
                                fldToProcess += " OR " + addFieldCriteria(criteriaFld, fldToAppend, fieldList, SearchOperators.GTE, criteriaToAppendEnd) + ")";

                                // do conversion on criteraToAppend to proper add a day
                                sb.Append(criteriaFld.LeftBracket);
                                sb.Append(fldToProcess);
                                sb.Append(criteriaFld.RightBracket);
                            }
                            else if (dataType == "Date" && criteriaFld.SearchOperator == SearchOperators.LTE)
                            {
                                // LTE adds a day first and then truncates, so "<= D" becomes "<
                                // D+1 at 00:00" and includes every time during day D.
                                DateTime startDate = DateTime.Parse(criteriaToAppend.Trim('\'')).AddDays(1);
                                startDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0);
                                string criteriaToAppendEnd = "'" + startDate.ToString("s") + "'";

                                string fldToProcess = "(" + addFieldCriteria(criteriaFld, fldToAppend, fieldList, SearchOperators.LT, criteriaToAppendEnd) + ")";

                                // do conversion on criteraToAppend to proper add a day
                                sb.Append(criteriaFld.LeftBracket);
                                sb.Append(fldToProcess);
                                sb.Append(criteriaFld.RightBracket);
                            }
                            else if (dataType == "Date" && criteriaFld.SearchOperator == SearchOperators.GTE)
                            {
                                // GTE only truncates to midnight, so ">= D at 14:30" still matches
                                // earlier times on day D.
                                DateTime startDate = DateTime.Parse(criteriaToAppend.Trim('\''));
                                startDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0);

                                string criteriaToAppendStart = "'" + startDate.ToString("s") + "'";

                                string fldToProcess = "(" + addFieldCriteria(criteriaFld, fldToAppend, fieldList, SearchOperators.GTE, criteriaToAppendStart) + ")";

                                sb.Append(criteriaFld.LeftBracket);
                                sb.Append(fldToProcess);
                                sb.Append(criteriaFld.RightBracket);
                            }

                            // special case for the only datatype currently supporting contains w/ = operator
                            else if (fieldIsEmail && criteriaFld.SearchOperator == SearchOperators.Equals)
                            {
                                // lets go ahead and remove "s since we're adding them on the case statements we need to
                                criteriaToAppend = criteriaToAppend.Trim(new Char[] { ';', '\'' });

                                // match the address when it is the only, the first, a middle or the last entry of the recipient list
                                string drescendedCriteria = "(" + addFieldCriteria(criteriaFld, fldToAppend, fieldList, criteriaFld.SearchOperator, FormatLiteral(criteriaToAppend));
                                drescendedCriteria += " OR " + addFieldCriteria(criteriaFld, fldToAppend, fieldList, SearchOperators.BeginsWith, FormatLiteral(criteriaToAppend + ";"));
                                drescendedCriteria += " OR " + addFieldCriteria(criteriaFld, fldToAppend, fieldList, SearchOperators.Contains, FormatLiteral(";" + criteriaToAppend + ";"));
                                drescendedCriteria += " OR " + addFieldCriteria(criteriaFld, fldToAppend, fieldList, SearchOperators.EndsWith, FormatLiteral(";" + criteriaToAppend)) + ")";

                                sb.Append(criteriaFld.LeftBracket);
                                sb.Append(drescendedCriteria);
                                sb.Append(criteriaFld.RightBracket);
                            }
                            else	// we're not parsing any special cases
                            {
                                sb.Append(criteriaFld.LeftBracket);
                                // All other operators, including Empty and NotEmpty with their ""
                                // value, are handled by addFieldCriteria.
                                sb.Append(addFieldCriteria(criteriaFld, fldToAppend, fieldList, criteriaFld.SearchOperator, criteriaToAppend));
                                sb.Append(criteriaFld.RightBracket);
                            }
                        }

                        // we are done, keep track of what this criteria column was for next iteration
                        lastFldWritten = criteriaFld;
                    }
                    else	// we are skipping this criteria
                    {
                        // append an operator that will work for continuity of skipped criteria
                        sb.Append(criteriaFld.LeftBracket);

                        // check if its the first row
                        if (lastFldWritten == null || criteriaFld.LeftBracket.Length > criteriaFld.RightBracket.Length)
                        {
                            // skip criteria everytime until there is a row
                            sb.Append(getSkippedCriteria(criteriaFld.ContinuationOperator));
                        }
                        else if (lastFldWritten.ContinuationOperator != criteriaFld.ContinuationOperator && criteriaFld.ContinuationOperator != ContinuationOperators.NULL)
                        {
                            // if the continuation operators are different, kill this whole query
                            sb.Append(getSkippedCriteria(ContinuationOperators.And));
                        }
                        else // skip the criteria with no regard for order of operation
                        {
                            // Otherwise the operator that joins the previous row to this one
                            // decides: after "A AND" the skip is 1=1, after "A OR" it is 1=0.
                            sb.Append(getSkippedCriteria(lastFldWritten.ContinuationOperator));
                        }

                        // if this was a field group field, we need to close out the subquery as well as set up for the next pass
                        if (criteriaFld.IsFieldGroupField)
                        {
                            // we have 2 scenarios here:
                            // 1. It matched the FldGrp we were writing - we need to close the subquery
                            // 2. It doesn't mactch the FldGrp we were writing - no need to close the subquery

                            if (isMatchingFldGroup(queryType, lastFldWritten, fieldGroupField.FieldGroupID))
                            {
                                if (!isMatchingFldGroup(queryType, subsequentField, fieldGroupField.FieldGroupID))
                                {
                                    sb.Append(")");
                                    lastFldWritten = null;  // makes the getSkippedCriteria at next iteration safe
                                }
                                else
                                {
                                    // its a field group field that did skip we need to save that we skipped it
                                    lastFldWritten = criteriaFld;
                                }
                            }
                            else
                            {
                                lastFldWritten = null;  // makes the getSkippedCriteria at next iteration safe
                            }
                        }
                        else	// not a field group field
                        {
                            // append the criteria field 
                            lastFldWritten = criteriaFld;
                        }

                        // Right brackets are written even for skipped rows, which keeps the
                        // bracket count taken earlier in line with the text.
                        sb.Append(criteriaFld.RightBracket);
                    }

                    // A NULL continuation writes no operator and clears dataSpecified, so any
                    // further row throws NoContinuationOperator; NULL is therefore only usable on
                    // the last row.
                    if (criteriaFld.ContinuationOperator != ContinuationOperators.NULL)
                    {
                        dataSpecified = true;
                        // The enum name is upper-cased, so Or becomes " OR " and And becomes " AND
                        // ".
                        sb.Append(" " + criteriaFld.ContinuationOperator.ToString().ToUpper() + " ");
                    }
                    else
                    {
                        dataSpecified = false;
                    }
                }
            }

            // Rows can pass the per-row check while still leaving parentheses open, so the total
            // must reach zero once all rows are written.
            if (bracketDepth != 0)
            {
                throw new OALSafeException("Encountered unbalanced brackets in the criteria");
            }

            if (dataSpecified)
            {
                // Each continuation is written as the upper-cased operator name padded with one
                // space on each side, so " AND " is 3 + 2 = 5 characters and " OR " is 2 + 2 = 4.
                // This strips the operator that follows the last row, because the closing text
                // appended below must not follow a dangling AND/OR. The width is taken from the
                // last criteria row, whose operator is the one that was written last.
                int stringWitdth = resultType.CriteriaFields[resultType.CriteriaFields.Length - 1].ContinuationOperator.ToString().Length + 2;
                // The width is read from the last criteria row only; this removes the right text
                // because any row before it with a NULL operator would have thrown already.
                sb.Remove(sb.Length - stringWitdth, stringWitdth);
            }

            // make sure we pull off the last paren if ther has been at least one fieldgroup searched against.  we can tell this 
            // happened when lastFldWritten != null
            if (lastFldWritten != null && lastFldWritten.IsFieldGroupField && sb.ToString().Substring(sb.Length - 1) != ")")
            {
                sb.Append(")");
            }

            if (criteriaStringWritten)
            {
                // close the first paren we opened for the whole criteria block
                sb.Append(") AND [MASTER] = 1 ");
            }
            else
            {
                // no criteria was specified
                sb.Append(" WHERE [MASTER] = 1 ");
            }

            // Checked-out documents are excluded by requiring an empty or NULL checked-out user,
            // treating both forms as not checked out.
            if (skipCheckedOutDocs)
            {
                sb.Append("AND ([Checked Out By] = '' OR [Checked Out By] IS NULL) ");
            }

            return sb.ToString();
        } // buildWhere(QueryType resultType, ArrayList fieldList, DataColumn[] searchableSystemColumns, FortisType queryType, QueryPromptFields[] promptFields, bool skipCheckedOutDocs)

        /// <summary>
        /// Counts bracketChar in a bracket string and allows whitespace; any other character
        /// throws. "((" and "( (" both return 2, ")" returns 0 when counting '(' but "(x" throws.
        /// Callers count '(' only in left brackets and ')' only in right brackets.
        /// </summary>
        private static int countBrackets(string brackets, char bracketChar)
        {
            int count = 0;
            foreach (char c in brackets)
            {
                if (c == bracketChar)
                {
                    count++;
                }
                else if (!char.IsWhiteSpace(c))
                {
                    throw new OALSafeException("Encountered an invalid bracket in the criteria");
                }
            }

            return count;
        }

        /// <summary>
        /// Dispatches one condition by operator: Empty, NotEmpty and the LIKE-style operators go to
        /// the getAppropriate* helpers, which check the field's data type; everything else becomes
        /// "column operator value". An operator getSearchOperator does not map yields a column
        /// followed by an empty operator.
        /// </summary>
        private string addFieldCriteria(CriteriaField fld, string fldName, ArrayList fieldList, SearchOperators op, string criteriaToAppend)
        {
            switch (op)
            {
                case SearchOperators.Empty:
                    return getAppropriateEmptySQL(fld, fieldList, fldName);

                case SearchOperators.NotEmpty:
                    return getAppropriateNOTEmptySQL(fld, fieldList, fldName);

                case SearchOperators.Contains:
                    return getAppropriateContainsSQL(fld, fieldList, fldName, criteriaToAppend, false);

                case SearchOperators.BeginsWith:
                    return getAppropriateBeginsWithSQL(fld, fieldList, fldName, criteriaToAppend, false);

                case SearchOperators.EndsWith:
                    return getAppropriateEndsWithSQL(fld, fieldList, fldName, criteriaToAppend, false);

                case SearchOperators.NotContains:
                    return getAppropriateContainsSQL(fld, fieldList, fldName, criteriaToAppend, true);

                case SearchOperators.NotBeginsWith:
                    return getAppropriateBeginsWithSQL(fld, fieldList, fldName, criteriaToAppend, true);

                case SearchOperators.NotEndsWith:
                    return getAppropriateEndsWithSQL(fld, fieldList, fldName, criteriaToAppend, true);

                default:
                    return FormatColumnname(fldName) + " " + getSearchOperator(op) + " " + criteriaToAppend;
            }
        }

        /// <summary>
        /// Finds the criteria row's field in fieldList by ID and builds an emptiness test;
        /// character fields count both NULL and '' as empty, other types only NULL. Returns "" when
        /// no field in the list has that ID.
        /// </summary>
        private string getAppropriateEmptySQL(CriteriaField fld, ArrayList fieldList, string fldName)
        {
            for (int i = 0; i < fieldList.Count; i++)
            {
                Field thisField = (Field)fieldList[i];
                if (thisField.ID == fld.FieldID)
                {
                    switch (thisField.DataType)
                    {
                        case "Character":
                        case "Unicode Character":
                            return "(" + FormatColumnname(fldName) + " is NULL OR " + FormatColumnname(fldName) + " = '')";

                        default:
                            return FormatColumnname(fldName) + " is NULL";
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Mirror of the empty test: character fields must be non-NULL and not '', other types only
        /// non-NULL. Returns "" when the field ID is not in the list.
        /// </summary>
        private string getAppropriateNOTEmptySQL(CriteriaField fld, ArrayList fieldList, string fldName)
        {
            for (int i = 0; i < fieldList.Count; i++)
            {
                Field thisField = (Field)fieldList[i];
                if (thisField.ID == fld.FieldID)
                {
                    switch (thisField.DataType)
                    {
                        case "Character":
                        case "Unicode Character":
                            return "(" + FormatColumnname(fldName) + " is NOT NULL AND " + FormatColumnname(fldName) + " <> '')";

                        default:
                            return FormatColumnname(fldName) + " is NOT NULL";
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Builds a substring LIKE test for character fields only; any other data type, or a field
        /// ID not found in the list, yields "".
        /// </summary>
        private string getAppropriateContainsSQL(CriteriaField fld, ArrayList fieldList, string fldName, string criteriaToAppend, bool useNot)
        {
            // Drops the first and last characters, which callers pass as the quotes around a
            // formatted literal, so '%' can be placed inside them; for 'abc' the test becomes LIKE
            // '%abc%'.
            criteriaToAppend = criteriaToAppend.Substring(1, criteriaToAppend.Length - 2);
            for (int i = 0; i < fieldList.Count; i++)
            {
                Field thisField = (Field)fieldList[i];

                if (thisField.ID == fld.FieldID)
                {
                    switch (thisField.DataType)
                    {
                        case "Character":
                        case "Unicode Character":

                            if (useNot)
                            {
                                return FormatColumnname(fldName) + " NOT LIKE  '%" + criteriaToAppend + "%'";
                            }
                            else
                            {
                                return FormatColumnname(fldName) + " LIKE  '%" + criteriaToAppend + "%'";
                            }
                    }

                    // can't support contains search
                    return "";
                }
            }

            // couldn't find the corresponing field id
            return "";
        }

        /// <summary>
        /// Prefix match for character fields: 'abc' becomes LIKE 'abc%'. Other data types or an
        /// unknown field ID yield "".
        /// </summary>
        private string getAppropriateBeginsWithSQL(CriteriaField fld, ArrayList fieldList, string fldName, string criteriaToAppend, bool useNot)
        {
            // Same unwrapping of the literal's first and last characters as in the contains
            // helper; a value shorter than two characters makes Substring throw.
            criteriaToAppend = criteriaToAppend.Substring(1, criteriaToAppend.Length - 2);
            for (int i = 0; i < fieldList.Count; i++)
            {
                Field thisField = (Field)fieldList[i];

                if (thisField.ID == fld.FieldID)
                {
                    switch (thisField.DataType)
                    {
                        case "Character":
                        case "Unicode Character":
                            if (useNot)
                            {
                                return FormatColumnname(fldName) + " NOT LIKE '" + criteriaToAppend + "%'";
                            }
                            else
                            {
                                return FormatColumnname(fldName) + " LIKE '" + criteriaToAppend + "%'";
                            }
                    }

                    // can't support begins with search
                    return "";
                }
            }

            // couldn't find the corresponing field id
            return "";
        }

        /// <summary>
        /// Suffix match for character fields: 'abc' becomes LIKE '%abc'. Other data types or an
        /// unknown field ID yield "".
        /// </summary>
        private string getAppropriateEndsWithSQL(CriteriaField fld, ArrayList fieldList, string fldName, string criteriaToAppend, bool useNot)
        {
            // Same unwrapping as the other LIKE helpers.
            criteriaToAppend = criteriaToAppend.Substring(1, criteriaToAppend.Length - 2);
            for (int i = 0; i < fieldList.Count; i++)
            {
                Field thisField = (Field)fieldList[i];
                if (thisField.ID == fld.FieldID)
                {
                    switch (thisField.DataType)
                    {
                        case "Character":
                        case "Unicode Character":
                            if (useNot)
                            {
                                return FormatColumnname(fldName) + " NOT LIKE '%" + criteriaToAppend + "'";
                            }
                            else
                            {
                                return FormatColumnname(fldName) + " LIKE '%" + criteriaToAppend + "'";
                            }
                    }

                    // can't support ends with search
                    return "";
                }
            }

            // couldn't find the corresponing field id
            return "";
        }

        /// <summary>
        /// Returns false for every argument, including a null fieldToTest. Callers use it to decide
        /// whether consecutive field group rows share one subquery, so with this result every field
        /// group row gets its own opening and closing text.
        /// </summary>
        private bool isMatchingFldGroup(FortisType queryType, CriteriaField fieldToTest, Guid fldGroupIDToMatch)
        {
            return false;
        }

        /// <summary>
        /// Builds one field group condition wrapped as "versionID IN (SELECT versionID FROM group
        /// table WHERE condition)", so a document matches when any row of its group table meets the
        /// condition. The opening part is written when the previous row is not in the same group
        /// and the closing ")" when the next row is not; given isMatchingFldGroup, both are written
        /// for each call.
        /// </summary>
        private string addFieldGroupCriteria(FortisType queryType, Field fldGroupField, CriteriaField fld, CriteriaField previousField, CriteriaField nextField, string criteriaToAppend)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (!isMatchingFldGroup(queryType, previousField, fldGroupField.FieldGroupID))
            {
                FieldGroup grp = queryType.FindFieldGroup(fldGroupField.FieldGroupID);
                Document thisClassDoc = new Document(DB);
                // The version ID column name comes from a new Document on the current database, so
                // the outer and inner columns match.
                string versionIDColumn = FormatColumnname(thisClassDoc.VersionIDColumnName);
                sb.Append(versionIDColumn + " IN (SELECT " + versionIDColumn + " FROM " + FormatTablename(grp.TableName) + " WHERE ");
            }

            string queryString = "";
            // The LIKE and empty helpers look fields up by ID in a list, so the single group field
            // is wrapped in a list for them.
            ArrayList fieldList = new ArrayList(new Field[] { fldGroupField });

            switch (fld.SearchOperator)
            {
                case SearchOperators.Empty:
                    queryString = getAppropriateEmptySQL(fld, fieldList, fldGroupField.ColumnName);
                    break;

                case SearchOperators.NotEmpty:
                    queryString = getAppropriateNOTEmptySQL(fld, fieldList, fldGroupField.ColumnName);
                    break;

                case SearchOperators.Contains:
                    queryString = getAppropriateContainsSQL(fld, fieldList, fldGroupField.ColumnName, criteriaToAppend, false);
                    break;

                case SearchOperators.BeginsWith:
                    queryString = getAppropriateBeginsWithSQL(fld, fieldList, fldGroupField.ColumnName, criteriaToAppend, false);
                    break;

                case SearchOperators.EndsWith:
                    queryString = getAppropriateEndsWithSQL(fld, fieldList, fldGroupField.ColumnName, criteriaToAppend, false);
                    break;

                case SearchOperators.NotContains:
                    queryString = getAppropriateContainsSQL(fld, fieldList, fldGroupField.ColumnName, criteriaToAppend, true);
                    break;

                case SearchOperators.NotBeginsWith:
                    queryString = getAppropriateBeginsWithSQL(fld, fieldList, fldGroupField.ColumnName, criteriaToAppend, true);
                    break;

                case SearchOperators.NotEndsWith:
                    queryString = getAppropriateEndsWithSQL(fld, fieldList, fldGroupField.ColumnName, criteriaToAppend, true);
                    break;

                case SearchOperators.Equals:
                    {

                        // For Date the literal is unwrapped and parsed, and the range runs from
                        // that value to 24 hours later; unlike buildWhere, the start is not
                        // truncated to midnight, so a value with a time of day gives a range
                        // across two days.
                        if (fldGroupField.DataType == "Date")
                        {
                            DateTime startDate = DateTime.Parse(criteriaToAppend.Trim('\''));

                            DateTime endDate = startDate.AddDays(1);

                            string criteriaToAppendEnd = "'" + endDate.ToString("s") + "'";

                            queryString = "(" + FormatColumnname(fldGroupField.ColumnName) + " " + getSearchOperator(SearchOperators.GTE) + " " + criteriaToAppend + " " +
                                "AND " + FormatColumnname(fldGroupField.ColumnName) + " " + getSearchOperator(SearchOperators.LT) + " " + criteriaToAppendEnd + ")";
                        }
                        else if (fldGroupField.InputSource == "MSG - Recipients: To" || fldGroupField.InputSource == "MSG - Recipients: CC"
                                || fldGroupField.InputSource == "MSG - Recipients: BCC" || fldGroupField.InputSource == "MSG - Recipients: All")
                        {
                            // lets go ahead and remove any "s since we're adding them on the case statements we need to
                            criteriaToAppend = criteriaToAppend.Trim(new Char[] { ';', '\'' });

                            queryString = "(" + FormatColumnname(fldGroupField.ColumnName) + " " + getSearchOperator(SearchOperators.Equals) + " " + FormatLiteral(criteriaToAppend);
                            queryString += " OR " + getAppropriateBeginsWithSQL(fld, fieldList, fldGroupField.ColumnName, FormatLiteral(criteriaToAppend + ";"), false);
                            queryString += " OR " + getAppropriateContainsSQL(fld, fieldList, fldGroupField.ColumnName, FormatLiteral(";" + criteriaToAppend + ";"), false);
                            queryString += " OR " + getAppropriateEndsWithSQL(fld, fieldList, fldGroupField.ColumnName, FormatLiteral(";" + criteriaToAppend), false) + ")";
                        }
                        else
                        {
                            queryString = FormatColumnname(fldGroupField.ColumnName) + " " + getSearchOperator(fld.SearchOperator) + " " + criteriaToAppend;
                        }
                    }
                    break;

                case SearchOperators.NotEquals:
                    {

                        // NotEquals on a Date is the complement of the Equals range: before the
                        // value, or from 24 hours after it.
                        if (fldGroupField.DataType == "Date")
                        {
                            DateTime startDate = DateTime.Parse(criteriaToAppend.Trim('\''));
                            DateTime endDate = startDate.AddDays(1);

                            string criteriaToAppendEnd = "'" + endDate.ToString("s") + "'";

                            queryString = "(" + FormatColumnname(fldGroupField.ColumnName) + " " + getSearchOperator(SearchOperators.LT) + " " + criteriaToAppend
                                + " OR " + FormatColumnname(fldGroupField.ColumnName) + " " + getSearchOperator(SearchOperators.GTE) + " " + criteriaToAppendEnd + ")";
                        }
                        else
                        {
                            queryString = FormatColumnname(fldGroupField.ColumnName) + " " + getSearchOperator(fld.SearchOperator) + " " + criteriaToAppend;
                        }
                    }
                    break;

                case SearchOperators.LTE:
                    {
                        if (fldGroupField.DataType == "Date")
                        {
                            // LTE on a Date becomes "< value plus one day"; the added day is not
                            // truncated to midnight here either.
                            DateTime endDate = DateTime.Parse(criteriaToAppend.Trim('\'')).AddDays(1);
                            string criteriaToAppendEnd = "'" + endDate.ToString("s") + "'";

                            queryString = "(" + FormatColumnname(fldGroupField.ColumnName) + " " + getSearchOperator(SearchOperators.LT) + " " + criteriaToAppendEnd + ")";
                        }
                        else
                        {
                            queryString = FormatColumnname(fldGroupField.ColumnName) + " " + getSearchOperator(fld.SearchOperator) + " " + criteriaToAppend;
                        }
                    }
                    break;

                // GTE, LT, GT and Like reach this default, so dates with GTE are compared against
                // the literal as given, with no midnight truncation.
                default:
                    queryString = FormatColumnname(fldGroupField.ColumnName) + " " + getSearchOperator(fld.SearchOperator) + " " + criteriaToAppend;
                    break;
            }

            sb.Append(queryString);

            // The subquery is closed unless the next row continues the same group, which leaves
            // the IN (...) balanced within this call's output.
            if (!isMatchingFldGroup(queryType, nextField, fldGroupField.FieldGroupID))
            {
                sb.Append(")");
            }

            return sb.ToString();
        }
        #endregion --- End helpers
    }
}
