/*
 * Keeps one shared factory, created lazily with double-checked locking, that hands out a new
 * CreateDatabase for each user domain name.
 */
namespace DORLERIA.Fortis.OAL.Internal
{
	using DORLERIA.Fortis.Data.DAL;
	using DORLERIA.Fortis.Server.ResourceMgr;

	public class CreateDatabaseFactory : BaseFactory
	{
		#region Method

		public static CreateDatabaseFactory GetFactory()
		{
			if (_factory == null)
			{
				lock (syncRoot)
				{
					if (_factory == null)
					{
						_factory = new CreateDatabaseFactory();
					}
				}
			}
			return _factory;
		}

		public CreateDatabase GetCreateDatabase(string userDomainName)
		{
			CreateDatabase createDatabase = new CreateDatabase(userDomainName);
			return createDatabase;
		}

		#endregion
		#region Constructor

		private CreateDatabaseFactory()
		{
		}

		#endregion
		#region Field

		/// <summary>
		/// volatile makes the fully built instance visible to threads that read it outside the
		/// lock.
		/// </summary>
		private static volatile CreateDatabaseFactory _factory = null;
		private static object syncRoot = new object();

		#endregion
	}
}
