using System;

namespace DORLERIA.Fortis.OAL.Internal
{
  /// <summary>
  /// Singleton factory that hands out ResolveVariable objects, one kind per database.
  /// </summary>
  public class ResolveVariableFactory : BaseFactory
  {
    private static volatile ResolveVariableFactory _factory;
    private ResolveVariableFactory(){}


		/* ***** Sync Lock Object */
		private static object syncRoot = new Object();

    /// <summary>
    /// This method is responsible to return the singleton factory object.
    /// </summary>
    /// <returns></returns>
    public static ResolveVariableFactory GetFactory()
    {
			// Double-checked locking. The volatile field lets the unlocked first check see a fully
			// built instance. The second check inside the lock stops two threads that both saw
			// null from each creating one.
			if (_factory == null)
			{
				lock (syncRoot)
				{
					if (_factory == null)
					{
						_factory = new ResolveVariableFactory();
					}
				}
			}
      return _factory;
    }

    /// <summary>
    /// This method will return the ResolveVariable object for the database.
    /// </summary>
    /// <param name="db"></param>
    /// <returns></returns>
    public ResolveVariable GetResolveVariable(Database db)
    {
			// The key is always Guid.Empty, because a resolver is tied only to its database and
			// not to any stored object.
			ResolveVariable query = (ResolveVariable)GetObject(db, System.Guid.Empty);
			return query;
    }//FN - GetResolveVariable

    #region Override methods
    protected override object CreateObject(Database db, System.Guid id)
    {
			ResolveVariable item = new ResolveVariable(db);
			return item;
    }//FN - CreateObject
    #endregion Override methods

  }//CLASS - ResolveVariableFactory
}
