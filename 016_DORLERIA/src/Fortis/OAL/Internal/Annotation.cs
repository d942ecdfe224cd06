using System;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Summary description for Annotation.
	/// </summary>
	internal class Annotation
	{


		public Guid		id;
		public Guid		fileID;
		public int		pageOffset;
		public Rowver	timestamp;
		public byte[]		data;

		/// <summary>
		/// Return a copy of this
		/// </summary>
		internal Annotation Clone()
		{
			// The data array is copied so changes to the clone's bytes do not reach this instance;
			// the timestamp is assigned as is.
			return new Annotation()
						{	id = this.id 
						  , fileID = this.fileID
						  , pageOffset = this.pageOffset
						  , timestamp = this.timestamp
						  , data = (this.data == null) ? null : (byte[])this.data.Clone()
						} ;
		}
	}
}
