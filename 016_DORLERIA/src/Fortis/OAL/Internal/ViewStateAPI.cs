/*
 * Stores and loads per-user view state as binary blobs in a database table keyed by URL and the
 * current user's ID. A singleton factory hands out ViewStateAPI objects, each bound to a Database,
 * an object ID and its own typed dataset, which the base class fills through GetRecords.
 * GetViewState and SetViewState both first query the row for the URL and user. SetViewState then
 * inserts or updates that row. The application-wide key stores only the ApplicationViewState part,
 * while every other URL stores the whole ViewState.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.Transactions;
using System.Data.OracleClient;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    public class ViewStateAPIFactory : BaseFactory
    {
        /// <summary>
        /// Volatile so that a thread reading _factory outside the lock sees a fully constructed
        /// instance once it is non-null.
        /// </summary>
        static private volatile ViewStateAPIFactory _factory = null;
        static private object syncRoot = new object();

        private ViewStateAPIFactory() { }

        public static ViewStateAPIFactory GetFactory()
        {
            if (_factory == null)  // only obtain lock if _factory is null
            {
                lock (syncRoot)  // lock reference type for thread safe
                {
                    // Checked again because another thread may have created the instance while
                    // this one waited for the lock; without it two factories could be built.
                    if (_factory == null)
                    {
                        _factory = new ViewStateAPIFactory();
                    }
                }
            }
            return _factory;
        }

        /// <summary>
        /// Each call builds a new ViewStateAPI with its own empty dataset, so nothing is cached per
        /// ID.
        /// </summary>
        public ViewStateAPI GetViewState(Database objDB, Guid guidID)
        {
            ViewStateAPI objViewStateAPI = new ViewStateAPI(objDB, guidID);
            return objViewStateAPI;
        }
    }

    public class ViewStateAPI : ObjectBase
    {
        /// <summary>
        /// Same dataset passed to the base constructor; GetRecords fills its FTBViewState table and
        /// the insert and update calls write that table back.
        /// </summary>
        private ViewStateDS _objTypedDS = null;

        public string _strObjectName;
        public System.IO.MemoryStream _objMemoryStream = null;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        internal ViewStateAPI(Database objDB, Guid guidID)
            : this(objDB, new ViewStateDS())
        {
            this.ObjectID = guidID;
        }

        private ViewStateAPI(Database objDB, ViewStateDS ViewStateDS)
            : base(objDB, ViewStateDS)
        {
            UseSystemDatabase = true;
            _objTypedDS = ViewStateDS;
        }
        #endregion

        /// <summary>
        /// Returns an empty ViewState when no row matches the URL and current user.
        /// </summary>
        public ViewState GetViewState(string strUrl)
        {
            string strErrorMsg = string.Empty;
            ResourceMgr objResourceMgr = null;
            ViewState objViewState = new ViewState();

            try
            {
                // Filters on ObjectName equal to the URL and UserId equal to the current user,
                // both passed through FormatLiteral; only the first returned row is used below.
                GetRecords(_objTypedDS, _objTypedDS.FTBViewState,
                            _objTypedDS.FTBViewState.TableName,
                            null, new System.Data.DataColumn[] { _objTypedDS.FTBViewState.ObjectNameColumn, _objTypedDS.FTBViewState.UserIdColumn },
                            new string[] { FormatLiteral(strUrl), FormatLiteral(DB.User.ID) });

                if (_objTypedDS.FTBViewState.Rows.Count > 0)
                {
                    // The cast must match what SetViewState wrote for this key: an AppViewState
                    // for the application entry, a full ViewState otherwise, or an
                    // InvalidCastException is thrown and wrapped.
                    if (strUrl == FortisConstants.APPLICATIONVIEWSTATE)
                    {
                        objViewState.ApplicationViewState = (AppViewState)Deserialize(_objTypedDS.FTBViewState[0].Object);
                    }
                    else
                    {
                        objViewState = (ViewState)Deserialize(_objTypedDS.FTBViewState[0].Object);
                    }
                }

                return objViewState;
            }
            catch (Exception ex)
            {
                // Any failure, including query and deserialization errors, becomes an OALException
                // with a localized message and the original as inner exception.
                objResourceMgr = ResourceMgr.GetInstance();
                strErrorMsg = objResourceMgr.GetText("ErrorGetViewState");

                throw new OALException(strErrorMsg, ex);
            }
        }

        /// <summary>
        /// Inserts a row with a new Guid when the lookup finds none, otherwise overwrites the blob
        /// of the first row found; returns true on success, and failures throw instead of returning
        /// false.
        /// </summary>
        public bool SetViewState(ViewState objViewState)
        {
            string strErrorMsg = string.Empty;
            ResourceMgr objResourceMgr = null;

            try
            {
                GetRecords(_objTypedDS, _objTypedDS.FTBViewState,
                            _objTypedDS.FTBViewState.TableName,
                            null, new System.Data.DataColumn[] { _objTypedDS.FTBViewState.ObjectNameColumn, _objTypedDS.FTBViewState.UserIdColumn },
                            new string[] { FormatLiteral(objViewState.UrlPath), FormatLiteral(DB.User.ID) });

                if (_objTypedDS.FTBViewState.Rows.Count == 0) //If no records exist, insert new row
                {
                    if (objViewState.UrlPath == FortisConstants.APPLICATIONVIEWSTATE)
                    {
                        _objTypedDS.FTBViewState.AddFTBViewStateRow(Guid.NewGuid(), DB.User.ID, objViewState.UrlPath, Serialize(objViewState.ApplicationViewState));
                    }
                    else
                    {
                        _objTypedDS.FTBViewState.AddFTBViewStateRow(Guid.NewGuid(), DB.User.ID, objViewState.UrlPath, Serialize(objViewState));
                    }
                    // The row is added to the in-memory table first, then this call writes the
                    // table to the database.
                    InsertDataTableRecords(_objTypedDS.FTBViewState);
                }
                else // Update row
                {
                    if (objViewState.UrlPath == FortisConstants.APPLICATIONVIEWSTATE)
                    {
                        _objTypedDS.FTBViewState[0].Object = Serialize(objViewState.ApplicationViewState);
                    }
                    else
                    {
                        _objTypedDS.FTBViewState[0].Object = Serialize(objViewState);
                    }
                    UpdateDataTableRecords(_objTypedDS.FTBViewState);
                }
                return true;
            }
            catch (Exception ex)
            {
                objResourceMgr = ResourceMgr.GetInstance();
                strErrorMsg = objResourceMgr.GetText("ErrorSetViewState");

                throw new OALException(strErrorMsg, ex);
            }
        }

        /// <summary>
        /// Writes obj with BinaryFormatter into a MemoryStream and returns ToArray, which copies
        /// only the written bytes; a type in the graph that cannot be serialized makes the
        /// formatter throw, rethrown as a plain Exception.
        /// </summary>
        public byte[] Serialize(object obj)
        {
            MemoryStream objMemoryStream = new MemoryStream();
            string strErrorMsg = null;
            ResourceMgr objResourceMgr = null;

            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(objMemoryStream, obj);
            }
            catch (Exception ex)
            {
                objResourceMgr = ResourceMgr.GetInstance();
                strErrorMsg = objResourceMgr.GetText("ErrorSerializing");
                throw new Exception(strErrorMsg, ex); 
            }

            return (objMemoryStream.ToArray());
        }

        public object Deserialize(byte [] serializedStream)
        {
            // Replaced by the formatter result, or an exception is thrown, so this placeholder is
            // never returned.
            object deserializedObject = new object();
            string strErrorMsg = string.Empty;
            ResourceMgr objResourceMgr = null;

            try
            {
                MemoryStream objMemStream = new MemoryStream(serializedStream);
                BinaryFormatter formatter = new BinaryFormatter();
                deserializedObject = formatter.Deserialize(objMemStream);
            }
            catch (Exception ex)
            {
                objResourceMgr = ResourceMgr.GetInstance();
                strErrorMsg = objResourceMgr.GetText("ErrorDeserializing");
                throw new Exception(strErrorMsg, ex);
            }

            return deserializedObject;
        }
    }
}
