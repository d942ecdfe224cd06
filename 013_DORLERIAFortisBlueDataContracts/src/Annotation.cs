using System;
using System.Runtime.Serialization;


namespace DORLERIA.FortisBlue.DataContracts
{
	/// <summary>
	/// Represents an Annotation object.
	/// </summary>
	[DataContract] 
	
	public class Annotation 
	{
		#region Attributes
		/// <summary>
		/// These members are protected so AnnotationsFull can extend the same serialized shape.
		/// </summary>
		protected Guid id;
		protected Byte[] timestamp;
		protected Byte[] data;
		#endregion

		public Annotation()
		{
		}

		#region ServerWS.DataContracts to Clientwebservice.DataContracts Conversion

		/// <summary>
		/// Returns us back a serialized obj from the conversion of
		/// a ServerWS.DataContracts object to ClientWebService.DataContracts object
		/// </summary>
		/// <param name="anno"></param>
		public Annotation(Server.DataContracts.Annotation anno)
		{
			data = anno.Data;
			id = anno.ID;
			timestamp = anno.Timestamp;
		}
		#endregion

		#region Getters and Setters
		/// <summary>
		/// Represents an Annotation ID.
		/// </summary>
		[DataMember] 
		
		public Guid ID 
		{
			get {return id;}
			set {id = value;}
		}

		/// <summary>
		/// Represents an Annotation timestamp.
		/// </summary>
		[DataMember] 
		
		public Byte[] Timestamp
		{
			get {return timestamp;}
			set {timestamp= value;}
		}

		/// <summary>
		/// Represents an Annotation data.
		/// </summary>
		[DataMember] 
		public Byte[] Data 
		{
			get {return data;}
			set {data = value;}
		}
		#endregion
	}
}
