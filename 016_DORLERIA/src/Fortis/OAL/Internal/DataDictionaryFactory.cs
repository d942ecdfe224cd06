/*
 * Keeps one shared factory that builds DataDictionary objects; the CreateObject override binds a
 * new dictionary to the database and establishes it from the id unless the id is empty.
 */
using System;
using System.Data.OracleClient;

using DORLERIA.Fortis.OAL.Internal;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class DataDictionaryFactory : BaseFactory
	{


		//attributes
		private static volatile DataDictionaryFactory _factory = null;
		private static object syncRoot = new Object();

		private DataDictionaryFactory()
		{
		}

		public static DataDictionaryFactory GetFactory()
		{
			if(_factory == null)
			{
				lock(syncRoot)
				{
					// Rechecked inside the lock so two threads that both passed the outer check
					// don't each construct an instance.
					if(_factory == null)
					{
						_factory = new DataDictionaryFactory();
					}
				}
			}
			return _factory;
		}


		public DataDictionary GetDataDictionary(Database db, Guid id)
		{
			DataDictionary dd = (DataDictionary) this.GetObject(db, id);
			return dd;
		}

		protected override object CreateObject(Database db, Guid id)
		{
			DataDictionary dd = new DataDictionary(db);
			if(id != Guid.Empty)
				dd.EstablishObject(id);
			return dd;
		}
	}
}
