/*
 * Keeps an ordered list of time stamps together with one flex time span for the whole collection.
 * Each stamp holds five text columns plus an id, a color, a week number and an in/out state.
 * Stamps are added either ready-made or built from five strings, then read or removed by
 * zero-based index, with Count giving the list length.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Tida
{
	/// <summary>
	/// Summary description for CStamps.
	/// </summary>
	internal class CStamps
	{
		/// <summary>
		/// Starts at TimeSpan.Zero and is only stored and returned here, never computed from the
		/// stamps.
		/// </summary>
		private TimeSpan _flex;

		public void Add(CStamp stamp)
		{
			try
			{
				_stamps.Add(stamp);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public void Add(string column1, string column2, string column3, string column4, string column5)
		{
			try
			{
				_stamps.Add(new CStamp(column1, column2, column3, column4, column5));
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Stamps after the removed one shift down by one index.
		/// </summary>
		public void Remove(int index)
		{
			try
			{
				_stamps.RemoveAt(index);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The cast always succeeds because both Add overloads only store CStamp objects; an index
		/// outside 0 to Count-1 throws from ArrayList.
		/// </summary>
		public CStamp this [int index]
		{
			get
			{
				return (CStamp)_stamps[index];
			}
		}

		public int Count
		{
			get 
			{
				return _stamps.Count;
			}
		}

		public TimeSpan Flex
		{
			get
			{
				return _flex;
			}
			set
			{
				_flex = value;
			}
		}
		
		// public inner class
		public class CStamp
		{
			private string _id;
			private string _col1 = "";
			private string _col2 = "";
			private string _col3 = "";
			private string _col4 = "";
			private string _col5 = "";
			private Color _color = Color.Black;
			private int _week = 0;
			private bool _inStamp = true;
			private bool _outStamp = false;

			/// <summary>
			/// The arguments replace the empty-string defaults as given, so a null column stays
			/// null, and Id stays null until it is set.
			/// </summary>
			public CStamp(string column1, string column2, string column3, string column4, string column5)
			{
				_col1 = column1;
				_col2 = column2;
				_col3 = column3;
				_col4 = column4;
				_col5 = column5;
			}

			public string Column1
			{
				get
				{
					return _col1;
				}
				set
				{
					_col1 = value;
				}
			}

			public string Column2
			{
				get
				{
					return _col2;
				}
				set
				{
					_col2 = value;
				}
			}

			public string Column3
			{
				get
				{
					return _col3;
				}
				set
				{
					_col3 = value;
				}
			}

			public string Column4
			{
				get
				{
					return _col4;
				}
				set
				{
					_col4 = value;
				}
			}

			public string Column5
			{
				get
				{
					return _col5;
				}
				set
				{
					_col5 = value;
				}
			}

			public string Id
			{
				get
				{
					return _id;
				}
					
				set
				{
					_id = value;
				}
			}

			public Color Color
			{
				get
				{
					return _color;
				}

				set
				{
					_color = value;
				}
			}

			public int Week
			{
				get
				{
					return _week;
				}

				set
				{
					_week = value;
				}
			}

			/// <summary>
			/// In and Out are always opposites: a new stamp starts as In, and each setter writes
			/// both fields, so setting Out to true makes In false.
			/// </summary>
			public bool In
			{
				get
				{
					return _inStamp;
				}

				set
				{
					_inStamp = value;
					_outStamp = !value;
				}
			}

			public bool Out
			{
				get
				{
					return _outStamp;
				}

				set
				{
					_inStamp = !value;
					_outStamp = value;
				}
			}
		}

		// private variables
		ArrayList _stamps = new ArrayList();

	}
}
