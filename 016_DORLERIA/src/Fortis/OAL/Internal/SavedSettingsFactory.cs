using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// A single shared factory that creates SavedSettings objects through the BaseFactory.GetObject
    /// flow.
    /// </summary>
    public class SavedSettingsFactory : BaseFactory
    {
        /// <summary>
        /// Volatile with double-checked locking, so other threads never see a partly constructed
        /// instance.
        /// </summary>
        private static volatile SavedSettingsFactory _factory;
        private static object syncRoot = new object();

        // The GetFactory method is called by the client side
        //  to return a single instance of the factory object.
        public static SavedSettingsFactory GetFactory()
        {
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        _factory = new SavedSettingsFactory();
                    }
                }
            }
            return _factory;
        }

        // Gets the SavedSetting object
        // Called from the client side to create and initialize an object.
        public SavedSettings GetSavedSetting(Database db, Guid id)
        {
            SavedSettings objTemp = (SavedSettings)GetObject(db, id);
            return objTemp;
        }

        // The CreateObject method is called by the base class GetObject method.
        // To understand the sequence of operations,
        //  start in the GetObject method of the BaseFactory object.
        protected override object CreateObject(Database db, Guid id)
        {
            SavedSettings savedSetting = new SavedSettings(db, id);
            // An empty id gives a new, unloaded object. Any other id is loaded at once and throws
            // if the row is missing.
            if (id != Guid.Empty)
            {
                savedSetting.EstablishObject();
            }
            return savedSetting;
        }

        // The following lines ensure that an instance of the factory
        //  cannot be created using the new keyword.
        private SavedSettingsFactory()
        {
        }
    }
}
