using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Creation and Retrieval methods for the Inboxes Persistence object
    /// </summary>
    public class InboxFactory : BaseFactory
    {
        #region Methods
        #region Public
        /// <summary>
        /// retrieves static instance for using GetInbox
        /// </summary>
        /// <returns></returns>
        public static InboxFactory GetFactory()
        {
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        _factory = new InboxFactory();
                    }
                }
            }

            return _factory;
        }

        /// <summary>
        /// All inboxes live in this single database, registered in the system database under
        /// this id and name.
        /// </summary>
        public static Guid GetInboxDatabaseID()
        {
            return inboxDatabaseID;
        }

        public static string GetInboxDatabaseName()
        {
            return inboxDatabaseName;
        }

        /// <summary>
        ///  returns an inbox loaded from the DB; the empty guid loads the top-level inbox
        /// </summary>
        /// <param name="db">persistence database object</param>
        /// <param name="id">inbox's guid</param>
        /// <returns></returns>
        public Inboxes GetInbox(Database db, Guid id)
        {
            return (Inboxes)GetObject(db, id);
        }
        #endregion
        #region Protected
        protected override object CreateObject(Database db, Guid id)
        {
            Inboxes inbox = new Inboxes(db, id);
            inbox.EstablishObject(id);

            return inbox;
        }
        #endregion
        #region Private
        private InboxFactory()
        {
        }
        #endregion
        #endregion
        #region Members
        private static volatile InboxFactory _factory = null;
        private static object syncRoot = new object();

        private static Guid inboxDatabaseID = new Guid("{2E1785D6-FECD-45DA-838A-AC1C4C6FCF9E}");
        private const string inboxDatabaseName = "Inboxes";
        #endregion
    }
}
