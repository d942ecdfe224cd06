/*
 * Keeps one shared factory for ServerPreferencesSettings objects: GetType casts what the base
 * GetObject returns, while CreateObject builds a new object and finishes its setup only for a
 * non-empty id.
 */
namespace DORLERIA.Fortis.OAL.Internal
{
	using System;


	public class ServerPreferencesSettingsFactory : BaseFactory
	{

		#region singleton implementation

		private static volatile ServerPreferencesSettingsFactory _factory = null;

		private static object syncRoot = new Object();

		public static ServerPreferencesSettingsFactory GetFactory()
		{
			// The outer check avoids locking once the factory exists, and the inner check stops
			// two threads that both saw null from each creating one.
			if (_factory == null)
			{
				lock (syncRoot)
				{
					if (_factory == null)
						_factory = new ServerPreferencesSettingsFactory();
				}
			}
			return _factory;
		}

		#endregion

		/// <summary>
		/// Factory retrieval
		/// </summary>
		public ServerPreferencesSettings GetType(Database db, Guid id)
		{
			ServerPreferencesSettings obj = (ServerPreferencesSettings) GetObject(db, id);

			return obj;
		}

		/// <summary>
		/// Object creation
		/// </summary>
		protected override object CreateObject(Database db, Guid id)
		{
			
			ServerPreferencesSettings obj = new ServerPreferencesSettings(db, id);

			// An empty id leaves the object without EstablishObject.
			if (id != Guid.Empty)
				obj.EstablishObject();

			return obj;
		}
		/// <summary>
		/// Access only thru the singleton
		/// </summary>
		private ServerPreferencesSettingsFactory(): base()
		{
		}
	}
}
