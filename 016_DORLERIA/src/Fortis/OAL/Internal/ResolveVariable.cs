using System;
using System.Collections.Generic;
using DORLERIA.FortisBlue.Server.DataContracts;
using Type = System.Type;

namespace DORLERIA.Fortis.OAL.Internal
{
  /// <summary>
  /// Resolves and converts "@[(...)]" placeholders in query text. _searchValue, _gvField and
  /// _tempGVField are shared instance state between calls, so one instance must not run two
  /// resolutions at the same time.
  /// </summary>
  public class ResolveVariable : ObjectBase, IResolveVariable
  {
    #region Private variable declarations
    /// <summary>
    /// List which has the entire available global variable fields with us.
    /// </summary>
    private List<GlobalVariableField> _gvFieldList = new List<GlobalVariableField>();

    /// <summary>
    /// Temporary object used for matching the object from the GV list.
    /// </summary>
    private GlobalVariableField _tempGVField;

    /// <summary>
    /// Holds the variable selected from the GV Type.
    /// </summary>
    private GlobalVariableField _gvField;

    /// <summary>
    /// Holds the parameter, which has to be searched.
    /// </summary>
    private string _searchValue = string.Empty;

    #region Strings
    private const string QUERY = "Query";
    private const string DOCUMENT = "Document";
    private const string FOLDER = "Folder";
    #endregion Strings
    #endregion Private variable declarations

    /// <summary>
    /// Constructor
    /// </summary>
    internal ResolveVariable(Database db) : base(db)
    {
      UseSystemDatabase = true;
    } // CTOR - ResolveVariable()

    #region Predicate methods
    /// <summary>
    /// Implementation of Predicate method signature. 
    /// </summary>
    /// <param name="gvFieldItem"></param>
    /// <returns></returns>
    private bool GetByNamePredicate(GlobalVariableField gvFieldItem)
    {
      // Name match ignores case, so "UserName" and "username" find the same variable.
      if (string.Compare(gvFieldItem.Name, _searchValue, true) == 0)
      {
        return true;
      }

      return false;
    }//FN - GetByNamePredicate

    /// <summary>
    /// Implementation of Predicate method signature. 
    /// </summary>
    /// <param name="gvFieldItem"></param>
    /// <returns></returns>
    private bool GetByIDPredicate(GlobalVariableField gvFieldItem)
    {
      // The ID is compared as text, ignoring case, so an upper- or lower-case GUID inside a
      // placeholder both match.
      if (string.Compare(gvFieldItem.ID.ToString(), _searchValue, true) == 0)
      {
        return true;
      }

      return false;
    }//FN - GetByIDPredicate
    #endregion Predicate methods

    /// <summary>
    /// Method for resolving the query based on query id.
    /// </summary>
    /// <param name="objCaller"></param>
    /// <param name="gvId"></param>
    /// <param name="recursionCount"></param>
    /// <returns></returns>
    public string ResolveQueryID(object objCaller, Guid gvId, int recursionCount)
    {

      try
      {
        // An empty id is treated the same as an unknown variable and raises the same message.
        if (gvId != Guid.Empty)
        {
          _gvField = GlobalVariableFactory.GetFactory().GetGVType(DB, gvId).GetSelectGVFieldData();
        }
        else
        {
          throw new OALException(rsMgr.GetText("SelectedGvNotFoundMessage"));
        }

        // A field with an empty ID counts as not found, even when a field object came back.
        if ((_gvField != null) && (_gvField.ID != Guid.Empty))
        {
          return ExecuteGV(objCaller, recursionCount);
        }
        else
        {
          throw new OALException(rsMgr.GetText("SelectedGvNotFoundMessage"));
        }
      }
      catch (Exception ex)
      {
        // The error is logged and rethrown, so the return below is reached only if that call does
        // not throw.
        LogManager.LogErrorWithReThrow(ex, "ADM:912");
      }
      return string.Empty;
    }//FN - ResolveQueryID


