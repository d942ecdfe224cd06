/*
 * Supplies one shared factory that creates FullTextIndexTask objects for a database and id,
 * loading the stored task only when the id is not empty.
 */
using System;
using System.Messaging;
using System.Transactions;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class FullTextIndexTaskFactory : BaseFactory
	{
		/// <summary>
		/// Volatile so threads on the unlocked path see the fully constructed factory.
		/// </summary>
		private static volatile FullTextIndexTaskFactory _factory=null;
		private static object syncRoot = new Object();
		public static FullTextIndexTaskFactory GetFactory()
		{
			//Support multithreaded applications through
			//'Double checked locking' pattern which (once
			//the Singleton has been instantiated) drastically
			//reduces overhead
			if (_factory == null)
			{
				lock (syncRoot)
				{
					if (_factory == null)
					{
						_factory = new FullTextIndexTaskFactory();
					}
				}
			}
			return _factory;
		}
		public DORLERIA.Fortis.OAL.Internal.FullTextIndexTask GetFullTextIndexTask(Database db,Guid id)
		{
			FullTextIndexTask result = (FullTextIndexTask)GetObject(db,id);
			return result;
		}
		protected override object CreateObject(Database db, Guid id)
		{
			FullTextIndexTask task = new FullTextIndexTask(db,id);
			// new Guid() equals Guid.Empty, so a blank id returns an unloaded task.
			if(id!=new Guid())
			{
				task.EstablishObject();
			}
			return task;
		}
		private FullTextIndexTaskFactory():base()
		{
		}
	}
}
