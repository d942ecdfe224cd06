using System;
using System.Text;
using System.Data;
using System.Collections;
using DORLERIA.Fortis.Server;
using FortisLibrary = DORLERIA.Fortis.Server;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Holds the saved column order and sort for one container and rebuilds a result DataSet to
	/// match it.
	/// </summary>
	internal class ResultListViewState :DataAccessBase
	{
		private DataSet _ds = null;
		private Guid  _containerId = Guid.Empty;
		private ArrayList _columns = null;
		private string _containerName = null;
		private bool   _viewstateExists = false;
		private ResultListViewStateDS _typedDS = null;
		private ResultListViewState(Database db, Guid  containerId, string containerName, ResultListViewStateDS  rlvsDS): base(db, rlvsDS)
		{
			_typedDS = rlvsDS;
			_containerId = containerId;
			// Loads the saved columns as soon as the object is built, so ViewStateExists is valid
			// straight after construction.
			_columns = GetViewStateDB(containerId);
			_containerName = containerName;
		}
		private struct ColumnView
		{
			private ColumnViewSortType _sort;
			
			internal ColumnViewSortType Sort
			{
				get {return _sort;}
				set{_sort = value;}
			}
			private string _columnName;
			internal string ColumnName
			{
				get {return _columnName;}
				set {_columnName = value;}
			}

			/// <summary>
			/// The enum order here differs from the stored codes, where 0 is None, 1 is Asc and 2
			/// is Desc; GetViewStateDB maps them explicitly.
			/// </summary>
			internal enum ColumnViewSortType
			{
			    Asc,Desc,None
			}
		}
		
		internal ResultListViewState(Database db, Guid containerId, string containerName)
			:this(db, containerId, containerName, new ResultListViewStateDS())
		{
		}
		internal bool ViewStateExists
	    {
            get 
            {
                return _viewstateExists;
            }
	    }

		#region Support Methods
		
		//This function receives a Guid containerId and returns an Arraylist.
		private ArrayList GetViewStateDB(Guid containerId)
		{
			ArrayList array = new ArrayList();

			IDbConnection con = getConnFromHelper(false);
            // Rows come back sorted by the column-order column, so the list order is the display
            // order.
            using (IDataReader reader = ExecuteReader(con, _typedDS.FTBResultListViewState, null, _typedDS.FTBResultListViewState.ContainerIDColumn, FormatLiteral(containerId), FormatColumnname(_typedDS.FTBResultListViewState.ColumnOrderColumn.ColumnName)))
            {
                while (reader.Read())
                {
                    ColumnView colView = new ColumnView();
                    colView.ColumnName = reader["ColumnName"].ToString();
                    switch ((int)reader["SortType"])
                    {
                        case 0:
                            colView.Sort = ColumnView.ColumnViewSortType.None;
                            break;
                        case 1:
                            colView.Sort = ColumnView.ColumnViewSortType.Asc;
                            break;
                        case 2:
                            colView.Sort = ColumnView.ColumnViewSortType.Desc;
                            break;
                        // An unknown stored sort code counts as unsorted rather than failing.
                        default:
                            colView.Sort = ColumnView.ColumnViewSortType.None;
                            break;
                    }
            
                    array.Add(colView);
                }
            }

            // An empty list means no view state was saved for this container.
            if (array.Count > 0)
	            _viewstateExists = true;
			else
			   _viewstateExists = false;

			return array;
		}

		// this function takes a list of (ordered) Views (of _ds), and converts 
		// them to an ordered dataset
		private DataSet ConvertViewsToDataSet(ArrayList views)
		{
			ArrayList tables = new ArrayList();
			DataSet ds = new DataSet(_containerName);
					
			// loop through the views in our ordered view list
			foreach(object o in views)
			{
				// create a new DataTable for each DataView, because 
				// we can't just add the DataViews themselves
				DataView dv = (DataView) o;
				// Clone copies the schema only, so the new table starts empty.
				DataTable dtEmpty = dv.Table.Clone();
				string[] strColumns = new string[dtEmpty.Columns.Count];
				int j = 0;
				foreach(DataColumn col in dtEmpty.Columns)
				{
					strColumns[j] = col.ColumnName;
					j++;
				}

				foreach(DataRowView dvRow in dv)
				{
					DataRow row = dtEmpty.NewRow();
					DataRowView viewRow = dvRow;

					foreach(string colName in strColumns)
					{
						row[colName] = viewRow[colName];
					}

					dtEmpty.Rows.Add(row);
				}

				tables.Add(dtEmpty);
			}

			// finally, construct a dataset from our ordered table list
			foreach(object o in tables)
			{
				ds.Tables.Add((DataTable) o);
			}

			return ds;
		}
		#endregion
		/// <summary>
		/// Returns null when no Source is set; otherwise every table keeps only the saved columns
		/// that it has, in saved order, with rows sorted by those columns' saved directions.
		/// </summary>
		internal DataSet Apply()
		{
			ColumnView colView;
			ArrayList array = new ArrayList();

			if( _ds != null)
			{
				// will be holding the ordered tables built from our real DataSet (_ds)
			
				DataSet viewsDS = new DataSet();

				// this will be used in Sort Expressions (like "foo ASC, bar DESC")
				StringBuilder sbViewSort;

				// for each table in our source dataset...
				foreach(DataTable dt in _ds.Tables)
				{
					sbViewSort = new StringBuilder();

					// construct a new empty DataTable that we'll build the sorted data from
					DataTable viewsDT = new DataTable(dt.TableName);
					viewsDS.Tables.Add(viewsDT);

					foreach(object o in _columns)
					{
						colView = (ColumnView) o;

						// if our table contains the column, continue
						if(dt.Columns.Contains(colView.ColumnName))			
						{
							// add the column to our ordered DataTable
							viewsDT.Columns.Add(colView.ColumnName, dt.Columns[colView.ColumnName].DataType);
							
							// The first sorted column has no leading separator; for example Name
							// Asc then Size Desc gives "Name, Size DESC".
							if(sbViewSort.Length == 0)
							{
								// if first column was ASC
								switch((int) colView.Sort)
								{
									case (int) ColumnView.ColumnViewSortType.Asc:																	
										sbViewSort.Append(colView.ColumnName);
										break;
									// or first column was DESC
									case (int) ColumnView.ColumnViewSortType.Desc:
										sbViewSort.Append(colView.ColumnName);
										sbViewSort.Append(" DESC");
										break;
								}
							}
							else
							{
								switch((int) colView.Sort)
								{
									case (int) ColumnView.ColumnViewSortType.Asc:
										sbViewSort.Append(", ");
										sbViewSort.Append(colView.ColumnName);
										break;
									// if our sorting column is DESCending
									case (int) ColumnView.ColumnViewSortType.Desc:										
										sbViewSort.Append(", ");
										sbViewSort.Append(colView.ColumnName);
										sbViewSort.Append(" DESC");
										break;
								}
							}  
						}						
					}

					// at this point, we've got all the ordered columns added
					// to our new viewsDT DataTable, so let's add the rows


					foreach(DataRow dr in dt.Rows)
					{
						DataRow row = viewsDT.NewRow();
						
						// copy all the values from dr to row
						foreach(DataColumn dc in viewsDT.Columns)
						{
							row[dc] = dr[dc.ColumnName];
						}
						
						viewsDT.Rows.Add(row);
					}

					// now that we've added the rows, set the DataTable.DefaultView
					DataView dv = viewsDT.DefaultView;

					// set the appropriate sorting to our default view of the table
					dv.Sort = sbViewSort.ToString();

					// add it to our ordered view list
					array.Add(dv);
				}

				return ConvertViewsToDataSet(array);
			}
			return null;
		}

		internal DataSet Source
		{
			get{return _ds;}
			set{_ds = value;}
		}
	}
}
