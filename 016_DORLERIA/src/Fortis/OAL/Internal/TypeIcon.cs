/*
 * Wraps one icon row of the FTBIcon table in the system database and offers reading, listing,
 * inserting, updating and deleting icons. The internal constructor only records the ID.
 * EstablishObject must then load the row into the base-class fields and the public icon fields
 * before GetSelectedIcon or UpdateIcon give meaningful results. Each row has two image columns,
 * one for small and one for large icons, and the large flag chooses which one is read or written.
 * Failures are rewrapped as OALException with a localized message.
 */
using System;
using System.Data;
using System.IO;

using DORLERIA.Fortis.Server.ResourceMgr;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class TypeIcon : ObjectBase
	{
		/// <summary>
		/// Typed dataset whose FTBIcon table supplies column definitions for queries and holds the
		/// working row during UpdateIcon.
		/// </summary>
		TypeIconDS _objTypedDS;
		/// <summary>
		/// Chooses which of the two image columns fills _byteArrIconData and receives it on update.
		/// </summary>
		public bool _blnIsLargeIcon;
		public byte[] _byteArrIconData;
        public string _strIconPath;
        #region Constructors
        /// <summary>
        /// Chains to the private constructor with an empty dataset, then stores the ID that
        /// EstablishObject looks up.
        /// </summary>
        internal TypeIcon( Database objDatabase, Guid guidID  ) : this( objDatabase, new TypeIconDS()  )
		{	
			ObjectID = guidID;
		}


        private TypeIcon( Database objDatabase, TypeIconDS TypeIconDS ) : 
			base(objDatabase, TypeIconDS )
		{
            // Points the base class at the system database and tells it which columns hold the row
            // version and the key.
            UseSystemDatabase = true;
			_objTypedDS = TypeIconDS;
			TimestampColumn = _objTypedDS.FTBIcon.TimestampColumn;
			ObjectIDColumn = _objTypedDS.FTBIcon.IDColumn;				
		}		
        #endregion


		internal void EstablishObject()
		{
			try
			{
				Object[] objArrInfo = 
					GetRow( _objTypedDS.FTBIcon, null, _objTypedDS.FTBIcon.IDColumn, FormatLiteral( ObjectID ) );

				// An empty result means no row has this ID; the exception is caught below and
				// wrapped again as EstablishObjectIcon.
				if(  objArrInfo.Length == 0 )
				{
                    throw new OALException( ResourceMgr.GetInstance().GetText("IconNotFound") );
				}

                // Column positions as read here: 0 ID, 1 name, 2 path, 3 large flag, 4 small
                // image, 5 large image, 6 timestamp, 7 description, 8 created, 9 modified.
                ObjectID = new Guid( objArrInfo[ 0 ].ToString() );
                ObjectName = ( String )objArrInfo[ 1 ];
                // Description is the only column checked for DBNull; a null description becomes an
                // empty string.
                if (objArrInfo[7] != System.DBNull.Value)
                {
                    ObjectDescription = (String)objArrInfo[7];
                }
                else
                {
                    ObjectDescription = string.Empty;
                }
                ObjectTimestamp = (Rowver)( byte[] )( objArrInfo[ 6 ] );
				ObjectDateCreated = ( DateTime )objArrInfo[ 8 ];
				ObjectDateModified = ( DateTime )objArrInfo[ 9 ];
				_blnIsLargeIcon = ( bool )objArrInfo[3];
				_strIconPath =( String )objArrInfo[ 2 ];
				

				// Only the image matching the flag is kept; a row whose flag is true loads column
				// 5 and ignores column 4.
				if( _blnIsLargeIcon )
				{
					_byteArrIconData = ( byte[] )objArrInfo[ 5 ];
				}
				else
				{
					_byteArrIconData = ( byte[] )objArrInfo[ 4 ];
				}
			}	
			catch( Exception objException )
			{
                throw new OALException( ResourceMgr.GetInstance().GetText("EstablishObjectIcon"), objException );
			}
		}


        public IconField[] GetIcon()
        {
            try
            {
                // With no column list and an empty condition, every icon row is returned.
                Object[][] objArrInfo = GetRows(_objTypedDS.FTBIcon, null, null, string.Empty);

                IconField[] icons = new IconField[ objArrInfo.GetLength( 0 ) ];

                // Move each icon into an object
                for( int i=0; i< objArrInfo.GetLength( 0); i++ )
                {
                    // DBNull.ToString gives an empty string, so a null description comes back
                    // empty here just as it does in EstablishObject.
                    icons[i] = new IconField( 
								new Guid(objArrInfo[i][0].ToString() ), 
                                (String)objArrInfo[i][1], 
                                objArrInfo[i][7].ToString(), 
								(String)objArrInfo[i][2],
                                (bool)objArrInfo[i][3], 
                                (bool)objArrInfo[i][3] ? (byte[])objArrInfo[i][5] : (byte[])objArrInfo[i][4], 
								(Rowver)(byte[])objArrInfo[i][6],
								 (DateTime)objArrInfo[i][8],
								 (DateTime)objArrInfo[i][9]);
                    
                }
                return icons;
            }
            catch( Exception objException )
            {
                throw new OALException( ResourceMgr.GetInstance().GetText("GetIconListError"), objException );
            }
        }

        public IconField GetSelectedIcon()
        {
             try
            {
                IconField objIcon = new IconField( );
                // Built only from fields filled by EstablishObject, so that method must have run
                // first.
                objIcon = new IconField( ObjectID, ObjectName, ObjectDescription, _strIconPath, _blnIsLargeIcon, _byteArrIconData, ObjectTimestamp, ObjectDateCreated, ObjectDateModified);
                return objIcon;
            }
            catch( Exception objException )
            {
                throw new OALException( ResourceMgr.GetInstance().GetText("GetIconError"), objException );
            }
			
        }
			
        public TypeIconPair[] GetTypeIconPair()
		{
			try
			{
				TypeDS objTypeDS = new TypeDS();

				// The order of these five columns fixes the indexes used below: 0 type ID, 1 icon
				// ID, 2 large flag, 3 small image, 4 large image.
				DataColumn[] dcReturnColumns = new DataColumn[]
					{
						objTypeDS.FTBType.TypeIDColumn, 
						_objTypedDS.FTBIcon.IDColumn, 
						_objTypedDS.FTBIcon.LargeIconColumn, 
						_objTypedDS.FTBIcon.ImageDataColumn, 
						_objTypedDS.FTBIcon.LargeImageDataColumn
					};
				
				
                DataTable[] dtReturnTable = new DataTable[]
					{
						objTypeDS.FTBType,
						_objTypedDS.FTBIcon
					};

				// Passed as the join pair, linking each type's IconID to an icon's ID so each
				// result row pairs a type with its icon.
				DataColumn[] dcJoinLeft = new DataColumn[]
					{
						objTypeDS.FTBType.IconIDColumn,
						_objTypedDS.FTBIcon.IDColumn
					};

				Object[][] objArrInfo = GetRows( dtReturnTable, dcReturnColumns, null, null, null,
                    dcJoinLeft, null, false, Logical.And, null);
				TypeIconPair[] typeIcons = new TypeIconPair[ objArrInfo.GetLength( 0 ) ];

                // Move each type/icon pair into an object
                for( int i=0; i< objArrInfo.GetLength( 0); i++ )
                {
                    if ((bool)objArrInfo[i][2])
                    {
                        // TypeIconPair takes the icon ID first and the type ID second, the reverse
                        // of the column order.
                        typeIcons[i] = new TypeIconPair(
                            (Guid)objArrInfo[i][1],
                            (Guid)objArrInfo[i][0],
                            (byte[])objArrInfo[i][4]
                            );
                    }
                    else
                    {
                        typeIcons[i] = new TypeIconPair(
                            (Guid)objArrInfo[i][1],
                            (Guid)objArrInfo[i][0],
                            (byte[])objArrInfo[i][3]
                            );
                    }
                }
                return typeIcons;
            }
            catch( Exception objException )
            {
                throw new OALException( ResourceMgr.GetInstance().GetText("GetIconListError"), objException );
            }
        }

        public Guid AddNewIcon(IconField objIcon )
		{			
			try
			{
                // Names must be unique across icons; the duplicate exception is caught below and
                // becomes the inner exception of an AddIconError.
                if (GetCount(_objTypedDS.FTBIcon, _objTypedDS.FTBIcon.NameColumn, FormatLiteral(objIcon.Name)) > 0)
                {
                    throw new OALException(ResourceMgr.GetInstance().GetText("DuplicateIconNameError").
                        Replace("{0}", ResourceMgr.GetInstance().GetText("IconObject")).Replace("{1}", objIcon.Name));
                }

                // A new ID is generated for every insert and is what the method returns.
                ObjectID = Guid.NewGuid();
                ObjectTimestamp = new Rowver();

				// The image goes into exactly one of the two image columns and the other is left
				// null; created and modified both get the current UTC time.
				if( ( bool )objIcon.IsLargeImage )
				{
                    _objTypedDS.FTBIcon.AddFTBIconRow(ObjectID, objIcon.Name, objIcon.FilePath,
						( bool )objIcon.IsLargeImage, null, objIcon.ImageData, ( byte[] )Timestamp, objIcon.Description,
                        System.DateTime.UtcNow, System.DateTime.UtcNow);
				}
				else
				{
                    _objTypedDS.FTBIcon.AddFTBIconRow(ObjectID, objIcon.Name, objIcon.FilePath,
						( bool )objIcon.IsLargeImage, objIcon.ImageData, null, ( byte[] )Timestamp, objIcon.Description,
                        System.DateTime.UtcNow, System.DateTime.UtcNow);
				}

				// The insert must report exactly one row for the table; any other count is an
				// error.
				int[] intAryRecords = InsertDataTableRecords( new DataTable[] { _objTypedDS.FTBIcon } );

                    if (intAryRecords[0] != 1)
					{
                        throw new OALException(ResourceMgr.GetInstance().GetText("AddIconError"));
					}
			}
			catch( Exception objException )
			{
                throw new OALException(ResourceMgr.GetInstance().GetText("AddIconError"), objException);
			}
			return ObjectID;
		}

		public Guid UpdateIcon(Guid guidIconID, IconField objIcon )
		{
			try
			{				
				// The duplicate-name check runs only when the name changes, so keeping the current
				// name never clashes with the icon's own row.
				if( ObjectName != ( String )objIcon.Name )
				{					
					String[] strArrString; 
                    strArrString = GetStrings(_objTypedDS.FTBIcon, _objTypedDS.FTBIcon.NameColumn, _objTypedDS.FTBIcon.NameColumn, FormatLiteral(objIcon.Name), string.Empty);
                    if (strArrString.Length > 0)
                    {
                        throw new OALException(ResourceMgr.GetInstance().GetText("DuplicateIconNameError").
                            Replace("{0}", ResourceMgr.GetInstance().GetText("IconObject")).Replace("{1}", objIcon.Name));
                    }
				}

				// The table is cleared and refilled with the loaded values, then accepted, so that
				// the edits below apply to an existing row instead of a new one.
				_objTypedDS.FTBIcon.Clear();

				if( _blnIsLargeIcon )
				{
					// The row keeps the stored timestamp and original creation date; the modified
					// time is set to now.
					_objTypedDS.FTBIcon.AddFTBIconRow(ObjectID, ObjectName, _strIconPath, 
						_blnIsLargeIcon, null, _byteArrIconData, ( byte[] )ObjectTimestamp, ObjectDescription,ObjectDateCreated, System.DateTime.UtcNow);
				}
				else
				{
					_objTypedDS.FTBIcon.AddFTBIconRow(ObjectID, ObjectName, _strIconPath, 
						_blnIsLargeIcon, _byteArrIconData, null, ( byte[] )ObjectTimestamp, ObjectDescription,ObjectDateCreated, System.DateTime.UtcNow);
				}

				// Without this the row would stay in the Added state instead of becoming Modified
				// after the edits below.
				_objTypedDS.FTBIcon.AcceptChanges();				
				
				// Each field is assigned only when it differs, so unchanged fields keep their
				// original values.
				if( _objTypedDS.FTBIcon[ 0 ].Name != objIcon.Name )
				{
					_objTypedDS.FTBIcon[ 0 ].Name = objIcon.Name;
				}
                if (_objTypedDS.FTBIcon[0].Description != objIcon.Description)
				{
                    _objTypedDS.FTBIcon[0].Description = objIcon.Description;
				}
				if( _objTypedDS.FTBIcon[ 0 ].Path != objIcon.FilePath )
				{
					_objTypedDS.FTBIcon[ 0 ].Path = objIcon.FilePath;
				}
				if( ( bool )objIcon.IsLargeImage )
				{
					// When the size flag changes, the image goes into the column for the new size
					// and the flag is updated; the column for the old size keeps its earlier data.
					if( _objTypedDS.FTBIcon[ 0 ].LargeIcon != ( bool )objIcon.IsLargeImage )
					{					
						_objTypedDS.FTBIcon[ 0 ].LargeImageData = objIcon.ImageData;
						_objTypedDS.FTBIcon[ 0 ].LargeIcon = ( bool )objIcon.IsLargeImage;
					}
					else if( _objTypedDS.FTBIcon[ 0 ].LargeImageData != objIcon.ImageData )
					{ 
						// The check above compares array references, so any new array is assigned
						// even if its bytes are identical.
						_objTypedDS.FTBIcon[ 0 ].LargeImageData = objIcon.ImageData;
					}
				}
				else
				{
					if( _objTypedDS.FTBIcon[ 0 ].LargeIcon != ( bool )objIcon.IsLargeImage )
					{					
						_objTypedDS.FTBIcon[ 0 ].ImageData = objIcon.ImageData;
						_objTypedDS.FTBIcon[ 0 ].LargeIcon = ( bool )objIcon.IsLargeImage;
					}
					else if( _objTypedDS.FTBIcon[ 0 ].ImageData != objIcon.ImageData )
					{ 
						_objTypedDS.FTBIcon[ 0 ].ImageData = objIcon.ImageData;
					}
				}

				DataTable[] dtUpdateTable = new DataTable[]
					{
						_objTypedDS.FTBIcon
					};

				// The update is matched on the ID column alone.
				UpdateDataTableRecords( dtUpdateTable, 
					new DataColumn[] { _objTypedDS.FTBIcon.IDColumn } );
			}
			catch( Exception objException )
			{
                throw new OALException(ResourceMgr.GetInstance().GetText("UpdateIconError"), objException);
			}
			return ObjectID;
		}

		public void DeleteIcon()
		{
			try
			{  
				// An empty ID means no icon was loaded or added, so there is nothing to delete.
				if( ObjectID == Guid.Empty )
				{	 
                    throw new OALException(ResourceMgr.GetInstance().GetText("IconNotFound"));
				}

                RWFortisType reltype = new RWFortisType(DB);
                // Types that use this icon are first switched to the default icon; if that call
                // returns false, the method returns without deleting and without throwing.
                if (reltype.RevertToDefaultIcon(this.ObjectID))
                {
                    String[] strArrTables = new string[] { _objTypedDS.FTBIcon.TableName };
                    String[] strArrColumns = new string[] { _objTypedDS.FTBIcon.IDColumn.ColumnName };

                    int[] intArrRecords = DeleteDataTableRecords(strArrTables, strArrColumns, new string[] { FormatLiteral(ObjectID) });

                    // Exactly one row must be removed for the ID.
                    if (intArrRecords[0] != 1)
                    {
                        throw new OALException(ResourceMgr.GetInstance().GetText("DeleteIconError"));
                    }
                }
			}
			catch( Exception objException )
			{
                throw new OALException(ResourceMgr.GetInstance().GetText("DeleteIconError"), objException);
            }
		}

        //Gets a list of types that reference this icon
        public Usage[] GetIconUsage()
        {
            // Unlike the other methods, this one does not catch errors and rewrap them as
            // OALException.
            RWFortisType reltype = new RWFortisType(DB);
            return reltype.GetIconUsage(this.ObjectID);
        }
	}
}