    /// <summary>
    /// The objective of this method is to resolve the query string. Here we are checking if the query is having the GV, in which case we are trying to resolve that query and send back the response. 
    /// </summary>
    /// <param name="strQuery">Query which has to be resolved</param>
    /// <returns>Modified query string</returns>
    public string ResolveQueryString(object objCaller, string strQuery, int recursionCount)
    {
      try
      {
        // The count is raised before the check, so nesting is limited to two levels. A caller
        // passing 0 resolves at level 1, a nested call passing 1 runs at level 2, and one passing
        // 2 throws.
        recursionCount++;
        if (recursionCount <= 2)
        {
          // The variable list is reloaded here, so each resolution sees the current definitions.
          if (_gvFieldList != null || _gvFieldList.Count == 0)
          {
            GetGVList();
          }

          string executeGVResult = string.Empty;
          // Each pass takes the text between the first "@[(" and the first ")]". For "a @[(x)] b"
          // that is "x".
          while (strQuery.IndexOf("@[(") > -1)
          {
            _searchValue = strQuery.Substring(strQuery.IndexOf("@[(") + 3, strQuery.IndexOf(")]") - (strQuery.IndexOf("@[(") + 3));
            // The Find predicate reads _searchValue, so it must be set first.
            _gvField = _gvFieldList.Find(GetByIDPredicate);
            if (_gvField != null)
            {
              executeGVResult = ExecuteGV(objCaller, recursionCount);

              #region Checking the compatibility
              // Only user-defined variables get the type, size and scale checks here. Instance and
              // system variables check their own results.
              if (string.Compare(_gvField.Type, GVObjectType.UserDefined.GetDescription(), true) == 0)
              {
                if (!executeGVResult.CheckCompatibility(_gvField.DataType, Convert.ToString(_gvField.Size)))
                {
                  throw new OALException(string.Format(rsMgr.GetText("GvSaveMessage"), executeGVResult, _gvField.DataType));
                }

                if (String.Compare(_gvField.DataType, "Real Number") == 0
                    || String.Compare(_gvField.DataType, "Decimal") == 0
                    || String.Compare(_gvField.DataType, "Currency") == 0)
                {
                  // This may rewrite the value in place. The literal "error" is the failure signal
                  // tested just below.
                  Utils.CheckScalePrecisionForGV(ref executeGVResult, _gvField.Scale, _gvField.Precision);
                }

                if (string.Compare(executeGVResult, "error") == 0)
                {
                  throw new OALException(rsMgr.GetText("GvConversionMessage"));
                }
              }
              #endregion Checking the compatibility
              // Replace swaps every copy of the same placeholder at once, so repeated uses resolve
              // with one evaluation.
              strQuery = strQuery.Replace("@[(" + _searchValue + ")]", executeGVResult).Trim();
            }
            else
            {
              // The first unknown id ends the loop, so it and any later placeholders stay in the
              // text unchanged.
              break;
            }
          }
        }
        else
        {
          throw new OALException(rsMgr.GetText("GvRecursionMessage"));
        }
      }
      catch (Exception ex)
      {
        LogManager.LogErrorWithReThrow(ex, "ADM:913");
      }

      return strQuery;
    }//FN - ResolveQueryString

    #region Execute GV methods
    /// <summary>
    /// This method will execute the GV field object depending on the type.
    /// </summary>
    /// <param name="objCaller">Description</param>
    /// <param name="intRecursionCount">Description</param>
    private string ExecuteGV(object objCaller, int intRecursionCount)
    {
      string result = string.Empty;
      // The comparison is case-sensitive against the enum descriptions. A type matching none of
      // them yields an empty string.
      if (string.Compare(_gvField.GlobalVarType, GlobalVariableType.InstanceVariable.GetDescription()) == 0)
      {
        result = ExecuteInstanceVariable(objCaller);
      }
      else if (string.Compare(_gvField.GlobalVarType, GlobalVariableType.UserDefined.GetDescription()) == 0)
      {
        // The recursion count is passed on, so nested placeholders inside a user-defined variable
        // count toward the depth limit.
        result = new GlobalVariable(DB, Guid.Empty).ExecuteUserDefinedGlobalVariable(objCaller, _gvField, intRecursionCount);
      }
      else if (string.Compare(_gvField.GlobalVarType, GlobalVariableType.System.GetDescription()) == 0)
      {
        result = ExecuteSystemDefinedGlobalVariable(_gvField);
      }
      return result;
    }//FN - ExecuteGV

    /// <summary>
    /// This method will replace the GV name with GV guid.
    /// </summary>
    /// <param name="strQuery"></param>
    /// <returns></returns>
    public string GetVariableGuid(string strQuery)
    {
      if (_gvFieldList != null || _gvFieldList.Count == 0)
      {
        GetGVList();
      }
      string strVariable = null;
      // Matches are rewritten in the copy, while the working string loses each token so the loop
      // always moves on. Unmatched names are dropped from the working string but left in the
      // result.
      string strTempQuery = strQuery;
      while (strQuery.IndexOf("@[(") > -1)
      {
        strVariable = strQuery.Substring(strQuery.IndexOf("@[(") + 3, strQuery.IndexOf(")]") - (strQuery.IndexOf("@[(") + 3));
        GetMatchingGVGuid(strVariable, ref strTempQuery);
        strQuery = strQuery.Replace("@[(" + strVariable + ")]", string.Empty).Trim();
      }
      return strTempQuery;
    }//FN - GetVariableGuid


