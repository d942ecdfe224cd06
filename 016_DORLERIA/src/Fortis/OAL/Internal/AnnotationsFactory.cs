using System;
namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Summary description for AnnotationsFactory.
	/// </summary>
	public class AnnotationsFactory:BaseFactory
	{
		private static volatile AnnotationsFactory _factory = null;
		private static object syncRoot = new Object();

		/// <summary>
		/// returns the factory
		/// </summary>
		public static AnnotationsFactory GetFactory()
		{
			// The unlocked null check skips the lock once the instance exists; volatile makes a
			// fully constructed instance visible to other threads.
			if (_factory == null)
			{
				lock (syncRoot)
				{
					if (_factory == null)
					{
						// Zero is passed as the cache size, with no configuration lookup.
						int cacheSizeParm = 0;

						_factory = new AnnotationsFactory(cacheSizeParm);
					}
				}
			}

			return _factory;
		}

		/// <summary>
		/// Get DocumentAnnotations from object ID
		/// </summary>
		internal DocumentAnnotations GetDocumentAnnotations(Database db, Guid id)
		{
			DocumentAnnotations da = (DocumentAnnotations)this.GetObject(db, id);

			return da;
		}

		/// <summary>
		/// Create a new DocumentAnnotations with a reference to its DB.
		/// </summary>
		protected override object CreateObject(Database db, Guid id)
		{
			DocumentAnnotations da = new DocumentAnnotations(db, id);
			return da;
		}

		private AnnotationsFactory(int cacheSize):base(cacheSize)
		{
		}
	}
}
