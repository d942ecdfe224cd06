/*
 * Evaluates a single workflow condition by comparing a field value with a target value under a
 * numbered operator and a named data type, and appends a readable pass/fail line to a details
 * string the caller passes by reference. The other methods maintain settings text that links steps
 * to actions and conditions, and processes to steps. Each of those creates a Settings object and
 * reads every step, scheduled step or process. It splits the stored text on "*&*" between entries
 * and "*|*" between fields, drops matching entries, rejoins the rest and writes it back. Every
 * method catches all exceptions, logs them through DebugOut under "Webflow" and carries on with
 * the result it had so far.
 */
#region Using
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Collections;
using System.Text.RegularExpressions;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Data.OleDb;

using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.Util;

#endregion

namespace WebflowServiceProxy
{
  public partial class WebflowService : IWebflowService
  {
    /// <summary>
    /// Returns whether the field passes the operator test against the value; strDataType ("string",
    /// "int", "real", "time" or "date") picks which typed pair is used, and the AsString pair is
    /// used only in the details text. After the test, one line is appended to
    /// strConditionResponseMessageDetails from the "WebflowSvcCondMsgDetails" format with field
    /// name, field text, operator text, value text, "Passed" or "Failed" and the continuation, in
    /// that order.
    /// </summary>
    private bool EvaluateExpression(string strOperator, string strFieldName, string strDataType, string strFieldValueAsString, string strValueAsString, string strField, int? iField, double? dField, DateTime? dtField, string strValue, int? iValue, double? dValue, DateTime? dtValue, ref string strConditionResponseMessageDetails, string strContinuation)
    {
      // Starts false, so an unknown data type or operator code, or an exception before a test,
      // gives false.
      bool bRet = false;
      // Stays empty for an operator code outside "0" to "15", so the details line then has a blank
      // operator.
      string strOperatorLang = "";

      try
      {
        // Adjust for some string comparisons where we don't want to be case sensitive
        if (strDataType == "string")
        {
          // Null becomes "" so the string tests below cannot hit a null; lowering both sides makes
          // every string operator case-insensitive, while the AsString copies in the message keep
          // their original case.
          strField = (strField == null) ? "" : strField.ToLower();
          strValue = (strValue == null) ? "" : strValue.ToLower();
        }

        // Add blank continuation if none was specified
        if (strContinuation.ToLower() == "none")
        {
          // "None" in any letter case means no continuation text; a null continuation would throw
          // here and be caught below.
          strContinuation = "";
        }

        // Add a new line to the condition evaluation details
        if (strConditionResponseMessageDetails.Length > 0)
        {
          // Separates this call's line from earlier ones; since it runs before the test, an
          // exception later leaves the details ending in a bare line break with no line after it.
          strConditionResponseMessageDetails = strConditionResponseMessageDetails + "\r\n";
        }


        // Operator codes arrive as strings; there is no default branch, so an unknown code leaves
        // bRet false and the operator text empty.
        switch (strOperator)
        {
          case "0":		// Is Equal To
            if (strDataType == "string")
            {
              if (strField == strValue) bRet = true;
            }
            else if (strDataType == "int")
            {
              // Reading .Value on a null nullable throws InvalidOperationException, so an empty
              // int field or value lands in the catch: the result is false and no details line is
              // written. The same holds for every .Value read below.
              if (iField.Value == iValue.Value) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField.Value == dValue.Value) bRet = true;
            }
            else if (strDataType == "time")
            {
              // Only the time of day is compared, so 14:30 on two different days counts as equal.
              if (dtField.Value.TimeOfDay.CompareTo(dtValue.Value.TimeOfDay) == 0) bRet = true;
            }
            else if (strDataType == "date")
            {
              // Only the calendar day is compared; the time part of either value is dropped.
              if (dtField.Value.Date.CompareTo(dtValue.Value.Date) == 0) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcIsEqualTo");
            break;

          case "1":		// Is Not Equal To
            if (strDataType == "string")
            {
              if (strField != strValue) bRet = true;
            }
            else if (strDataType == "int")
            {
              if (iField.Value != iValue.Value) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField.Value != dValue.Value) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField.Value.TimeOfDay.CompareTo(dtValue.Value.TimeOfDay) != 0) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.CompareTo(dtValue.Value.Date) != 0) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcIsNotEqualTo");
            break;

          case "2":		// Is Greater Than
            if (strDataType == "string")
            {
              // String.CompareTo orders by culture-sensitive text rules, not by number, so "10"
              // compared with "9" is less than zero and "Is Greater Than" fails.
              if (strField.CompareTo(strValue) > 0) bRet = true;
            }
            else if (strDataType == "int")
            {
              if (iField.Value > iValue.Value) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField.Value > dValue.Value) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField.Value.TimeOfDay.CompareTo(dtValue.Value.TimeOfDay) > 0) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.CompareTo(dtValue.Value.Date) > 0) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcIsGreaterThan");
            break;