    /// <summary>
    /// Replaces the GV name with the guid of the matching GV.
    /// </summary>
    /// <param name="strVariable"></param>
    private void GetMatchingGVGuid(string strVariable, ref string strTempQuery)
    {
      if (!String.IsNullOrEmpty(strVariable))
      {
        _searchValue = strVariable;
        _tempGVField = _gvFieldList.Find(GetByNamePredicate);
        if (_tempGVField != null)
        {
          // The whole "@[(name)]" token becomes "@[(guid)]", keeping the brackets so the result
          // can be resolved by ID later.
          strTempQuery = strTempQuery.Replace("@[(" + strVariable + ")]", ("@[(" + _tempGVField.ID.ToString() + ")]")).Trim();
        }
      }
    }//FN - GetMatchingGVGuid

    /// <summary>
    /// This method will replace the GV guid with name in the query.
    /// </summary>
    /// <param name="query"></param>
    /// <returns></returns>
    public string GetVariablesNames(string query)
    {
      if (_gvFieldList != null || _gvFieldList.Count == 0)
      {
        GetGVList();
      }

      string strVariable = null;
      // Same scheme in reverse. The copy is scanned and consumed, and the result is built in
      // query.
      string strTempQuery = query;
      while (strTempQuery.IndexOf("@[(") > -1)
      {
        strVariable = strTempQuery.Substring(strTempQuery.IndexOf("@[(") + 3, strTempQuery.IndexOf(")]") - (strTempQuery.IndexOf("@[(") + 3));
        GetMatchingGVName(strVariable, ref query);
        strTempQuery = strTempQuery.Replace("@[(" + strVariable + ")]", string.Empty).Trim();
      }
      return query;
    }//FN - GetVariablesNames


    /// <summary>
    /// Replaces the GV guid with the name of the matching GV.
    /// </summary>
    /// <param name="strVariable"></param>
    private void GetMatchingGVName(string strVariable, ref string strTempQuery)
    {
      if (!String.IsNullOrEmpty(strVariable))
      {
        _searchValue = strVariable;
        _tempGVField = _gvFieldList.Find(GetByIDPredicate);
        if (_tempGVField != null)
        {
          // Only the bare ID text is replaced, so the surrounding "@[(" and ")]" stay. Every
          // occurrence of that ID text in the query is renamed.
          strTempQuery = strTempQuery.Replace(strVariable, _tempGVField.Name).Trim();
        }
      }
    }//FN - GetMatchingGVName

    #region GV Executors
    /// <summary>
    /// This method will execute the instance variable.
    /// </summary>
    /// <param name="caller"></param>
    /// <returns></returns>
    private string ExecuteInstanceVariable(object caller)
    {
      string result;
      // Dispatch uses the short type name only, so any type named "Query", "Document", "Folder" or
      // "Database" takes that branch. An unknown caller type gives an empty string.
      Type t = caller.GetType();
      if (t.Name.Equals(QUERY))
      {
        result = GetIVQuery(caller);
      }
      else if (t.Name.Equals(DOCUMENT))
      {
        result = GetIVDocument(caller);
      }
      else if (t.Name.Equals(FOLDER))
      {
        result = GetIVFolder(caller);
      }
      else if (t.Name.Equals("Database"))
      {
        result = GetIVDatabase(caller);
      }

      else
      {
        result = string.Empty;
      }


      // The value must fit the variable's declared data type and size, or saving fails with the
      // value and type in the message.
      if (!result.CheckCompatibility(_gvField.DataType, Convert.ToString(_gvField.Size)))
      {
        throw new OALException(string.Format(rsMgr.GetText("GvSaveMessage"), result, _gvField.DataType));
      }

      return result;
    }

    /// <summary>
    /// Method for getting the instance variable for query.
    /// </summary>
    /// <param name="caller"></param>
    /// <returns></returns>
    private string GetIVQuery(object caller)
    {
      Query query = (Query)caller;
      // Names are compared ignoring case against localized resource texts, so the expected names
      // follow the resource language.
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvUserName"), true) == 0)
      {
        return query.DB.User.Name;
      }
      else if (string.Compare(_gvField.Name, rsMgr.GetText("IvDateTime"), true) == 0)
      {
        // DateModified is formatted with the current culture.
        return Convert.ToString(query.DB.DateModified);
      }
      else if (string.Compare(_gvField.Name, rsMgr.GetText("IvParentFolderPath"), true) == 0)
      {
        return query.ParentFolder.GetPath();
      }
      return string.Empty;
    }

