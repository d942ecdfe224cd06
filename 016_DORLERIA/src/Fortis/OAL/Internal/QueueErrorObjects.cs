using System;
using System.Collections;
using System.Data;
using System.Transactions;

using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.DataContracts;
using QueueErrorInfo = DORLERIA.FortisBlue.Server.DataContracts.QueueErrorInfo;

using YAXLib;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// QueueErrorFactory Class
	/// </summary>
	public class QueueErrorFactory : BaseFactory
	{
		private static volatile QueueErrorFactory _factory = null;
		private static object syncRoot = new Object();

		/// <summary>
		/// private constructor
		/// </summary>
		private QueueErrorFactory( )
		{
		}

		/// <summary>
		/// Get the factory instance
		/// </summary>
		public static QueueErrorFactory GetFactory()
		{
			// Double-checked locking: the outer check skips the lock once the instance exists, and
			// the inner check stops two threads that both passed the outer check from each
			// creating one. The volatile field makes the finished instance visible to other
			// threads.
			if ( _factory == null )
			{
				lock ( syncRoot )
				{
					if ( _factory == null )
						_factory = new QueueErrorFactory();
				}
			}
			return _factory;
		}

		public QueueError GetQueueError( Database db,Guid id )
		{
			return ( QueueError )base.GetObject( db,id );
		}

		#region "Base Factory Overrides"
		/// <summary>
		/// CreateObject
		/// </summary>
		/// <param name="db"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		protected override object CreateObject( Database db,Guid id )
		{
			QueueError obj = new QueueError( db,id );

			// Establish the object
			if ( id != Guid.Empty )
				obj.EstablishObject( );

			return obj;
		}
		#endregion
	}

	public class QueueError : ObjectBase
	{
		private QueueErrorDS _objQueueErrorDS;
		private string name;
		private Guid queueErrorID;
		private string errorText;
		private string itemXML;
		private int activityType;

		/// <summary>
		/// private contructor
		/// </summary>
		private QueueError( Database db,QueueErrorDS ds ) :
				base( db,ds )
		{
			_objQueueErrorDS = ds;
			// Queue errors live in the system database, not in the per-user database passed in.
			UseSystemDatabase = true;
		}
		/// <summary>
		/// internal contructor
		/// </summary>
		internal QueueError( Database db,Guid id ) :
				this( db,new QueueErrorDS( ) )
		{
			this.ObjectID = id;
		}
		#region "Internal Methods"
		internal void EstablishObject( )
		{
			object[] objRow = base.GetRow( _objQueueErrorDS.FTBQueueError,
					new DataColumn[] {
					_objQueueErrorDS.FTBQueueError.QueueErrorIDColumn,
					_objQueueErrorDS.FTBQueueError.NameColumn,
					_objQueueErrorDS.FTBQueueError.TimestampColumn,
					_objQueueErrorDS.FTBQueueError.DatabaseIDColumn,
					_objQueueErrorDS.FTBQueueError.ObjectIDColumn,
					_objQueueErrorDS.FTBQueueError.ErrorTextColumn,
					_objQueueErrorDS.FTBQueueError.ItemXMLColumn,
					_objQueueErrorDS.FTBQueueError.ActivityTypeColumn,
					_objQueueErrorDS.FTBQueueError.DateCreatedColumn,
					_objQueueErrorDS.FTBQueueError.LastModifiedColumn },
					_objQueueErrorDS.FTBQueueError.QueueErrorIDColumn,
					FormatLiteral( this.ObjectID ) );

			// If we didn't find an record, die
			if ( objRow == null )
				throw new OALException( "Queue Error record not found." );

			// Set the primary key
			ObjectID = new Guid( objRow[0].ToString( ) );

			// Set the name
			if ( objRow[1] != DBNull.Value )
				ObjectName = ( string )objRow[1];
			else
				ObjectName = "";

			// set the row version
			this.ObjectDateCreated = ( DateTime )objRow[8];
			this.ObjectDateModified = ( DateTime )objRow[9];
			// The timestamp is checked against null rather than DBNull, unlike the other columns.
			if ( objRow[2] != null )
				this.ObjectTimestamp = ( Rowver )( byte[] )objRow[2];
			else
				this.ObjectTimestamp = new Rowver( );

			this.name = objRow[1] != DBNull.Value ? ( string )objRow[1] : "";
			this.queueErrorID = objRow[0] != DBNull.Value ? ( Guid )objRow[0] : Guid.Empty;
			this.errorText = objRow[5] != DBNull.Value ? ( string )objRow[5] : "";
			this.itemXML = objRow[6] != DBNull.Value ? ( string )objRow[6] : "";
			// ActivityType is read as a 16-bit value to match the short stored by Add; a missing
			// value becomes 0.
			this.activityType = objRow[7] == DBNull.Value ? 0 : Convert.ToInt16( objRow[7] );
		}

		/// <summary>
		/// Get all of the errors and return them to the client. There can be no more than 500.
		/// </summary>
		/// <returns>
		/// 500 errors
		/// </returns>
		public QueueErrorInfo[] GetErrors( )
		{
			object[][] objRows = null;

			// Rows come back ordered by LastModified descending, so cutting the result at 500
			// keeps the most recently modified errors and drops the oldest.
			objRows = base.GetRows( _objQueueErrorDS.FTBQueueError,
					new DataColumn[] {
					this._objQueueErrorDS.FTBQueueError.QueueErrorIDColumn,
					_objQueueErrorDS.FTBQueueError.NameColumn,
					_objQueueErrorDS.FTBQueueError.TimestampColumn,
					_objQueueErrorDS.FTBQueueError.DatabaseIDColumn,
					_objQueueErrorDS.FTBQueueError.ObjectIDColumn,
					_objQueueErrorDS.FTBQueueError.ErrorTextColumn,
					_objQueueErrorDS.FTBQueueError.ItemXMLColumn,
					_objQueueErrorDS.FTBQueueError.ActivityTypeColumn,
					_objQueueErrorDS.FTBQueueError.DateCreatedColumn,
					_objQueueErrorDS.FTBQueueError.LastModifiedColumn },
					null,
					FormatLiteral( null ),
					_objQueueErrorDS.FTBQueueError.LastModifiedColumn.ColumnName + " DESC" );

			// setup the constant for returning count; by default, it's 500, but if there are fewer than 500, set the number to
			// the number of errors returned
			int returnCount = 500;
			QueueErrorInfo[] retVal;

			// When fewer rows exist than the cap, the array is sized to the actual row count; with
			// no rows at all the result is an empty array, not null.
			if ( objRows.GetLength( 0 ) < returnCount )
				returnCount = objRows.GetLength( 0 );

			retVal = new QueueErrorInfo[returnCount];

			for ( int i = 0; i < returnCount; i ++ )
			{
				object[] objRow = objRows[i];

				retVal[i] = new QueueErrorInfo( );
				// These casts assume the listed columns are non-null; unlike EstablishObject there
				// is no DBNull check, so a null column here throws InvalidCastException.
				retVal[i].QueueErrorID = ( Guid )objRow[0];
				retVal[i].Name = ( string )objRow[1];
				retVal[i].TimeStamp = ( byte[] )objRow[2];
				retVal[i].DatabaseID = ( Guid )objRow[3];
				retVal[i].ObjectID = ( Guid )objRow[4];
				retVal[i].ErrorText = ( string )objRow[5];
				retVal[i].ItemXML = ( string )objRow[6];
				// ActivityType is stored as a short and cast straight to the contract enum, so the
				// stored numbers must stay in step with the enum's values.
				retVal[i].ItemType = ( short )objRow[7];
				retVal[i].DateModified = ( DateTime )objRow[9];
				retVal[i].DateCreated = ( DateTime )objRow[8];
			}

			return retVal;
		}

		/// <summary>
		/// Get QueueErrorInfo
		/// </summary>
		/// <returns></returns>
		public QueueErrorInfo Get( )
		{
			object[][] objRows = base.GetRows( _objQueueErrorDS.FTBQueueError,
					new DataColumn[] {
					_objQueueErrorDS.FTBQueueError.QueueErrorIDColumn,
					_objQueueErrorDS.FTBQueueError.NameColumn,
					_objQueueErrorDS.FTBQueueError.TimestampColumn,
					_objQueueErrorDS.FTBQueueError.DatabaseIDColumn,
					_objQueueErrorDS.FTBQueueError.ObjectIDColumn,
					_objQueueErrorDS.FTBQueueError.ErrorTextColumn,
					_objQueueErrorDS.FTBQueueError.ItemXMLColumn,
					_objQueueErrorDS.FTBQueueError.ActivityTypeColumn,
					_objQueueErrorDS.FTBQueueError.DateCreatedColumn,
					_objQueueErrorDS.FTBQueueError.LastModifiedColumn },
					_objQueueErrorDS.FTBQueueError.QueueErrorIDColumn,
					FormatLiteral( this.ObjectID ) );

			QueueErrorInfo retVal = new QueueErrorInfo( );

			if ( objRows.GetLength( 0 ) > 0 )
			{
				object[] objRow = objRows[0];

				retVal.QueueErrorID = ( Guid )objRow[0];
				retVal.Name = ( string )objRow[1];
				retVal.TimeStamp = ( byte[] )objRow[2];
				retVal.DatabaseID = ( Guid )objRow[3];
				retVal.ObjectID = ( Guid )objRow[4];
				retVal.ErrorText = ( string )objRow[5];
				retVal.ItemXML = ( string )objRow[6];
				retVal.ItemType = ( int )objRow[7];
				retVal.DateModified = ( DateTime )objRow[9];
				retVal.DateCreated = ( DateTime )objRow[8];
			}
			return retVal;
		}

		/// <summary>
		/// Delete QueueErrorInfo
		/// </summary>
		public void Delete( )
		{
			// The scope option and transaction options come from the base class, so this delete
			// joins or starts a transaction according to those settings.
			using ( TransactionScope ts = new TransactionScope( this.scopeOption,this.options ) )
			{
				string[] tables = new string[] { this._objQueueErrorDS.FTBQueueError.TableName };
				string[] key = new string[] { this._objQueueErrorDS.FTBQueueError.QueueErrorIDColumn.ColumnName };

				int[] returnVal = this.DeleteDataTableRecords( tables,key,new string[] { this.FormatLiteral( this.ID ) } );

				// Zero rows affected means the ID is gone, for instance already removed by another
				// caller, and the throw skips Complete so the scope rolls back.
				if ( returnVal[0] == 0 )
					throw new OALSafeException( "Queue Error not found." );

				// Complete the transaction so nothing gets rolled back
				ts.Complete( );
			}
		}
		/// <summary>
		/// Retry attempting to run the item that caused
		/// the error
		/// </summary>
		public void Retry( )
		{
			// Any failure during deserialization, the retried work or the final Delete is
			// passed on to the caller, and the error row stays in place for a
			// later retry.
			try
			{
				FortisQueueItem item = new FortisQueueItem( );
				YAXSerializer serializer = new YAXSerializer( item.GetType( ),YAXExceptionHandlingPolicies.DoNotThrow,YAXExceptionTypes.Error,YAXSerializationOptions.DontSerializeNullObjects );
				// With DoNotThrow, bad XML yields null instead of an exception; that case returns
				// early and leaves the error row untouched.
				item = ( FortisQueueItem )serializer.Deserialize( this.itemXML );

				if ( item == null )
					return;

				switch ( item.ItemType )
				{
					case DORLERIA.FortisBlue.DataContracts.QueueItemType.FullTextIndex:
						// An item whose type has no handler is only logged and returns before
						// Delete, so its error row is kept.
						DoFullTextIndex( item );
						break;
					case DORLERIA.FortisBlue.DataContracts.QueueItemType.Copy:
						DoCopyDocToFolder( item );
						break;
					default:
						LogManager.LogError( ResourceMgr.GetInstance( ).GetText( "FortisQueueUnsupportedItemType" ) );
						return;
				}

				// Record and remove the error
				Delete( );
			}
			catch ( Exception )
			{
				throw;
			}
		}

		private void DoCopyDocToFolder( FortisQueueItem item )
		{
			// The item is cast down to FortisCopyQueueItem; if the deserialized item is not that
			// type, nothing is copied, but Retry still deletes the error row.
			FortisCopyQueueItem copyItem = item as FortisCopyQueueItem;
			if ( copyItem != null )
			{
				Database db = DatabaseFactory.GetFactory( ).GetDatabase( item.DatabaseID,DB.User );
				Guid[] ids = { copyItem.ObjectID };
				Document doc = DocumentFactory.GetFactory( ).GetDocument( db,ids[0] );

				// copy the documents with full copy.
				doc.CopyDocumentForQueue( ids,doc.Container.ID,copyItem.DestinationFolderID,copyItem.DatabaseID,MultiSelectOptions.ApplyToAll,true,null );
			}
		}

		private void DoFullTextIndex( FortisQueueItem item )
		{
			Database db = DatabaseFactory.GetFactory( ).GetDatabase( item.DatabaseID,DB.User );
			Document doc = DocumentFactory.GetFactory( ).GetDocument( db,item.ObjectID );
			// Clearing the existing index entries before rebuilding keeps the retry from adding
			// duplicates to entries left by the failed attempt.
			doc.FullTextIndexClear( );
			doc.FullTextIndex( );
		}

		/// <summary>
		/// Deletes all entries in QUEUE_ERROR table using QueueErrorInfo as parameters.
		/// </summary>
		public void DeleteAll( )
		{
			// Only the newest 500 errors are fetched, so one call removes at most 500 rows; older
			// rows need further calls.
			QueueErrorInfo[] errors = GetErrors( );
			for ( int i = 0; i < errors.Length; i ++ )
			{
				// Each error is loaded and deleted on its own, each in its own transaction scope,
				// so one failing delete stops the loop but leaves the deletes already done in
				// place.
				QueueError objQueueError = QueueErrorFactory.GetFactory( ).GetQueueError( this.DB,errors[i].QueueErrorID );

				objQueueError.Delete( );
			}
		}

		/// <summary>
		/// Retries all of the queue errors.
		/// Updates ALL the errors. Hence, no Queue ERROR ID.
		/// </summary>
		public void RetryAll( )
		{
			// Like DeleteAll, this covers only the newest 500 errors returned by GetErrors.
			QueueErrorInfo[] errors = GetErrors( );
			for ( int i = 0; i < errors.Length; i ++ )
			{
				QueueError objQueueError = QueueErrorFactory.GetFactory( ).GetQueueError( this.DB,errors[i].QueueErrorID );

				try
				{
					// Attempt to re-enter the error into the queue
					objQueueError.Retry( );
				}
				catch ( Exception e )
				{
					// If we erred out, log the error so we do not lose it, but continue to loop
					LogManager.LogError( e );
				}
			}
		}

		/// <summary>
		/// Add
		/// </summary>
		/// <param name="error"></param>
		public void Add( QueueErrorInfo error )
		{
			// The object gets a new ID here, but the row below is written with a different new
			// GUID, so ObjectID does not match the stored QueueErrorID.
			this.ObjectID = Guid.NewGuid( );
			this.ObjectTimestamp = new Rowver( );
			this.ObjectName = error.Name;
			this.ObjectDateCreated = DateTime.UtcNow;
			this.ObjectDateModified = DateTime.UtcNow;

			_objQueueErrorDS.Clear( );
			QueueErrorDS.FTBQueueErrorRow drNew = _objQueueErrorDS.FTBQueueError.NewFTBQueueErrorRow( );

			drNew.ActivityType = ( short )error.ItemType;
			drNew.DatabaseID = error.DatabaseID;
			drNew.DateCreated = this.ObjectDateCreated;
			drNew.ErrorText = error.ErrorText;
			drNew.ItemXML = error.ItemXML;
			// The row name is always stored empty; error.Name is kept only on ObjectName.
			drNew.Name = "";
			drNew.ObjectID = error.ObjectID;
			drNew.QueueErrorID = Guid.NewGuid( );
			drNew.LastModified = this.ObjectDateModified;
			drNew.Timestamp = ( byte[] )this.ObjectTimestamp;

			_objQueueErrorDS.FTBQueueError.AddFTBQueueErrorRow( drNew );

			int[] returnValue = base.InsertDataTableRecords( new DataTable[] { _objQueueErrorDS.FTBQueueError } );

			// Exactly one row must be inserted; any other count is treated as failure.
			if ( returnValue[0] != 1 )
				throw new OALException( "Queue Error insert error." );
		}

		/// <summary>
		/// Placeholder function that will call the code
		/// that needs to be executed for the item in this
		/// queue.
		/// </summary>
		public void ExecuteItem( )
		{
		}
		#endregion
	}
}
