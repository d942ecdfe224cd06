/*
 * Maps object names to IDs within containers, and resolves slash-separated paths to the IDs of a
 * database, container, document, version and page or file. Names are stored and matched
 * upper-cased, so lookups through these methods ignore case. A counter per container and name
 * pattern is read and written outside any ambient transaction. ResolvePath takes the first segment
 * as a database, then walks name lookups from the top-level container until it reaches a Document
 * or the last segment. For a Document, a trailing (major.minor) picks the version and the next
 * segment is read as a page number or page file name.
 */
using System;
using System.Data;
using System.Transactions;
using System.Text.RegularExpressions;

using DORLERIA.FortisBlue.Server.DataContracts;
using Group = System.Text.RegularExpressions.Group;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class PathNames : ObjectBase 
	{
		#region Private Members
		PathNamesDS typedDS;
		#endregion

		private PathNames(Database db, PathNamesDS pathNamesDS) : base(db, pathNamesDS)
		{
			typedDS = (PathNamesDS) pathNamesDS;
		}

		public PathNames(Database db) : this(db, new PathNamesDS())
		{
		}

		#region Internal
		/// <summary>
		/// True when a row matches both containerID and the upper-cased name; this is the same
		/// lookup as GetChildIdFromName, reduced to a bool.
		/// </summary>
		internal bool NameExistsInContainer(Guid containerID, string name)
		{
            PathNamesDS.FTBPathNamesDataTable dt = typedDS.FTBPathNames;
            DataColumn columnID = typedDS.FTBPathNames.ObjectIDColumn;
            DataColumn[] matchColumn = new DataColumn[] {
                                                    typedDS.FTBPathNames.ContainerIDColumn,
													typedDS.FTBPathNames.ObjectNameColumn};
			
			Guid nameID = GetID(	dt, 
									columnID, 
									matchColumn, 
									FormatLiteral(containerID), 
									FormatLiteral( name.ToUpper() ) 
                               );

			return nameID != Guid.Empty;
		}
		
		internal Guid GetChildIdFromName( Guid containerID, string name )
		{
            PathNamesDS.FTBPathNamesDataTable dt = typedDS.FTBPathNames;
            DataColumn columnID = typedDS.FTBPathNames.ObjectIDColumn;
            DataColumn[] matchColumn = new DataColumn[] {
                                                    typedDS.FTBPathNames.ContainerIDColumn,
													typedDS.FTBPathNames.ObjectNameColumn};

			return GetID( dt, columnID, matchColumn, 
				FormatLiteral( containerID ), FormatLiteral( name.ToUpper() ) );
		}

        internal int GetUniqueNameCounter(Guid containerID, string name)
        {
            int counter;
            // Suppress keeps this read out of any transaction the caller has open.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress, options))
            {
                PathNamesDS.FTBUniqueNameCounterDataTable dt = typedDS.FTBUniqueNameCounter;
                DataColumn col = typedDS.FTBUniqueNameCounter.counterColumn;
                DataColumn[] cols = new DataColumn[] {
                    typedDS.FTBUniqueNameCounter.ContainerIDColumn,
                    typedDS.FTBUniqueNameCounter.NamePatternColumn };

                counter = GetInt(dt, col, cols,
                                FormatLiteral(containerID), FormatLiteral(name.ToUpper()));
                scope.Complete();
            }

            return counter;
        }

        /// <summary>
        /// Works as an upsert. It first updates the counter for this container and name; when that
        /// touches anything other than exactly one row, it inserts a new row instead. Suppress
        /// keeps the write out of the caller's transaction, so a rollback there does not undo it.
        /// </summary>
        internal void SetUniqueNameCounter(Guid containerID, string name, int count)
        {
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress, options))
            {
                PathNamesDS.FTBUniqueNameCounterDataTable dt = typedDS.FTBUniqueNameCounter;
                string[] updCols = new string[] { typedDS.FTBUniqueNameCounter.counterColumn.ColumnName };
                string[] updVals = new string[] { FormatLiteral(count) };
                string[] matchCols = new string[] {
                    typedDS.FTBUniqueNameCounter.ContainerIDColumn.ColumnName,
                    typedDS.FTBUniqueNameCounter.NamePatternColumn.ColumnName };
                // The name is matched upper-cased, as GetUniqueNameCounter reads it.
                string[] matchVals = new string[] { FormatLiteral(containerID), FormatLiteral(name.ToUpper()) };
                int numUpdated = UpdateDataTableRecords(dt, updCols, updVals, matchCols, matchVals);

                if (numUpdated != 1)
                {
                    // Cleared so rows left in the local table from earlier calls are not inserted
                    // along with the new one.
                    typedDS.FTBUniqueNameCounter.Clear();
                    typedDS.FTBUniqueNameCounter.AddFTBUniqueNameCounterRow(containerID, name.ToUpper(), count);
                    InsertDataTableRecords(typedDS.FTBUniqueNameCounter);
                }

                scope.Complete();
            }
        }
		/// <summary>
		/// Inserts a new name into the database.
		/// </summary>
		/// <param name="id">ID of object with that name.</param>
		/// <param name="containerID">ID of parent container.</param>
		internal int InsertName(Guid id, DORLERIAObjectType objectType, string name, Guid containerID)
		{
			// Cleared so only the new row is sent to InsertDataTableRecords, which is given the
			// whole table.
			typedDS.FTBPathNames.Clear();

			// The name is stored upper-cased so the upper-cased lookups in this class find it.
			typedDS.FTBPathNames.AddFTBPathNamesRow(id, (int) objectType, name.ToUpper(), containerID);
			return InsertDataTableRecords(typedDS.FTBPathNames)[0]; 			
		}		

		/// <summary>
		/// Moves an object to a different parent container.
		/// </summary>
        /// <param name="id">ID of object to be moved.</param>
        /// <param name="containerID">ID of parent container.</param>
        internal int UpdateLocation(Guid id, Guid containerID)
        {
            string[] cols = new string[] { typedDS.FTBPathNames.ContainerIDColumn.ColumnName };
            string[] vals = new string[] { FormatLiteral(containerID) };
            string[] matchCols = new string[] { typedDS.FTBPathNames.ObjectIDColumn.ColumnName };
            string[] matchVals = new string[] { FormatLiteral(id) };

            // Returns the number of rows updated, 0 when id has no name row; only the container
            // changes and the stored name stays.
            return UpdateDataTableRecords(typedDS.FTBPathNames, cols, vals, matchCols, matchVals);

        }

        internal int UpdateName(Guid id, string name)
        {
            string[] cols = new string[] { typedDS.FTBPathNames.ObjectNameColumn.ColumnName };
            // Upper-cased to match how names are stored and looked up.
            string[] vals = new string[] { FormatLiteral(name.ToUpper()) };
            string[] matchCols = new string[] { typedDS.FTBPathNames.ObjectIDColumn.ColumnName };
            string[] matchVals = new string[] { FormatLiteral(id) };

            return UpdateDataTableRecords(typedDS.FTBPathNames, cols, vals, matchCols, matchVals);

        }

        internal int DeleteName(Guid id)
        {
            return DeleteDataTableRecords(typedDS.FTBPathNames.TableName, typedDS.FTBPathNames.ObjectIDColumn.ColumnName, FormatLiteral(id));
        }

		/// <summary>
		/// Splits a version such as "Report(2.1)" into docName "Report" and version "(2.1)", with
		/// the parentheses kept. Without a (digits.digits) match, version is empty and the name is
		/// unchanged.
		/// </summary>
		private void getVersionString( string name, out string docName, out string version )
		{
			Regex re = new Regex( @"\([0-9]+\.[0-9]+\)", RegexOptions.IgnorePatternWhitespace );
			Match match = re.Match( name );
			if( !match.Success || match.Length < 5 )
			{
				version = "";
				docName = name;
				return;
			}

			// The pattern has no capture groups, so the last group is the whole match.
			Group group = match.Groups[ match.Groups.Count - 1 ];
			version = group.ToString();
			docName = name.Replace( version, "" );			
		}
		/// <summary>
		/// Looks up one path segment under containerID: it strips any trailing version, then reads
		/// ObjectID and ObjectType for the name. A missing row, a row of the wrong width or values
		/// that fail the casts all give Guid.Empty and None, so callers see a miss rather than an
		/// exception.
		/// </summary>
		private Guid getPathInfo( string name, Guid containerID, out DORLERIAObjectType dorleriaType, out string version )
		{
			if( name.EndsWith(")") )
				getVersionString( name, out name, out version );
			else
				version = "";

			PathNamesDS.FTBPathNamesDataTable dt = typedDS.FTBPathNames;
			DataColumn[] cols = new DataColumn[] { typedDS.FTBPathNames.ObjectIDColumn,
                                                   typedDS.FTBPathNames.ObjectTypeColumn };
			DataColumn[] matchCols = new DataColumn[] { 
				typedDS.FTBPathNames.ContainerIDColumn,
				typedDS.FTBPathNames.ObjectNameColumn };
			// The name is matched upper-cased, as InsertName stores it.
			object[] result = GetRow( dt, cols, matchCols, new string[] { FormatLiteral( containerID ), FormatLiteral(name.ToUpper()) } );

			if (result == null || result.Length != 2)
			{
				dorleriaType = DORLERIAObjectType.None;
				return Guid.Empty;
			}

			try
			{ 
				dorleriaType = (DORLERIAObjectType) result[1];
				return (Guid) result[0];
			}
			catch ( Exception )
			{
				dorleriaType = DORLERIAObjectType.None;
				return Guid.Empty;
			}
		}

		/// <summary>
		/// Reads the segment after the document. With no segment it returns Guid.Empty, page 0 and
		/// None. A numeric segment such as "3" becomes page 3 with type Page. Any other segment is
		/// a page file name under version verID, giving that file's ID and type Image, or an
		/// OALException when no such file exists.
		/// </summary>
		private Guid resolvePagePath( string[] pathItems, int itemCount, Guid verID, out FortisObjectType objectType, out int pageNum )
		{
			if(pathItems.Length <= itemCount)
			{
				pageNum = 0;
				objectType = FortisObjectType.None;
				return Guid.Empty;
			}
			
			if( isNumeric(pathItems[itemCount]) )
			{
				pageNum = int.Parse( pathItems[itemCount] );
				objectType = FortisObjectType.Page;
				return Guid.Empty;
			}

			pageNum = 0;
			Document doc = new Document( DB );
			Guid fileID = doc.GetPageFileID( verID, pathItems[itemCount] );

			if( fileID == Guid.Empty )
				throw new OALException( rsMgr.GetText("PathResolutionFilenameError")  );
			else
				objectType = FortisObjectType.Image;

			return fileID;
		}
		/// <summary>
		/// Turns the version text into a version ID of docid. Empty text means the master version;
		/// otherwise "(2.1)" is stripped to "2.1" and split into major 2 and minor 1. Either lookup
		/// returning Guid.Empty throws OALException.
		/// </summary>
		private Guid resolveDocumentPath( string version, Guid docid )
		{
			//Determine document version to retrieve
			if( version == null || version == "" )
			{
				//Get current version...
				Document doc = new Document(DB);
                Guid verid = doc.GetMasterVersionID(docid);
				if(verid == Guid.Empty )
					throw new OALException( rsMgr.GetText("PathResolutionMasterVerError") );
                return verid;
			}
            version = version.Replace("(", "");
            version = version.Replace(")", "");
            string majcount;
            string mincount;
            string[] vers = version.Split('.');
            // A single character such as "3" is read as major 3, minor 0.
            if (version.Length == 1)
            {
                majcount = vers[0];
                mincount = "0";
            }
            else
            {
                majcount = vers[0];
                mincount = vers[1];
            }
			//Use specified version...
			Document doc2 = new Document(DB);
			// Convert.ToInt32 throws on parts that are not int text, such as a number beyond int
			// range.
			Guid verid2 = doc2.GetVersionID( docid, Convert.ToInt32( majcount ), Convert.ToInt32( mincount ) );
			if( verid2 == Guid.Empty )
				throw new OALException( rsMgr.GetText("PathResolutionVerError") );

            return verid2;
			
		}

		/// <summary>
		/// Resolves a full database path, returning the key information for that object.
		/// </summary>
		/// <param name="path">Full path of an object.  Databases should be resolved with GetIdByName instead.</param>
		/// <param name="dbID">Return ID for the database</param>
		/// <param name="containerID">Return ID for the parent container.</param>
		/// <param name="objectID">Return ID for the object.</param>
		/// <param name="documentID">Return ID for an object's containing document (if any)</param>
		/// <param name="fileID">Return the ID for an object's containing file (if any)</param>
		/// <param name="pageNum">Return the page number (if any)</param>
		/// <param name="objectType">Return the type of object resolved.</param>
		/// <returns>True if path found, False otherwise.</returns>
		public bool ResolvePath( string path, out Guid dbID, out Guid containerID, out Guid objectID,
								 out Guid documentID, out Guid fileID, out int pageNum, out FortisObjectType objectType )
		{
            pageNum = 0;
            bool isInbox = false;

			// Segment 0 is always the database name; a path with no '/' resolves to the database
			// itself.
			string[] pathItems = path.Split('/');
			if( pathItems.Length == 1 ) //database...
			{
				containerID = documentID = fileID = Guid.Empty;
				objectType = FortisObjectType.Database;

				dbID = objectID = DB.GetIDByName( pathItems[0], out isInbox );
				return true;
			}
            
			//Get database ID...
			dbID = DB.GetIDByName( pathItems[0], out isInbox );
			// DB is replaced by a Database for the resolved ID and the same user, so every later
			// lookup, including the Document objects created below, runs against it; this
			// PathNames instance stays bound to it after the call.
			Database db = new Database(dbID, DB.User );
			DB = db;
			//Loop through containers until we find a document or the item we are looking for...
			DORLERIAObjectType dorleriaType;
			ContainerBase cBase;
            // isInbox from GetIDByName picks the container type whose top-level container starts
            // the walk: Inboxes when false, Folder when true.
            if (isInbox == false)
            {
                cBase = new Inboxes(DB);
            }
            else
            {
                cBase = new Folder(DB);
            }
			objectID = cBase.GetTopLevelContainerID();
			// count indexes the next segment. For "db/A/Report(1.2)/4", segment 1 finds A, segment
			// 2 finds Report as a Document with version "(1.2)" and leaves count at 3, and
			// resolvePagePath then reads "4" as page 4. A name that is not found gives Guid.Empty
			// and the walk goes on under Guid.Empty.
			int count = 1;
			string version;
			do
			{
				
				containerID = objectID;
				objectID = getPathInfo( pathItems[count++], containerID, out dorleriaType, out version );
			} while( pathItems.Length > count && dorleriaType != DORLERIAObjectType.Document );

			//Look for pages, if dorleriaType is Document...
			
			if( dorleriaType == DORLERIAObjectType.Document )
			{
				// documentID keeps the document, while objectID becomes the chosen version's ID,
				// which resolvePagePath searches for page files.
				documentID = objectID;
				objectID = resolveDocumentPath( version, objectID );
				fileID = resolvePagePath( pathItems, count, objectID, out objectType, out pageNum );
			}
			else
			{
				documentID = fileID = Guid.Empty;
				objectType = GetFortisObjectType( dorleriaType );

                // A Form reached when isInbox is false is reported as MasterForm.
                if (!isInbox && objectType == FortisObjectType.Form)
                {
                    objectType = FortisObjectType.MasterForm;
                }                
			}

			// True is returned on every path that does not throw; a name that was not found shows
			// up as Guid.Empty in objectID.
			return true;
		}

		#endregion

	}
}