    /// <summary>
    /// Method for getting the instance variable for document.
    /// </summary>
    /// <param name="caller"></param>
    /// <returns></returns>
    private string GetIVDocument(object caller)
    {
      Document document = (Document)caller;
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvUserName"), true) == 0)
      {
        return document.DB.User.Name;
      }
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvDateTime"), true) == 0)
      {
        return Convert.ToString(document.DB.DateModified);
      }
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvFolderID"), true) == 0)
      {
        return document.Container.ID.ToString();
      }
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvFolderName"), true) == 0)
      {
        return document.Container.Name;
      }
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvDocDescription"), true) == 0)
      {
        return document.Description;
      }
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvDocID"), true) == 0)
      {
        return document.ID.ToString();
      }
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvDocType"), true) == 0)
      {
        return Convert.ToString(document.TypeName);
      }
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvParentFolderPath"), true) == 0)
      {
        return document.Container.GetPath();
      }
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvFileName"), true) == 0)
      {
        // Only the first file entry of the document is used for the file name, extension and path
        // values.
        return document.GetFileDataInfo()[0].FileName;
      }
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvFileExtension"), true) == 0)
      {
        return System.IO.Path.GetExtension(document.GetFileDataInfo()[0].FileName);
      }
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvFilePath"), true) == 0)
      {
        return document.GetFileDataInfo()[0].objectPath;
      }
      return string.Empty;
    }

    /// <summary>
    /// Method for getting the instance variable for folder.
    /// </summary>
    /// <param name="caller"></param>
    /// <returns></returns>
    private string GetIVFolder(object caller)
    {
      Folder folder = (Folder)caller;
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvUserName"), true) == 0)
      {
        return (folder.DB.User.Name);

      }
      else if (string.Compare(_gvField.Name, rsMgr.GetText("IvDateTime"), true) == 0)
      {
        return Convert.ToString(folder.DB.DateModified);
      }
      else if (string.Compare(_gvField.Name, rsMgr.GetText("IvFolderID"), true) == 0)
      {
        return folder.ID.ToString();
      }
      else if (string.Compare(_gvField.Name, rsMgr.GetText("IvFolderName"), true) == 0)
      {
        return folder.Name;
      }
      else if (string.Compare(_gvField.Name, rsMgr.GetText("IvParentFolderPath"), true) == 0)
      {
        return folder.ParentFolder.GetPath();
      }
      return string.Empty;
    }

    /// <summary>
    /// Method for getting the instance variable for database.
    /// </summary>
    /// <param name="caller"></param>
    /// <returns></returns>
    private string GetIVDatabase(object caller)
    {
      Database database = (Database)caller;
      if (string.Compare(_gvField.Name, rsMgr.GetText("IvUserName"), true) == 0)
      {
        return (database.User.Name);
      }
      else if (string.Compare(_gvField.Name, rsMgr.GetText("IvDateTime"), true) == 0)
      {
        return Convert.ToString(database.DateModified);
      }
      return string.Empty;
    }

    /// <summary>
    /// System defined variable executor.
    /// </summary>
    /// <param name="systemGlobalVariableField"></param>
    /// <returns></returns>
    private static string ExecuteSystemDefinedGlobalVariable(GlobalVariableField systemGlobalVariableField)
    {
      string result;
      if (systemGlobalVariableField.Name.Equals(rsMgr.GetText("SvServerDateTime")))
      {
        // The values use UTC and the current culture's formats. For example, the date value keeps
        // only the date part, in short date form.
        result = DateTime.UtcNow.ToString();
      }
      else if (systemGlobalVariableField.Name.Equals(rsMgr.GetText("SvServerTime")))
      {
        result = DateTime.UtcNow.ToLongTimeString();
      }
      else if (systemGlobalVariableField.Name.Equals(rsMgr.GetText("SvServerDate")))
      {
        result = DateTime.UtcNow.Date.ToShortDateString();
      }

      else
      {
        result = string.Empty;
      }



      // An unrecognized system variable name gives an empty string, which must still pass this
      // check.
      if (!result.CheckCompatibility(systemGlobalVariableField.DataType, Convert.ToString(systemGlobalVariableField.Size)))
      {
        throw new OALException(string.Format(rsMgr.GetText("GvSaveMessage"), result, systemGlobalVariableField.DataType));
      }

      return result;
    }
    #endregion GV Executors
    #endregion Execute GV methods

    #region Get GV List
    /// <summary>
    /// To get the Global Variable List.
    /// </summary>
    private void GetGVList()
    {
      // The list is cleared before loading, so no stale or duplicate entries remain from an
      // earlier call.
      _gvFieldList.Clear();
      GlobalVariableField[] arrGVFieldList = new GlobalVariable(DB, Guid.Empty).GetGlobalVariable(true);
      _gvFieldList.AddRange(arrGVFieldList);
    } // GetGVList()
    #endregion Get GV List
  }//CLASS - ResolveVariable
}
