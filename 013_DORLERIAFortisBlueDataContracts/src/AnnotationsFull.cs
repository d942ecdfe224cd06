using System;
using System.Runtime.Serialization;
using Atalasoft.Annotate;
using Atalasoft.Annotate.Formatters;
using AnnotationData = Atalasoft.Annotate.AnnotationData;


namespace DORLERIA.FortisBlue.DataContracts
{
	/// <summary>
	/// Represents an AnnotationsFull object.
	/// </summary>
	[DataContract] 
	public class AnnotationsFull : Annotation
	{
		#region Attributes
		/// <summary>
		/// Type and Text are filled by PageAnnotationsFull after construction; the base constructor
		/// leaves them null.
		/// </summary>
		private string type;
		private string text;
		#endregion

		#region ServerWS.DataContracts to Clientwebservice.DataContracts Conversion

		/// <summary>
		/// Returns us back a serialized obj from the conversion of
		/// a ServerWS.DataContracts object to ClientWebService.DataContracts object
		/// </summary>
		/// <param name="anno"></param>
		public AnnotationsFull(Server.DataContracts.Annotation anno) : base(anno)
		{
		}
		#endregion

		#region Getters and Setters
		/// <summary>
		/// Represents an Annotation Type name.
		/// </summary>
		[DataMember] 
		public string Type 
		{
			get {return type;}
			set {type = value;}
		}

		/// <summary>
		/// Represents an Annotation Text value.
		/// </summary>
		[DataMember] 
		public string Text 
		{
			get {return text;}
			set {text = value;}
		}
		#endregion
	}
}
