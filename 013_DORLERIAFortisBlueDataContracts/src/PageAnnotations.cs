using System.Runtime.Serialization;
using Atalasoft.Annotate;
using Atalasoft.Annotate.Formatters;
using AnnotationData = Atalasoft.Annotate.AnnotationData;


namespace DORLERIA.FortisBlue.DataContracts
{
	/// <summary>
	/// Represents a collection of PageAnnotations objects.
	/// </summary>
	[DataContract] 
	
	public class PageAnnotations
	{
		#region Attributes
		private int page;
		private Annotation[] annotations;
		#endregion

		public PageAnnotations()
		{
		}

		#region ServerWS.DataContracts to Clientwebservice.DataContracts Conversion

		

		/// <summary>
		/// Returns us back a serialized obj from the conversion of
		/// a ServerWS.DataContracts object to ClientWebService.DataContracts object
		/// </summary>
		public PageAnnotations(Server.DataContracts.PageAnnotations page)
		{
			Page = page.Page;
			Annotations = new Annotation[page.Annotations.Length];
			int j = 0;
		
			foreach(Server.DataContracts.Annotation ann in page.Annotations)
			{
				Annotations[j] = new Annotation(ann);
				j++;
			}
		}
		#endregion

		#region Getters and Setters
		/// <summary>
		/// Represents a Page value.
		/// </summary>
		[DataMember] 
		
		public int Page 
		{
			get {return page;}
			set {page = value;}
		}

		/// <summary>
		/// Represents a collection of Annotation objects.
		/// </summary>
		[DataMember] 
		
		public Annotation[] Annotations 
		{
			get {return annotations;}
			set {annotations = value;}
		}
		#endregion

	}
}
