/*
 * Expands "**...**" placeholder tags in text templates from several value sets (document fields
 * and field groups, document properties, user, role and other workflow values) and edits the field
 * data arrays that feed those tags. Each Replace method checks the input for every tag it knows,
 * optionally with a caller-supplied prefix, and uses string.Replace so all occurrences change. On
 * any exception a method logs to DebugOut under "Webflow" and returns the text with the
 * replacements made so far. ReplaceFieldTag and ReplaceOtherTag pass date-offset suffixes to
 * CalculateDateTime, and ReplaceFieldTag also writes the shifted date back into the caller's
 * FieldData array. BuildOutputArray edits field values and field-group rows in place; the group
 * rows it creates set column 0 to "0", and ReplaceFieldGroupTag leaves that column out of its HTML
 * table.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Web;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using DORLERIA.Fortis;
using System.Diagnostics;

using DORLERIA.FortisBlue;
using DORLERIA.FortisBlue.Util;
using System.Linq;


using WebflowLib;


namespace WebflowServiceProxy
{
    public partial class WebflowService : IWebflowService
    {
        /// <summary>
        /// Expands "**" + prefix + field name + "**" tags from parallel arrays: DocTypeFields[j]
        /// describes a field and FieldData[j] holds its value, so the two arrays must line up index
        /// for index. Each tag found is replaced everywhere it occurs. An empty value removes the
        /// tag. Otherwise the output text depends on the field's data type, its FormatMask and
        /// bApplyFieldFormat.
        /// </summary>
        private string ReplaceFieldTag(string strInputString, string strPrefix, FieldTagValues ftFieldTags, bool bApplyFieldFormat)
        {
            string rtnString = strInputString;
            // Data type names are compared with ==, so they must match DocTypeFields[j].DataType
            // exactly, including case and the slash in "Date/Time". Any other type falls through
            // to the raw stored value.
            String DateType = "Date";
            String DateTimeType = "Date/Time";
            String IntegerType = "Integer";
            String ShortIntegerType = "Short Integer";
            String RealNumberType = "Real Number";
            String DecimalType = "Decimal";
            String CurrencyType = "Currency";
            DebugOut _DebugOut;
            try
            {
                int j = 0;
                // With no field definitions the input string comes back unchanged.
                if (ftFieldTags.DocTypeFields != null)
                {
                    for (j = 0; j <= (ftFieldTags.DocTypeFields.Length - 1); j++)
                    {
                        // The prefix lets one field list serve differently qualified tags; with
                        // prefix "F:" and a field named "Amount", the tag searched for is
                        // "**F:Amount**".
                        if (rtnString.Contains("**" + strPrefix + ftFieldTags.DocTypeFields[j].Name + "**"))
                        {
                            // Null or empty values take the else branch, which deletes the tag so
                            // no literal "**...**" text is left in the output.
                            if (!String.IsNullOrEmpty(ftFieldTags.FieldData[j]))
                            {
                                if (ftFieldTags.DocTypeFields[j].DataType == DateType || ftFieldTags.DocTypeFields[j].DataType == DateTimeType)
                                {
                                    // Search for calculations like (M+1) in the date field.
                                    string strTemp = rtnString.Replace("**" + strPrefix + ftFieldTags.DocTypeFields[j].Name + "**", "");
                                    // strTemp is the template with this tag cut out. If any other
                                    // text remains, the date path calls CalculateDateTime with
                                    // that text and the parsed field value.
                                    if (strTemp.Length > 0)
                                    {
                                        string strEmpty = "";

                                        // DateTime.Parse uses the current culture, so a value it
                                        // cannot read throws and sends the whole method to the
                                        // catch, which returns the text as replaced up to that
                                        // point.
                                        DateTime dtDateTime = DateTime.Parse(ftFieldTags.FieldData[j]);
                                        DateTime dtNewDateTime = this.CalculateDateTime(strTemp, ref strEmpty, dtDateTime);

                                        // The shifted date is written back into the caller's
                                        // FieldData array in the fixed "yyyy/M/d HH:mm:ss" form.
                                        // The formatting steps below, and any later use of the
                                        // same FieldTagValues, then see the calculated date and
                                        // not the stored one.
                                        ftFieldTags.FieldData[j] = dtNewDateTime.ToString("yyyy/M/d HH:mm:ss");
                                        rtnString = rtnString.Replace(strTemp, "");
                                    }
                                }

                                // A non-empty mask is applied only when bApplyFieldFormat is true.
                                // When it is false, a masked field skips both this branch and the
                                // currency branch below, so it reaches the final else: the raw
                                // value is used, except that dates which are not user provided are
                                // still converted to local time.
                                if (ftFieldTags.DocTypeFields[j].FormatMask.Length > 0 && bApplyFieldFormat != false)
                                {
                                    string strMask = ftFieldTags.DocTypeFields[j].FormatMask;
                                    string strValue = ftFieldTags.FieldData[j];

                                    if (ftFieldTags.DocTypeFields[j].DataType == DateType || ftFieldTags.DocTypeFields[j].DataType == DateTimeType)
                                    {
                                        // Date masks pass through StringUtils.ConvertPHPToNet
                                        // before being handed to DateTime.ToString.
                                        strMask = DORLERIA.Fortis.StringUtils.ConvertPHPToNet(strMask);
                                        // Dates whose InputSource is anything other than "User
                                        // Provided" go through ToLocalTime before formatting,
                                        // while user-provided dates are formatted as parsed. The
                                        // unmasked branch further down makes the same split.
                                        if (ftFieldTags.DocTypeFields[j].InputSource != "User Provided")
                                        {
                                            strValue = DateTime.Parse(strValue).ToLocalTime().ToString(strMask);
                                        }
                                        else
                                        {
                                            strValue = DateTime.Parse(strValue).ToString(strMask);
                                        }
                                    }
                                    else if (ftFieldTags.DocTypeFields[j].DataType == CurrencyType || ftFieldTags.DocTypeFields[j].DataType == DecimalType || ftFieldTags.DocTypeFields[j].DataType == RealNumberType)
                                    {
                                        // Currency, Decimal and Real Number values go through
                                        // double, so a mask such as "#,##0.00" turns "1234.5" into
                                        // "1,234.50" under a culture that uses comma grouping and
                                        // a dot decimal separator.
                                        strValue = Convert.ToDouble(strValue).ToString(strMask);
                                    }
                                    else if (ftFieldTags.DocTypeFields[j].DataType == IntegerType || ftFieldTags.DocTypeFields[j].DataType == ShortIntegerType)
                                    {
                                        // Integer and Short Integer values use Convert.ToInt32, so
                                        // a stored value with a fractional part such as "12.5"
                                        // throws and ends the method in the catch.
                                        strValue = Convert.ToInt32(strValue).ToString(strMask);
                                    }
                                    // For data types outside these groups the mask is not applied,
                                    // and the stored text replaces the tag unchanged.
                                    rtnString = rtnString.Replace("**" + strPrefix + ftFieldTags.DocTypeFields[j].Name + "**", strValue);
                                }
                                else if (ftFieldTags.DocTypeFields[j].FormatMask.Length == 0 && ftFieldTags.DocTypeFields[j].DataType == CurrencyType)
                                {
                                    // A Currency field without a mask uses the "C" format of the
                                    // current culture, so "1234.5" becomes "$1,234.50" under
                                    // en-US.
                                    rtnString = rtnString.Replace("**" + strPrefix + ftFieldTags.DocTypeFields[j].Name + "**", Convert.ToDouble(ftFieldTags.FieldData[j]).ToString("C", System.Globalization.CultureInfo.CurrentCulture.NumberFormat));
                                }
                                else
                                {
                                    // Unmasked dates that are not user provided appear as local
                                    // time in the default DateTime.ToString format of the current
                                    // culture; every other value is inserted exactly as stored.
                                    if (ftFieldTags.DocTypeFields[j].InputSource != "User Provided" && (ftFieldTags.DocTypeFields[j].DataType == DateType || ftFieldTags.DocTypeFields[j].DataType == DateTimeType))
                                    {
                                        rtnString = rtnString.Replace("**" + strPrefix + ftFieldTags.DocTypeFields[j].Name + "**", DateTime.Parse(ftFieldTags.FieldData[j]).ToLocalTime().ToString());
                                    }
                                    else
                                    {
                                        rtnString = rtnString.Replace("**" + strPrefix + ftFieldTags.DocTypeFields[j].Name + "**", ftFieldTags.FieldData[j]);
                                    }
                                }
                            }
                            else
                            {
                                rtnString = rtnString.Replace("**" + strPrefix + ftFieldTags.DocTypeFields[j].Name + "**", "");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the message, source and stack trace as separate entries under "Webflow",
                // followed by a divider line; every method in this file closes with this same
                // pattern.
                _DebugOut = new DebugOut();

                _DebugOut.LogError("ReplaceFieldTag - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                _DebugOut.LogError(" " + ex.Source, "Webflow");
                _DebugOut.LogError(" " + ex.StackTrace, "Webflow");
                _DebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            }
            return rtnString;
        }

        /// <summary>
        /// Renders each field group tag as an HTML table, with a header row of column names and one
        /// table row per data row. DocTypeFieldGroups[k] and FieldGroupData[k] are parallel arrays.
        /// Cell counts follow each data row's own length, so a shorter row produces a shorter table
        /// row.
        /// </summary>
        private string ReplaceFieldGroupTag(string strInputString, string strPrefix, FieldTagValues ftFieldTags)
        {
            string rtnString = strInputString;
            try
            {
                int k = 0;
                if (ftFieldTags.DocTypeFieldGroups != null)
                {
                    for (k = 0; k <= (ftFieldTags.DocTypeFieldGroups.Length - 1); k++)
                    {
                        if (rtnString.Contains("**" + strPrefix + ftFieldTags.DocTypeFieldGroups[k].Name + "**"))
                        {
                            string strFieldGroupValues = "<table border='1' style='border-collapse:collapse;' cellpadding='2'><tr>";
                            // Column 0 is skipped both here and in the data rows. BuildOutputArray
                            // fills that slot with "0" for the rows it creates, so only columns
                            // from index 1 on are shown.
                            for (int z = 1; z < ftFieldTags.DocTypeFieldGroups[k].Fields.Length; z++)
                            {
                                // Names and cell values are HTML-encoded, so text such as "A & B"
                                // or "<b>" shows up literally in the table instead of being read
                                // as markup.
                                strFieldGroupValues = strFieldGroupValues + "<th>" + HttpUtility.HtmlEncode(ftFieldTags.DocTypeFieldGroups[k].Fields[z].Name) + "</th>";
                            }
                            strFieldGroupValues = strFieldGroupValues + "</tr>";
                            // A group with no data rows still renders, as a table containing only
                            // the header row.
                            if (ftFieldTags.FieldGroupData[k].FieldData != null)
                            {
                                for (int i = 0; i < ftFieldTags.FieldGroupData[k].FieldData.Length; i++)
                                {
                                    strFieldGroupValues = strFieldGroupValues + "<tr>";
                                    for (int y = 1; y < ftFieldTags.FieldGroupData[k].FieldData[i].Length; y++)
                                    {
                                        strFieldGroupValues = strFieldGroupValues + "<td>" + HttpUtility.HtmlEncode(ftFieldTags.FieldGroupData[k].FieldData[i][y]) + "</td>";
                                    }
                                    strFieldGroupValues = strFieldGroupValues + "</tr>";
                                }
                            }
                            strFieldGroupValues = strFieldGroupValues + "</table>";
                            // Every occurrence of the group tag receives the same table text.
                            rtnString = rtnString = rtnString.Replace("**" + strPrefix + ftFieldTags.DocTypeFieldGroups[k].Name + "**", strFieldGroupValues);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DebugOut _DebugOut = new DebugOut();

                _DebugOut.LogError("ReplaceFieldGroupTag - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                _DebugOut.LogError(" " + ex.Source, "Webflow");
                _DebugOut.LogError(" " + ex.StackTrace, "Webflow");
                _DebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            }

            return rtnString;
        }

        /// <summary>
        /// Replaces the fixed set of document property tags, each written as "**" + prefix +
        /// property + "**", with values from dtDocumentTags. The closing "**" keeps similar names
        /// apart: "**Database**" is not a substring of "**Database ID**", so the order of the
        /// checks does not matter. A null property value removes its tag, because string.Replace
        /// treats a null replacement as empty.
        /// </summary>
        private string ReplaceDocumentTag(string strInputString, string strPrefix, DocumentTagValues dtDocumentTags)
        {
            string rtnString = strInputString;
            DebugOut _DebugOut;
            try
            {

                if (rtnString.Contains("**" + strPrefix + "Database**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Database**", dtDocumentTags.Database);
                }
                if (rtnString.Contains("**" + strPrefix + "Database ID**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Database ID**", dtDocumentTags.DatabaseID);
                }
                if (rtnString.Contains("**" + strPrefix + "Document Type**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Document Type**", dtDocumentTags.DocumentType);
                }
                if (rtnString.Contains("**" + strPrefix + "Document Type ID**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Document Type ID**", dtDocumentTags.DocumentTypeID);
                }
                if (rtnString.Contains("**" + strPrefix + "Document ID**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Document ID**", dtDocumentTags.DocumentID);
                }
                if (rtnString.Contains("**" + strPrefix + "Document Version ID**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Document Version ID**", dtDocumentTags.DocumentVersionID);
                }
                if (rtnString.Contains("**" + strPrefix + "Document Name**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Document Name**", dtDocumentTags.DocumentName);
                }
                if (rtnString.Contains("**" + strPrefix + "Date Created**"))
                {
                    // Creation and modification times are parsed, converted to local time and
                    // written in the default DateTime format of the current culture. A value
                    // DateTime.Parse cannot read throws here, and none of the later tags in this
                    // method are replaced.
                    rtnString = rtnString.Replace("**" + strPrefix + "Date Created**", DateTime.Parse(dtDocumentTags.DateCreated).ToLocalTime().ToString());
                }
                if (rtnString.Contains("**" + strPrefix + "Date Modified**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Date Modified**", DateTime.Parse(dtDocumentTags.DateModified).ToLocalTime().ToString());
                }
                if (rtnString.Contains("**" + strPrefix + "Description**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Description**", dtDocumentTags.Description);
                }
                if (rtnString.Contains("**" + strPrefix + "Hyperlink**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Hyperlink**", dtDocumentTags.Hyperlink);
                }
                
                if (rtnString.Contains("**" + strPrefix + "Page Count**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Page Count**", dtDocumentTags.PageCount);
                }
                if (rtnString.Contains("**" + strPrefix + "URL**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "URL**", dtDocumentTags.URL);
                }
                if (rtnString.Contains("**" + strPrefix + "Version**"))
                {
                    rtnString = rtnString.Replace("**" + strPrefix + "Version**", dtDocumentTags.Version);
                }
            }
            catch (Exception ex)
            {
                _DebugOut = new DebugOut();

                _DebugOut.LogError("ReplaceDocumentTag - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                _DebugOut.LogError(" " + ex.Source, "Webflow");
                _DebugOut.LogError(" " + ex.StackTrace, "Webflow");
                _DebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            }
            return rtnString;
        }

        /// <summary>
        /// Replaces the four user tags, which always use the fixed "U:" prefix instead of a
        /// caller-supplied one. The tags are the acting user's name and email and the OOTO user's
        /// name and email. A null value removes its tag.
        /// </summary>
        private string ReplaceUserTag(string strInputString, UserTagValues utUserTags)
        {
            string rtnString = strInputString;

            try
            {
                if (rtnString.Contains("**U:User Name**"))
                {
                    rtnString = rtnString.Replace("**U:User Name**", utUserTags.User);
                }
                if (rtnString.Contains("**U:User Email**"))
                {
                    rtnString = rtnString.Replace("**U:User Email**", utUserTags.UserEmail);
                }
                if (rtnString.Contains("**U:OOTO User Name**"))
                {
                    rtnString = rtnString.Replace("**U:OOTO User Name**", utUserTags.OOTOUser);
                }
                if (rtnString.Contains("**U:OOTO User Email**"))
                {
                    rtnString = rtnString.Replace("**U:OOTO User Email**", utUserTags.OOTOUserEmail);
                }
            }
            catch (Exception ex)
            {
                DebugOut _DebugOut = new DebugOut();

                _DebugOut.LogError("ReplaceUserTag - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                _DebugOut.LogError(" " + ex.Source, "Webflow");
                _DebugOut.LogError(" " + ex.StackTrace, "Webflow");
                _DebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            }
            return rtnString;
        }

        /// <summary>
        /// Resolves role tags against Roles.RSSettings and Roles.Users, which are parallel by role
        /// index x. Each Users[x][y] is one member entry: its [0] item supplies the "User" tags and
        /// its [1] item supplies the "OOTO" tags. "R:" tags name the role after a hyphen, as in
        /// "**R:Role User Email-Approvers**", while "RC:" tags use the role whose strName equals
        /// CurrentRoleName. Names are joined with ", " and emails with "; ".
        /// </summary>
        private string ReplaceRoleTag(string strInputString, RoleTagValues rtRoleTags)
        {
            string rtnString = strInputString;

            try
            {
                int x = 0;
                int y = 0;
                int z = 0;
                int i = 0;

                // With no Roles the text comes back unchanged. USSettings is read only inside the
                // email and dynamic branches.
                if (rtRoleTags.Roles != null)
                {
                    for (x = 0; x <= rtRoleTags.Roles.RSSettings.Length - 1; x++)
                    {
                        // The outer check lets a block run when either form of the tag is present;
                        // the two inner checks then replace only the forms actually found in the
                        // text.
                        if (rtnString.Contains("**R:Role User Name-" + rtRoleTags.Roles.RSSettings[x].strName + "**")
                            || (rtnString.Contains("**RC:Role User Name**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName))
                        {
                            string strTemp = "";
                            // A role with no members leaves strTemp empty, so its tags are removed
                            // instead of being left in the text.
                            for (y = 0; y <= rtRoleTags.Roles.Users[x].Length - 1; y++)
                            {
                                if (strTemp.Length > 0) { strTemp = strTemp + ", "; }
                                // Names come from the [0] item of each member entry, in the order
                                // the members are stored.
                                strTemp = strTemp + rtRoleTags.Roles.Users[x][y][0].Name;
                            }
                            if (rtnString.Contains("**R:Role User Name-" + rtRoleTags.Roles.RSSettings[x].strName + "**"))
                            {
                                rtnString = rtnString.Replace("**R:Role User Name-" + rtRoleTags.Roles.RSSettings[x].strName + "**", strTemp);
                            }
                            if (rtnString.Contains("**RC:Role User Name**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName)
                            {
                                // Once an "RC:" tag has been replaced it is gone from the text, so
                                // a later role whose name also equals CurrentRoleName finds
                                // nothing left to replace.
                                rtnString = rtnString.Replace("**RC:Role User Name**", strTemp);
                            }
                        }
                        if (rtnString.Contains("**R:Role User Email-" + rtRoleTags.Roles.RSSettings[x].strName + "**")
                            || (rtnString.Contains("**RC:Role User Email**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName))
                        {
                            string strTemp = "";
                            // Emails are found by matching each member's UserID against
                            // USSettings. A member with no entry adds nothing, not even a
                            // separator, because "; " is added only after a match. For members
                            // with IDs 7 and 9 where only 9 has settings, the result is just 9's
                            // address.
                            for (y = 0; y <= rtRoleTags.Roles.Users[x].Length - 1; y++)
                            {
                                for (z = 0; z <= rtRoleTags.USSettings.Length - 1; z++)
                                {
                                    if (rtRoleTags.USSettings[z].strUserID == rtRoleTags.Roles.Users[x][y][0].UserID)
                                    {
                                        if (strTemp.Length > 0) { strTemp = strTemp + "; "; }
                                        strTemp = strTemp + rtRoleTags.USSettings[z].strEmailAddress;
                                        // The break keeps only the first USSettings entry found
                                        // for an ID.
                                        break;
                                    }
                                }
                            }
                            if (rtnString.Contains("**R:Role User Email-" + rtRoleTags.Roles.RSSettings[x].strName + "**"))
                            {
                                rtnString = rtnString.Replace("**R:Role User Email-" + rtRoleTags.Roles.RSSettings[x].strName + "**", strTemp);
                            }
                            if (rtnString.Contains("**RC:Role User Email**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName)
                            {
                                rtnString = rtnString.Replace("**RC:Role User Email**", strTemp);
                            }
                        }
                        if (rtnString.Contains("**R:Role OOTO User Name-" + rtRoleTags.Roles.RSSettings[x].strName + "**")
                            || (rtnString.Contains("**RC:Role OOTO User Name**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName))
                        {
                            string strTemp = "";
                            for (y = 0; y <= rtRoleTags.Roles.Users[x].Length - 1; y++)
                            {
                                if (strTemp.Length > 0) { strTemp = strTemp + ", "; }
                                // Works like the user name block but reads the [1] item of each
                                // member entry.
                                strTemp = strTemp + rtRoleTags.Roles.Users[x][y][1].Name;
                            }
                            if (rtnString.Contains("**R:Role OOTO User Name-" + rtRoleTags.Roles.RSSettings[x].strName + "**"))
                            {
                                rtnString = rtnString.Replace("**R:Role OOTO User Name-" + rtRoleTags.Roles.RSSettings[x].strName + "**", strTemp);
                            }
                            if (rtnString.Contains("**RC:Role OOTO User Name**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName)
                            {
                                rtnString = rtnString.Replace("**RC:Role OOTO User Name**", strTemp);
                            }
                        }
                        if (rtnString.Contains("**R:Role OOTO User Email-" + rtRoleTags.Roles.RSSettings[x].strName + "**")
                            || (rtnString.Contains("**RC:Role OOTO User Email**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName))
                        {
                            string strTemp = "";
                            for (y = 0; y <= rtRoleTags.Roles.Users[x].Length - 1; y++)
                            {
                                for (z = 0; z <= rtRoleTags.USSettings.Length - 1; z++)
                                {
                                    // Email lookup for the [1] item, following the same matching
                                    // and separator rules as the user email block.
                                    if (rtRoleTags.USSettings[z].strUserID == rtRoleTags.Roles.Users[x][y][1].UserID)
                                    {
                                        if (strTemp.Length > 0) { strTemp = strTemp + "; "; }
                                        strTemp = strTemp + rtRoleTags.USSettings[z].strEmailAddress;
                                        break;
                                    }
                                }
                            }
                            if (rtnString.Contains("**R:Role OOTO User Email-" + rtRoleTags.Roles.RSSettings[x].strName + "**"))
                            {
                                rtnString = rtnString.Replace("**R:Role OOTO User Email-" + rtRoleTags.Roles.RSSettings[x].strName + "**", strTemp);
                            }
                            if (rtnString.Contains("**RC:Role OOTO User Email**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName)
                            {
                                rtnString = rtnString.Replace("**RC:Role OOTO User Email**", strTemp);
                            }
                        }
                        // Dynamic names are chosen per member. If that member's USSettings entry
                        // has strOOTO equal to "Yes", the [1] name is used; otherwise the [0] name
                        // is used. Members with no USSettings entry are left out. For example,
                        // members A (strOOTO "Yes", [1] item B) and C (strOOTO "No") give "B, C".
                        if (rtnString.Contains("**R:Role Dynamic User Name-" + rtRoleTags.Roles.RSSettings[x].strName + "**")
                            || (rtnString.Contains("**RC:Role Dynamic User Name**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName))
                        {
                            string strTemp = "";
                            for (y = 0; y <= rtRoleTags.Roles.Users[x].Length - 1; y++)
                            {
                                for (z = 0; z <= rtRoleTags.USSettings.Length - 1; z++)
                                {
                                    if (rtRoleTags.USSettings[z].strUserID == rtRoleTags.Roles.Users[x][y][0].UserID)
                                    {
                                        if (strTemp.Length > 0) { strTemp = strTemp + ", "; }
                                        // The comparison is exact, so only the string "Yes"
                                        // selects the [1] item; "yes" or any other value selects
                                        // [0].
                                        if (rtRoleTags.USSettings[z].strOOTO == "Yes")
                                        {
                                            strTemp = strTemp + rtRoleTags.Roles.Users[x][y][1].Name;
                                        }
                                        else
                                        {
                                            strTemp = strTemp + rtRoleTags.Roles.Users[x][y][0].Name;
                                        }                                        
                                        break;
                                    }                                    
                                }
                            }
                            if (rtnString.Contains("**R:Role Dynamic User Name-" + rtRoleTags.Roles.RSSettings[x].strName + "**"))
                            {
                                rtnString = rtnString.Replace("**R:Role Dynamic User Name-" + rtRoleTags.Roles.RSSettings[x].strName + "**", strTemp);
                            }
                            if (rtnString.Contains("**RC:Role Dynamic User Name**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName)
                            {
                                rtnString = rtnString.Replace("**RC:Role Dynamic User Name**", strTemp);
                            }
                        }
                        if (rtnString.Contains("**R:Role Dynamic User Email-" + rtRoleTags.Roles.RSSettings[x].strName + "**")
                            || (rtnString.Contains("**RC:Role Dynamic User Email**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName))
                        {
                            string strTemp = "";
                            for (y = 0; y <= rtRoleTags.Roles.Users[x].Length - 1; y++)
                            {
                                // Finds the [0] member's settings to read strOOTO, picks either
                                // the [0] or the [1] UserID, and then scans USSettings again for
                                // the email of the chosen ID.
                                for (z = 0; z <= rtRoleTags.USSettings.Length - 1; z++)
                                {
                                    if (rtRoleTags.USSettings[z].strUserID == rtRoleTags.Roles.Users[x][y][0].UserID)
                                    {
                                        if (strTemp.Length > 0) { strTemp = strTemp + "; "; }
                                        string strUserID = "";
                                        if (rtRoleTags.USSettings[z].strOOTO == "Yes")
                                        {
                                            strUserID = rtRoleTags.Roles.Users[x][y][1].UserID;
                                        }
                                        else
                                        {
                                            strUserID = rtRoleTags.Roles.Users[x][y][0].UserID;
                                        }
                                        for (i = 0; i <= rtRoleTags.USSettings.Length - 1; i++)
                                        {
                                            // A second scan is needed because the [1] user has its
                                            // own USSettings entry; member A with strOOTO "Yes"
                                            // and [1] item B yields B's address.
                                            if (strUserID == rtRoleTags.USSettings[i].strUserID)
                                            {
                                                strTemp = strTemp + rtRoleTags.USSettings[i].strEmailAddress;
                                                break;
                                            }
                                        }
                                        // Stops searching for this member after the first settings
                                        // entry that matches its [0] UserID.
                                        break;
                                    }
                                }
                            }
                            if (rtnString.Contains("**R:Role Dynamic User Email-" + rtRoleTags.Roles.RSSettings[x].strName + "**"))
                            {
                                rtnString = rtnString.Replace("**R:Role Dynamic User Email-" + rtRoleTags.Roles.RSSettings[x].strName + "**", strTemp);
                            }
                            if (rtnString.Contains("**RC:Role Dynamic User Email**") && rtRoleTags.Roles.RSSettings[x].strName == rtRoleTags.CurrentRoleName)
                            {
                                rtnString = rtnString.Replace("**RC:Role Dynamic User Email**", strTemp);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DebugOut _DebugOut = new DebugOut();

                _DebugOut.LogError("ReplaceRoleTag - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                _DebugOut.LogError(" " + ex.Source, "Webflow");
                _DebugOut.LogError(" " + ex.StackTrace, "Webflow");
                _DebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            }
            return rtnString;
        }

        /// <summary>
        /// Replaces the fixed "O:" workflow tags with values from otOtherTags. When bSkipDates is
        /// true, the system date tags are left in the text unchanged.
        /// </summary>
        private string ReplaceOtherTag(string strInputString, OtherTagValues otOtherTags, bool bSkipDates = false)
        {
            string rtnString = strInputString;

            try
            {

                if (rtnString.Contains("**O:Server Name**"))
                {
                    rtnString = rtnString.Replace("**O:Server Name**", otOtherTags.ServerName);
                }
                if (rtnString.Contains("**O:Server Domain**"))
                {
                    rtnString = rtnString.Replace("**O:Server Domain**", otOtherTags.ServerDomain);
                }
                if (rtnString.Contains("**O:Process Name**"))
                {
                    rtnString = rtnString.Replace("**O:Process Name**", otOtherTags.ProcessName);
                }
                if (rtnString.Contains("**O:Process Description**"))
                {
                    rtnString = rtnString.Replace("**O:Process Description**", otOtherTags.ProcessDescription);
                }
                if (rtnString.Contains("**O:Step Name**"))
                {
                    rtnString = rtnString.Replace("**O:Step Name**", otOtherTags.StepName);
                }
                if (rtnString.Contains("**O:Step Description**"))
                {
                    rtnString = rtnString.Replace("**O:Step Description**", otOtherTags.StepDescription);
                }
                if (rtnString.Contains("**O:Role Name**"))
                {
                    rtnString = rtnString.Replace("**O:Role Name**", otOtherTags.RoleName);
                }
                if (rtnString.Contains("**O:Role Description**"))
                {
                    rtnString = rtnString.Replace("**O:Role Description**", otOtherTags.RoleDescription);
                }
                if (rtnString.Contains("**O:Document Count**"))
                {
                    rtnString = rtnString.Replace("**O:Document Count**", otOtherTags.DocumentCount);
                }
                if (rtnString.Contains("**O:Date Prompt**"))
                {
                    rtnString = rtnString.Replace("**O:Date Prompt**", otOtherTags.DatePrompt);
                }
                if (rtnString.Contains("**O:GUID**"))
                {
                    rtnString = rtnString.Replace("**O:GUID**", otOtherTags.GUID);
                }
                if (!bSkipDates)
                {
                    // The three system date tags may carry offset suffixes, so they are handled by
                    // a regex scan instead of a plain Replace.
                    if (rtnString.Contains("**O:System Date And Time**") || rtnString.Contains("**O:System Date**") || rtnString.Contains("**O:System Time**"))
                    {
                        string strEmpty = "";
                        
                        // Matches a "**O:System...**" tag followed by any run of offset groups
                        // such as "(D+3)" or "(M - 1)": one of Y, M, D, h, m or s, a sign and a
                        // number, with optional whitespace before the bracket, after the letter
                        // and after the sign. For "**O:System Date**(D+3)(h-2)", the whole string
                        // is one match.
                        string Query = @"(\*\*O\:System[^\*]+\*\*)(\s*\([YMDhms]\s*[+-]\s*[0-9]+\))*";
                        Regex r = new Regex(Query);
                        Match m = r.Match(rtnString);

                        while (m.Success)
                        {
                            // Groups[0] is the whole match, covering both the tag and its offsets.
                            string strTag = m.Groups[0].Value;
                            int Index = m.Groups[0].Index;
                            int Length = m.Groups[0].Length;
                            // The full match goes to CalculateDateTime with
                            // otOtherTags.DateAndTime as the base, and the result becomes text
                            // through the default DateTime.ToString of the current culture.
                            string strNewDateTime = this.CalculateDateTime(strTag, ref strEmpty, otOtherTags.DateAndTime).ToString();


                            StringBuilder sb = new StringBuilder(rtnString);
                            // The match is cut out by position instead of by Replace, so each
                            // occurrence is resolved with the offsets written right after it, and
                            // two tags with different offsets get different values.
                            sb.Remove(Index, Length);
                            if (strTag.Contains("**O:System Date And Time**"))
                            {
                                rtnString = sb.Insert(Index, strNewDateTime).ToString();
                            }
                            else if (strTag.Contains("**O:System Date**"))
                            {
                                // The date part is taken as the text before the first space of the
                                // default date and time string.
                                rtnString = sb.Insert(Index, strNewDateTime.Split(' ')[0]).ToString();
                            }
                            else if (strTag.Contains("**O:System Time**"))
                            {
                                // The time part is everything after the first space of the
                                // default DateTime.ToString() text, the clock time and any
                                // day-period marker, so it assumes a culture whose default
                                // format puts the date first.
                                rtnString = sb.Insert(Index, strNewDateTime.Substring(strNewDateTime.IndexOf(' ') + 1)).ToString();
                            }
                            // Scanning resumes at Index, where the inserted text now starts,
                            // because the text before it has already been handled and every
                            // position after it has shifted.
                            m = r.Match(rtnString, Index);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DebugOut _DebugOut = new DebugOut();

                _DebugOut.LogError("ReplaceOtherTag - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                _DebugOut.LogError(" " + ex.Source, "Webflow");
                _DebugOut.LogError(" " + ex.StackTrace, "Webflow");
                _DebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            }
            return rtnString;
        }

        /// <summary>
        /// Removes the nine characters Windows does not allow in file names: \ / : * ? " &lt; &gt;
        /// |. For "Q1/Report: Draft?" the result is "Q1Report Draft". Spaces and all other
        /// characters are kept. A null input throws in the first Replace; the catch logs it and the
        /// method returns null.
        /// </summary>
        public string ReplaceInvalidFileCharacters(string strInputString)
        {
            string rtnString = strInputString;
            try
            {
                rtnString = rtnString.Replace("\\", "");
                rtnString = rtnString.Replace("/", "");
                rtnString = rtnString.Replace(":", "");
                rtnString = rtnString.Replace("*", "");
                rtnString = rtnString.Replace("?", "");
                rtnString = rtnString.Replace("\"", "");
                rtnString = rtnString.Replace("<", "");
                rtnString = rtnString.Replace(">", "");
                rtnString = rtnString.Replace("|", "");
            }
            catch (Exception ex)
            {
                DebugOut _DebugOut = new DebugOut();

                _DebugOut.LogError("ReplaceSpecialFileCharacters - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                _DebugOut.LogError(" " + ex.Source, "Webflow");
                _DebugOut.LogError(" " + ex.StackTrace, "Webflow");
                _DebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            }

            return rtnString;
        }

        /// <summary>
        /// Writes one rule's output into the caller's data. For a plain field it stores strValue in
        /// arrFieldData at the index of the field whose Name equals ftFieldRuleDefinition.Field,
        /// compared case-sensitively; with no match nothing changes. For a field group it finds the
        /// group by case-insensitive name and appends, replaces or clears its rows in
        /// FieldGroupData, which is edited in place. Any other FieldGroupAction leaves the group
        /// unchanged.
        /// </summary>
        public void BuildOutputArray(FieldTypeRule ftFieldRuleDefinition, DORLERIA.FortisBlue.DataContracts.Field[] arrDocTypeFields, ref string[] arrFieldData, string strValue, DORLERIA.FortisBlue.DataContracts.FieldGroup[] DocTypeFieldGroups, DORLERIA.FortisBlue.DataContracts.FieldGroupData[] FieldGroupData)
        {
            try
            {
                if (!ftFieldRuleDefinition.FieldGroup)
                {
                    // Only the first field with a matching name receives the value; a later field
                    // with the same name keeps its old value.
                    for (int iIndex = 0; iIndex <= arrDocTypeFields.Length - 1; iIndex++)
                    {
                        if (arrDocTypeFields[iIndex].Name == ftFieldRuleDefinition.Field)
                        {
                            arrFieldData[iIndex] = strValue;
                            break;
                        }
                    }
                }
                else
                {
                    // If no group name matches, iIndex stays -1 and the first
                    // FieldGroupData[iIndex] access under Append, Replace or Delete throws. The
                    // catch logs the error and the data is left as it was.
                    int iIndex = -1;
                    for (int x = 0; x < DocTypeFieldGroups.Length; x++)
                    {
                        if (DocTypeFieldGroups[x].Name.ToLower() == ftFieldRuleDefinition.Field.ToLower())
                        {
                            iIndex = x;
                            break;
                        }
                    }
                    // Action names are compared exactly, so a lowercase "append" does nothing.
                    if (ftFieldRuleDefinition.FieldGroupAction == "Append")
                    {
                        // Null rows become an empty array so that Concat below has a sequence to
                        // extend.
                        if (FieldGroupData[iIndex].FieldData == null)
                        {
                            FieldGroupData[iIndex].FieldData = new string[0][];
                        }

                        // Creates one new row per entry in FieldGroupValues, each as wide as the
                        // group's column list. Column 0 is set to "0", and columns not named in
                        // FieldGroupFields stay null.
                        string[][] ilrdTemp = new string[ftFieldRuleDefinition.FieldGroupValues.Length][];
                        for (int r = 0; r < ftFieldRuleDefinition.FieldGroupValues.Length; r++)
                        {
                            ilrdTemp[r] = new string[DocTypeFieldGroups[iIndex].Fields.Length];
                            ilrdTemp[r][0] = "0";
                        }

                        // Go through each field provided
                        for (int i = 0; i < ftFieldRuleDefinition.FieldGroupFields.Length; i++)
                        {
                            // now search for where it goes in the column list and apply for each row
                            for (int j = 0; j < DocTypeFieldGroups[iIndex].Fields.Length; j++)
                            {
                                if (DocTypeFieldGroups[iIndex].Fields[j].Name.ToLower() == ftFieldRuleDefinition.FieldGroupFields[i].ToLower())
                                {
                                    for (int r = 0; r < ftFieldRuleDefinition.FieldGroupValues.Length; r++)
                                    {
                                        // FieldGroupValues[r][i] is row r's value for the i-th
                                        // named field, so each value row must list its values in
                                        // FieldGroupFields order. For example, columns [Col0,
                                        // Item, Qty] with FieldGroupFields ["qty", "item"] and
                                        // FieldGroupValues [["2", "Pen"]] give the row ["0",
                                        // "Pen", "2"].
                                        ilrdTemp[r][j] = ftFieldRuleDefinition.FieldGroupValues[r][i];
                                    }
                                }
                            }
                        }

                        // add the new row to the end of the current row 
                        FieldGroupData[iIndex].FieldData = FieldGroupData[iIndex].FieldData.Concat(ilrdTemp).ToArray();
                    }
                    else if (ftFieldRuleDefinition.FieldGroupAction == "Replace")
                    {
                        // Replace discards all existing rows and builds the new ones directly in
                        // the group's array, using the same column mapping as Append and setting
                        // column 0 to "0".
                        FieldGroupData[iIndex].FieldData = null;
                        FieldGroupData[iIndex].FieldData = new string[ftFieldRuleDefinition.FieldGroupValues.Length][];

                        for (int j = 0; j < ftFieldRuleDefinition.FieldGroupValues.Length; j++)
                        {
                            FieldGroupData[iIndex].FieldData[j] = new string[DocTypeFieldGroups[iIndex].Fields.Length];
                            FieldGroupData[iIndex].FieldData[j][0] = "0";
                        }

                        // Go through each field provided
                        for (int i = 0; i < ftFieldRuleDefinition.FieldGroupFields.Length; i++)
                        {
                            // now search for where it goes in the column list and apply for each row
                            for (int j = 0; j < DocTypeFieldGroups[iIndex].Fields.Length; j++)
                            {
                                if (DocTypeFieldGroups[iIndex].Fields[j].Name.ToLower() == ftFieldRuleDefinition.FieldGroupFields[i].ToLower())
                                {
                                    for (int r = 0; r < ftFieldRuleDefinition.FieldGroupValues.Length; r++)
                                    {
                                        FieldGroupData[iIndex].FieldData[r][j] = ftFieldRuleDefinition.FieldGroupValues[r][i];
                                    }
                                }
                            }
                        }
                    }
                    else if (ftFieldRuleDefinition.FieldGroupAction == "Delete")
                    {
                        // Delete leaves an empty array instead of null, so the group ends with
                        // zero rows and code that reads FieldData.Length sees 0.
                        FieldGroupData[iIndex].FieldData = null;
                        FieldGroupData[iIndex].FieldData = new string[0][];
                    }
                }
            }
            catch (Exception ex)
            {
                DebugOut _DebugOut = new DebugOut();

                _DebugOut.LogError("BuildOutputArray - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                _DebugOut.LogError(" " + ex.Source, "Webflow");
                _DebugOut.LogError(" " + ex.StackTrace, "Webflow");
                _DebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            }
        }

        /// <summary>
        /// Short overload that forwards to the full ActionConditionsPassed. It passes false, 0, two
        /// empty strings, null and true for the remaining parameters, and passes both ref message
        /// strings through so the caller receives whatever the full overload writes into them.
        /// </summary>
        public bool ActionConditionsPassed(ActionRule arRule, DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo, DORLERIA.FortisBlue.DataContracts.Field[] arrDocTypeFields, string[] arrFieldData, ref string strConditionResponseMessage, ref string strConditionResponseMessageDetails, TagReplacementValues tvTagValuesSource)
        {
            return ActionConditionsPassed(arRule, uiUserInfo, arrDocTypeFields, arrFieldData, ref strConditionResponseMessage, ref strConditionResponseMessageDetails, tvTagValuesSource, false, 0, "", "", null, true);
        }
    }
}