          case "3":		// Is Less Than
            if (strDataType == "string")
            {
              if (strField.CompareTo(strValue) < 0) bRet = true;
            }
            else if (strDataType == "int")
            {
              if (iField.Value < iValue.Value) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField.Value < dValue.Value) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField.Value.TimeOfDay.CompareTo(dtValue.Value.TimeOfDay) < 0) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.CompareTo(dtValue.Value.Date) < 0) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcIsLessThan");
            break;

          case "4":		// Is Greater Than or Equal To
            if (strDataType == "string")
            {
              if (strField.CompareTo(strValue) >= 0) bRet = true;
            }
            else if (strDataType == "int")
            {
              if (iField.Value >= iValue.Value) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField.Value >= dValue.Value) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField.Value.TimeOfDay.CompareTo(dtValue.Value.TimeOfDay) >= 0) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.CompareTo(dtValue.Value.Date) >= 0) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcIsGreaterThanOrEqualTo");
            break;

          case "5":		// Is Less Than or Equal To
            if (strDataType == "string")
            {
              if (strField.CompareTo(strValue) <= 0) bRet = true;
            }
            else if (strDataType == "int")
            {
              if (iField.Value <= iValue.Value) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField.Value <= dValue.Value) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField.Value.TimeOfDay.CompareTo(dtValue.Value.TimeOfDay) <= 0) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.CompareTo(dtValue.Value.Date) <= 0) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcIsLessThanOrEqualTo");
            break;

          case "6":		// Is Like
            // NOTE: % means wildcard, [] encloses character range, ^ negates character range
            if (strDataType == "string")
            {
              // Escaping first makes every regex character in the value literal, so only the
              // wildcards restored below act as pattern syntax.
              string likepattern = Regex.Escape(strValue);
              // "%" and "_" are not touched by Regex.Escape, so they survive and turn into a lazy
              // any-run and a single any-character. For example "a%c" becomes "a.*?c".
              likepattern = likepattern.Replace("%", ".*?").Replace("_", ".");
              // Brackets and the caret are unescaped again so "[...]" and "[^...]" act as
              // character sets. For example "[^a]" escapes to "\[\^a]" and comes back as "[^a]".
              likepattern = likepattern.Replace("\\[", "[").Replace("\\]", "]").Replace("\\^", "^");
              // The pattern is not anchored, so it only has to match somewhere inside the field.
              // "a.*?c" matches "xabcx" as well as "abc".
              bRet = Regex.IsMatch(strField, likepattern);
            }
            else if (strDataType == "int")
            {
              // The int value's text holds only digits and an optional minus sign, so there are no
              // wildcards. The test becomes "value digits appear inside field digits": value 23
              // matches field 1234.
              string likepattern = Regex.Escape(iValue.Value.ToString());
              likepattern = likepattern.Replace("%", ".*?").Replace("_", ".");
              likepattern = likepattern.Replace("\\[", "[").Replace("\\]", "]").Replace("\\^", "^");
              bRet = Regex.IsMatch(iField.Value.ToString(), likepattern);
            }
            else if (strDataType == "real")
            {
              // Both numbers are turned into text with the current culture, so the decimal
              // separator matches on both sides; an escaped "." in "1.5" stays a literal dot.
              string likepattern = Regex.Escape(dValue.Value.ToString());
              likepattern = likepattern.Replace("%", ".*?").Replace("_", ".");
              likepattern = likepattern.Replace("\\[", "[").Replace("\\]", "]").Replace("\\^", "^");
              bRet = Regex.IsMatch(dField.Value.ToString(), likepattern);
            }
            else if (strDataType == "time")
            {
              // TimeSpan text has the fixed "hh:mm:ss" shape, for example "14:30:00", with a
              // fraction part only when there are sub-second ticks.
              string likepattern = Regex.Escape(dtValue.Value.TimeOfDay.ToString());
              likepattern = likepattern.Replace("%", ".*?").Replace("_", ".");
              likepattern = likepattern.Replace("\\[", "[").Replace("\\]", "]").Replace("\\^", "^");
              bRet = Regex.IsMatch(dtField.Value.TimeOfDay.ToString(), likepattern);
            }
            else if (strDataType == "date")
            {
              // Date text uses the current culture and includes the midnight time part, so the
              // pattern is matched against the full date-and-time string.
              string likepattern = Regex.Escape(dtValue.Value.Date.ToString());
              likepattern = likepattern.Replace("%", ".*?").Replace("_", ".");
              likepattern = likepattern.Replace("\\[", "[").Replace("\\]", "]").Replace("\\^", "^");
              bRet = Regex.IsMatch(dtField.Value.Date.ToString(), likepattern);
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcLike");
            break;

          case "7":		// Is Not Like
            // NOTE: % means wildcard, [] encloses character range, ^ negates character range
            if (strDataType == "string")
            {
              string likepattern = Regex.Escape(strValue);
              likepattern = likepattern.Replace("%", ".*?").Replace("_", ".");
              likepattern = likepattern.Replace("\\[", "[").Replace("\\]", "]").Replace("\\^", "^");
              // Same pattern building as "Is Like"; only the match result is negated.
              bRet = !Regex.IsMatch(strField, likepattern);
            }
            else if (strDataType == "int")
            {
              string likepattern = Regex.Escape(iValue.Value.ToString());
              likepattern = likepattern.Replace("%", ".*?").Replace("_", ".");
              likepattern = likepattern.Replace("\\[", "[").Replace("\\]", "]").Replace("\\^", "^");
              bRet = !Regex.IsMatch(iField.Value.ToString(), likepattern);
            }
            else if (strDataType == "real")
            {
              string likepattern = Regex.Escape(dValue.Value.ToString());
              likepattern = likepattern.Replace("%", ".*?").Replace("_", ".");
              likepattern = likepattern.Replace("\\[", "[").Replace("\\]", "]").Replace("\\^", "^");
              bRet = !Regex.IsMatch(dField.Value.ToString(), likepattern);
            }
            else if (strDataType == "time")
            {
              string likepattern = Regex.Escape(dtValue.Value.TimeOfDay.ToString());
              likepattern = likepattern.Replace("%", ".*?").Replace("_", ".");
              likepattern = likepattern.Replace("\\[", "[").Replace("\\]", "]").Replace("\\^", "^");
              bRet = !Regex.IsMatch((dtField.Value.TimeOfDay.ToString()), likepattern);
            }
            else if (strDataType == "date")
            {
              string likepattern = Regex.Escape(dtValue.Value.Date.ToString());
              likepattern = likepattern.Replace("%", ".*?").Replace("_", ".");
              likepattern = likepattern.Replace("\\[", "[").Replace("\\]", "]").Replace("\\^", "^");
              bRet = !Regex.IsMatch(dtField.Value.Date.ToString(), likepattern);
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcNotLike");
            break;

          case "8":		// Is Empty
            if (strDataType == "string")
            {
              // strField cannot be null here because the string branch above has already turned
              // null into "".
              if (strField.Length == 0) bRet = true;
            }
            else if (strDataType == "int")
            {
              // For numeric and time/date types, "empty" means the nullable has no value.
              if (iField == null) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField == null) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField == null) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField == null) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcIsEmpty");
            break;

          case "9":		// Is Not Empty
            if (strDataType == "string")
            {
              if (strField.Length > 0) bRet = true;
            }
            else if (strDataType == "int")
            {
              if (iField != null) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField != null) bRet = true;
            }
            else if (strDataType == "time")
            {
              // A present time always gives non-empty text, so the result is true. A null dtField
              // throws on .Value, which leaves false and no details line.
              if (dtField.Value.TimeOfDay.ToString().Length > 0) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.ToString().Length > 0) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcIsNotEmpty");
            break;

          case "10":		// Contains
            if (strDataType == "string")
            {
              // Both sides are already lowered; an empty value is contained in any field, so this
              // is true whenever strValue is empty or null.
              if (strField.Contains(strValue)) bRet = true;
            }
            else if (strDataType == "int")
            {
              // The test works on decimal text. Field 1234 contains value 23, and a negative
              // value's minus sign must also appear in the field.
              if (iField.Value.ToString().Contains(iValue.Value.ToString())) bRet = true;
            }
            else if (strDataType == "real")
            {
              // The text comes from the current culture, so value 2.5 is found inside field 12.5
              // but not inside 12.
              if (dField.Value.ToString().Contains(dValue.Value.ToString())) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField.Value.TimeOfDay.ToString().Contains(dtValue.Value.TimeOfDay.ToString())) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.ToString().Contains(dtValue.Value.Date.ToString())) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcContains");
            break;

          case "11":		// Does Not Contain
            if (strDataType == "string")
            {
              // An empty value is contained in every string, so "Does Not Contain" with an empty
              // value is always false.
              if (strField.Contains(strValue) == false) bRet = true;
            }
            else if (strDataType == "int")
            {
              if (iField.Value.ToString().Contains(iValue.Value.ToString()) == false) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField.Value.ToString().Contains(dValue.Value.ToString()) == false) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField.Value.TimeOfDay.ToString().Contains(dtValue.Value.TimeOfDay.ToString()) == false) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.ToString().Contains(dtValue.Value.Date.ToString()) == false) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcDoesNotContain");
            break;

          case "12":		// Begins With
            if (strDataType == "string")
            {
              // String.StartsWith(string) compares using the current culture, and an empty value
              // matches every field.
              if (strField.StartsWith(strValue)) bRet = true;
            }
            else if (strDataType == "int")
            {
              // Field 1234 begins with value 12 as text.
              if (iField.Value.ToString().StartsWith(iValue.Value.ToString())) bRet = true;
            }
            else if (strDataType == "real")
            {
              // Value 1 prints as "1", so field 12.5 ("12.5") begins with it and the test passes.
              if (dField.Value.ToString().StartsWith(dValue.Value.ToString())) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField.Value.TimeOfDay.ToString().StartsWith(dtValue.Value.TimeOfDay.ToString())) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.ToString().StartsWith(dtValue.Value.Date.ToString())) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcBeginsWith");
            break;

          case "13":		// Does Not Begin With
            if (strDataType == "string")
            {
              if (strField.StartsWith(strValue) == false) bRet = true;
            }
            else if (strDataType == "int")
            {
              if (iField.Value.ToString().StartsWith(iValue.Value.ToString()) == false) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField.Value.ToString().StartsWith(dValue.Value.ToString()) == false) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField.Value.TimeOfDay.ToString().StartsWith(dtValue.Value.TimeOfDay.ToString()) == false) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.ToString().StartsWith(dtValue.Value.Date.ToString()) == false) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcDoesNotBeginWith");
            break;

          case "14":		// Ends With
            if (strDataType == "string")
            {
              if (strField.EndsWith(strValue)) bRet = true;
            }
            else if (strDataType == "int")
            {
              // Field 1234 ends with value 34 as text.
              if (iField.Value.ToString().EndsWith(iValue.Value.ToString())) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField.Value.ToString().EndsWith(dValue.Value.ToString())) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField.Value.TimeOfDay.ToString().EndsWith(dtValue.Value.TimeOfDay.ToString())) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.ToString().EndsWith(dtValue.Value.Date.ToString())) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcEndsWith");
            break;

          case "15":		// Does Not End With
            if (strDataType == "string")
            {
              if (strField.EndsWith(strValue) == false) bRet = true;
            }
            else if (strDataType == "int")
            {
              if (iField.Value.ToString().EndsWith(iValue.Value.ToString()) == false) bRet = true;
            }
            else if (strDataType == "real")
            {
              if (dField.Value.ToString().EndsWith(dValue.Value.ToString()) == false) bRet = true;
            }
            else if (strDataType == "time")
            {
              if (dtField.Value.TimeOfDay.ToString().EndsWith(dtValue.Value.TimeOfDay.ToString()) == false) bRet = true;
            }
            else if (strDataType == "date")
            {
              if (dtField.Value.Date.ToString().EndsWith(dtValue.Value.Date.ToString()) == false) bRet = true;
            }

            strOperatorLang = rsMgr.GetText("WebflowSvcDoesNotEndWith");
            break;
        }

        // Write condition evaluation details
        strConditionResponseMessageDetails = strConditionResponseMessageDetails +
            string.Format(rsMgr.GetText("WebflowSvcCondMsgDetails"),
              strFieldName, strFieldValueAsString, strOperatorLang, strValueAsString, ((bRet == true) ? "Passed" : "Failed"), strContinuation);
      }
      catch (Exception ex)
      {
        // Logs the message, source, stack trace and a divider line. bRet is returned as it stood,
        // so an error raised after a test has set it (for example while looking up text) can still
        // return true with no details line added.
        DebugOut d = new DebugOut();
        d.LogError("EvaluateExpression - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
        d.LogError(" " + ex.Source, "Webflow");
        d.LogError(" " + ex.StackTrace, "Webflow");
        d.LogError("---------------------------------------------------------------------", "Webflow");
      }

      return bRet;
    }

    /// <summary>
    /// Removes every action rule that names the given action type and name, first from regular
    /// steps and then from scheduled steps. It rewrites the ActionRules setting of each step that
    /// had any rules.
    /// </summary>
    private void RemoveActionFromSteps(string strActionType, string strActionName)
    {
      int i = 0;
      int j = 0;

      // The same Settings instance both reads the step lists and writes the updated rule strings.
      Settings oSettings = new Settings();

      try
      {
        // Remove action from regular steps
        ArrayList arlSteps;
        arlSteps = oSettings.GetAllSteps();

        for (i = 0; i <= arlSteps.Count - 1; i++)
        {
          StepSettings oStepSettings;
          oStepSettings = (StepSettings)arlSteps[i];
          // Steps with no rules are skipped and not rewritten.
          if (oStepSettings.strActionRules.Length > 0)
          {
            ArrayList arlNewActionRules = new ArrayList();
            // StringSplitOptions.None keeps empty entries. An empty entry then has one field, and
            // reading index 1 below throws.
            string[] strarrActionRules = oStepSettings.strActionRules.Split(new string[] { "*&*" }, StringSplitOptions.None);
            string strFullActionRules = "";
            for (j = 0; j <= strarrActionRules.Length - 1; j++)
            {
              string[] strarrActionRuleDetails = strarrActionRules[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
              // In regular steps the type is at index 1 and the name at index 2. The match is
              // exact and case-sensitive, and an entry is kept if either part differs. For
              // "A*|*T*|*N*&*B*|*T*|*M", removing type T, name N keeps only "B*|*T*|*M".
              if ((strarrActionRuleDetails[1] != strActionType) ||
                   (strarrActionRuleDetails[2] != strActionName))
              {
                // Kept entries keep their original text and order.
                arlNewActionRules.Add(strarrActionRules[j]);
              }
            }

            // Set Action Rules
            for (j = 0; j <= arlNewActionRules.Count - 1; j++)
            {
              // Rejoins with "*&*" only between entries, so no leading or trailing separator is
              // produced.
              if (strFullActionRules.Length > 0)
              {
                strFullActionRules = strFullActionRules + "*&*";
              }
              strFullActionRules = strFullActionRules + arlNewActionRules[j];
            }
            // Written even when nothing was removed. If every entry matched, the setting becomes
            // "".
            oSettings.SetStepValue(oStepSettings.strName, "ActionRules", strFullActionRules);
          }
        }

        // Remove action from scheduled steps
        ArrayList arlScheduledSteps;
        // Runs only if the regular-step pass finished; an exception there skips this whole pass.
        arlScheduledSteps = oSettings.GetAllScheduledSteps();

        for (i = 0; i <= arlScheduledSteps.Count - 1; i++)
        {
          ScheduledStepSettings oScheduledStepSettings;
          oScheduledStepSettings = (ScheduledStepSettings)arlScheduledSteps[i];
          if (oScheduledStepSettings.strActionRules.Length > 0)
          {
            ArrayList arlNewActionRules = new ArrayList();
            string[] strarrActionRules = oScheduledStepSettings.strActionRules.Split(new string[] { "*&*" }, StringSplitOptions.None);
            string strFullActionRules = "";
            for (j = 0; j <= strarrActionRules.Length - 1; j++)
            {
              string[] strarrActionRuleDetails = strarrActionRules[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
              // Scheduled-step entries carry the type at index 0 and the name at index 1, one
              // position earlier than in regular steps.
              if ((strarrActionRuleDetails[0] != strActionType) ||
                   (strarrActionRuleDetails[1] != strActionName))
              {
                arlNewActionRules.Add(strarrActionRules[j]);
              }
            }

            // Set Action Rules
            for (j = 0; j <= arlNewActionRules.Count - 1; j++)
            {
              if (strFullActionRules.Length > 0)
              {
                strFullActionRules = strFullActionRules + "*&*";
              }
              strFullActionRules = strFullActionRules + arlNewActionRules[j];
            }
            // As above, an entry with too few fields throws and the catch leaves later scheduled
            // steps unchanged, while steps already written stay written.
            oSettings.SetScheduledStepValue(oScheduledStepSettings.strName, "ActionRules", strFullActionRules);
          }
        }
      }
      catch (Exception ex)
      {
        DebugOut d = new DebugOut();
        d.LogError("RemoveActionFromSteps - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
        d.LogError(" " + ex.Source, "Webflow");
        d.LogError(" " + ex.StackTrace, "Webflow");
        d.LogError("---------------------------------------------------------------------", "Webflow");
      }
    }

    /// <summary>
    /// Finds the description for an action in a table whose rows hold type at [0], name at [1] and
    /// description at [2]. It returns the first row's description, or "" when nothing matches.
    /// </summary>
    private string GetActionDescription(object[][] objarrAllActions, string strActionType, string strActionName)
    {
      string strActionDescription = "";

      int i;

      try
      {
        for (i = 0; i <= objarrAllActions.Length - 1; i++)
        {
          // Type and name are both matched ignoring case, unlike the exact matching the removal
          // methods use.
          if ((objarrAllActions[i][0].ToString().ToLower() == strActionType.ToLower()) &&
              (objarrAllActions[i][1].ToString().ToLower() == strActionName.ToLower()))
          {
            strActionDescription = objarrAllActions[i][2].ToString();
            // Stops at the first match, so later duplicate rows are never read.
            break;
          }
        }
      }
      catch (Exception ex)
      {
        // A null table, a null cell or a row shorter than three elements throws. The error is
        // logged, and any description found before it is returned; otherwise "".
        DebugOut d = new DebugOut();
        d.LogError("GetActionDescription - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
        d.LogError(" " + ex.Source, "Webflow");
        d.LogError(" " + ex.StackTrace, "Webflow");
        d.LogError("---------------------------------------------------------------------", "Webflow");
      }

      return strActionDescription;
    }

    /// <summary>
    /// Mirrors RemoveActionFromSteps for the ActionConditions setting. It drops every condition
    /// entry whose type and name both equal the given ones, first in regular steps and then in
    /// scheduled steps.
    /// </summary>
    private void RemoveActionConditionFromSteps(string strConditionType, string strConditionName)
    {
      int i = 0;
      int j = 0;

      Settings oSettings = new Settings();

      try
      {
        // Remove condition from regular steps
        ArrayList arlSteps;
        arlSteps = oSettings.GetAllSteps();

        for (i = 0; i <= arlSteps.Count - 1; i++)
        {
          StepSettings oStepSettings;
          oStepSettings = (StepSettings)arlSteps[i];
          // Steps with no conditions are left untouched.
          if (oStepSettings.strActionConditions.Length > 0)
          {
            ArrayList arlNewActionConditions = new ArrayList();
            string[] strarrActionConditions = oStepSettings.strActionConditions.Split(new string[] { "*&*" }, StringSplitOptions.None);
            string strFullActionConditions = "";
            for (j = 0; j <= strarrActionConditions.Length - 1; j++)
            {
              string[] strarrActionConditionDetails = strarrActionConditions[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
              // Regular steps hold the condition type at index 1 and the name at index 2. The
              // match is exact and case-sensitive.
              if ((strarrActionConditionDetails[1] != strConditionType) ||
                   (strarrActionConditionDetails[2] != strConditionName))
              {
                arlNewActionConditions.Add(strarrActionConditions[j]);
              }
            }

            // Set Action Conditions
            for (j = 0; j <= arlNewActionConditions.Count - 1; j++)
            {
              if (strFullActionConditions.Length > 0)
              {
                strFullActionConditions = strFullActionConditions + "*&*";
              }
              strFullActionConditions = strFullActionConditions + arlNewActionConditions[j];
            }
            // Written back even when no entry matched. Removing the last entry stores "".
            oSettings.SetStepValue(oStepSettings.strName, "ActionConditions", strFullActionConditions);
          }
        }

        // Remove condition from scheduled steps
        ArrayList arlScheduledSteps;
        arlScheduledSteps = oSettings.GetAllScheduledSteps();
        for (i = 0; i <= arlScheduledSteps.Count - 1; i++)
        {
          ScheduledStepSettings oScheduledStepSettings;
          oScheduledStepSettings = (ScheduledStepSettings)arlScheduledSteps[i];
          if (oScheduledStepSettings.strActionConditions.Length > 0)
          {
            ArrayList arlNewActionConditions = new ArrayList();
            string[] strarrActionConditions = oScheduledStepSettings.strActionConditions.Split(new string[] { "*&*" }, StringSplitOptions.None);
            string strFullActionConditions = "";
            for (j = 0; j <= strarrActionConditions.Length - 1; j++)
            {
              string[] strarrActionConditionDetails = strarrActionConditions[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
              // Scheduled steps hold the type at index 0 and the name at index 1.
              if ((strarrActionConditionDetails[0] != strConditionType) ||
                   (strarrActionConditionDetails[1] != strConditionName))
              {
                arlNewActionConditions.Add(strarrActionConditions[j]);
              }
            }

            // Set Action Conditions
            for (j = 0; j <= arlNewActionConditions.Count - 1; j++)
            {
              if (strFullActionConditions.Length > 0)
              {
                strFullActionConditions = strFullActionConditions + "*&*";
              }
              strFullActionConditions = strFullActionConditions + arlNewActionConditions[j];
            }
            // An exception in any step's parsing ends the loop. Earlier steps keep their new
            // values.
            oSettings.SetScheduledStepValue(oScheduledStepSettings.strName, "ActionConditions", strFullActionConditions);
          }
        }
      }
      catch (Exception ex)
      {
        DebugOut d = new DebugOut();
        d.LogError("RemoveActionConditionFromSteps - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
        d.LogError(" " + ex.Source, "Webflow");
        d.LogError(" " + ex.StackTrace, "Webflow");
        d.LogError("---------------------------------------------------------------------", "Webflow");
      }
    }

    /// <summary>
    /// Removes a step name from every process's "*&amp;*"-separated step list and resets the stored
    /// step count to match.
    /// </summary>
    private void RemoveStepFromProcesses(string strStepName)
    {
      int i = 0;
      int j = 0;

      Settings oSettings = new Settings();

      try
      {
        ArrayList arlProcesses;
        arlProcesses = oSettings.GetAllProcesses();

        for (i = 0; i <= arlProcesses.Count - 1; i++)
        {
          // The rebuilt list and the count start fresh for each process.
          string strNewSteps = "";
          int iNewNumberOfSteps = 0;

          ProcessSettings oProcessSettings;
          oProcessSettings = (ProcessSettings)arlProcesses[i];
          string[] strarrSteps = oProcessSettings.strSteps.Split(new string[] { "*&*" }, StringSplitOptions.None);
          for (j = 0; j <= strarrSteps.Length - 1; j++)
          {
            // Drops exact matches of the step name and also any empty entries. For example
            // "S1*&*S2*&**&*S3" without S2 becomes "S1*&*S3".
            if ((strarrSteps[j] != strStepName) && (strarrSteps[j].Length > 0))
            {
              if (strNewSteps.Length > 0)
              {
                strNewSteps = strNewSteps + "*&*";
              }

              strNewSteps = strNewSteps + strarrSteps[j];
              // Counts only the kept entries, so for the example above NumberOfSteps becomes 2.
              iNewNumberOfSteps = iNewNumberOfSteps + 1;
            }
          }

          // Set new Steps and NumberOfSteps
          oSettings.SetProcessValue(oProcessSettings.strName, "Steps", strNewSteps);
          // Every process is rewritten, even if the step was absent, so each count is recalculated
          // from its list. Steps is written before NumberOfSteps, so a failure here leaves the new
          // list with the old count.
          oSettings.SetProcessValue(oProcessSettings.strName, "NumberOfSteps", iNewNumberOfSteps.ToString());
        }
      }
      catch (Exception ex)
      {
        // Processes handled before an exception keep their new values, and later ones are not
        // processed.
        DebugOut d = new DebugOut();
        d.LogError("RemoveStepFromProcesses - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
        d.LogError(" " + ex.Source, "Webflow");
        d.LogError(" " + ex.StackTrace, "Webflow");
        d.LogError("---------------------------------------------------------------------", "Webflow");
      }
    }
  }
}
