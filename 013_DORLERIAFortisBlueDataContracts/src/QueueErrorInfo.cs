/*
 * Client-side copy of one queue error record, built from the server-side QueueErrorInfo of the
 * same name. The constructor copies each member. It casts the item type to QueueItemType and turns
 * both dates into strings with ToString. Every member is then exposed for serialization.
 */
using System;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Server.DataContracts;


namespace DORLERIA.FortisBlue.DataContracts
{
	[DataContract()]
	public class QueueErrorInfo
	{
		/// <summary>
		/// These initializers only run when the constructor runs. DataContractSerializer does not
		/// call constructors when it deserializes, so members missing from the message come back as
		/// the type default, for example null rather than "".
		/// </summary>
		private Guid queueErrorID = new Guid();
		private Guid databaseID = new Guid();
		private Guid objectID = new Guid();
		private QueueItemType itemType = new QueueItemType();
		private string name = "";
		private byte[] timeStamp = null;
		private string dateCreated = "";
		private string dateModified = "";
		private string errorText = "";
		private string itemXML = "";

		/// <summary>
		/// A null error throws at the first access. Values copied from the server replace the
		/// initial values, including null strings.
		/// </summary>
		public QueueErrorInfo(DORLERIA.FortisBlue.Server.DataContracts.QueueErrorInfo error)
		{
			queueErrorID = error.QueueErrorID;
			databaseID = error.DatabaseID;
			objectID = error.ObjectID;
			// The cast turns the server's item type value into QueueItemType.
			itemType = (QueueItemType)error.ItemType;
			name = error.Name;
			timeStamp = error.TimeStamp;
			// The date text is whatever ToString yields on the server's value, so any code parsing
			// it must expect that format.
			dateCreated = error.DateCreated.ToString();
			dateModified = error.DateModified.ToString();
			errorText = error.ErrorText;
			itemXML = error.ItemXML;
		}
		[DataMember()]
		public Guid QueueErrorID
		{
			get{ return queueErrorID; }
			set{ queueErrorID = value; }
		}
		[DataMember()]
		public String Name
		{
			get{ return name; }
			set{ name = value; }
		}
		[DataMember()]
		public byte[] TimeStamp
		{
			get{ return timeStamp; }
			set{ timeStamp = value; }
		}
		[DataMember()]
		public Guid ObjectID
		{
			get{ return objectID; }
			set{ objectID = value; }
		}
		[DataMember()]
		public Guid DatabaseID
		{
			get{ return databaseID; }
			set{ databaseID = value; }
		}
		[DataMember()]
		public QueueItemType ItemType
		{
			get{ return itemType; }
			set{ itemType = value; }
		}
		[DataMember()]
		public String DateCreated
		{
			get{ return dateCreated; }
			set{ dateCreated = value; }
		}
		[DataMember()]
		public String DateModified
		{
			get{ return dateModified; }
			set{ dateModified = value; }
		}
		[DataMember()]
		public String ErrorText
		{
			get{ return errorText; }
			set{ errorText = value; }
		}
		[DataMember()]
		public String ItemXML
		{			
			get{ return itemXML; }
			set{ itemXML = value; }
		}
	}
}
