namespace DORLERIA.Fortis.OAL.Internal
{
    using System;
    using DORLERIA.Fortis.Server.ResourceMgr;
    using ObjectAccessLayer;

	public class ServerPreferencesSettings : ObjectBase
	{
        //Globalization setup
        ConfigurationSettingsDS typedDS;
        private ResourceMgr _resMgr = ResourceMgr.GetInstance();
		/// <summary>
		/// Constructor required by ObjectBase
		/// </summary>
		public ServerPreferencesSettings(Database db,  ConfigurationSettingsDS ds) : base(db, ds)
		{
            // Kept as the typed dataset so members need no cast from the base.
            typedDS = ds;
			// Settings are always read from the system database, whatever database is passed in.
			this.UseSystemDatabase = true;
		}

		/// <summary>
		/// This is not a public constructor.
		/// It is called by the Factory during 
		/// object creation.
		/// </summary>
		internal ServerPreferencesSettings(Database db, Guid id) : this(db, new ConfigurationSettingsDS())
		{
		}

        /// <summary>
        /// finish the setup
        /// </summary>
		internal void EstablishObject()
		{
		}
	}
}
