using System;
using System.Runtime.Serialization;
using Atalasoft.Annotate;
using Atalasoft.Annotate.Formatters;
using System.IO;
using AnnotationData = Atalasoft.Annotate.AnnotationData;


namespace DORLERIA.FortisBlue.DataContracts
{
	/// <summary>
	/// Represents a collection of PageAnnotationsFull objects.
	/// </summary>
	[DataContract] 
	public class PageAnnotationsFull
	{
		#region Attributes
		private int page;
		private AnnotationsFull[] annotations;
		#endregion
	
		#region ServerWS.DataContracts to Clientwebservice.DataContracts Conversion
		/// <summary>
		/// Returns us back a serialized obj from the conversion of
		/// a ServerWS.DataContracts object to ClientWebService.DataContracts object
		/// Also gets us the Annotation Type and Text fields by deserializing the Data portion 
		/// of the Annotation object.
		/// </summary>

		public PageAnnotationsFull(Server.DataContracts.PageAnnotations page)
		{
			Page = page.Page;
			AnnotationsFull = new AnnotationsFull[page.Annotations.Length];
			int j = 0;
		
			foreach(Server.DataContracts.Annotation ann in page.Annotations)
			{
				AnnotationsFull[j] = new AnnotationsFull(ann);
				// Element 0 is the annotation type name and element 1 its text, empty when the
				// type carries none.
				string[] typeText = GetAnnoDataFromAnnotation(ann);
				AnnotationsFull[j].Type = typeText[0];
				AnnotationsFull[j].Text = typeText[1];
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
		/// Represents a collection of AnnotationsFull objects.
		/// </summary>
		[DataMember] 
		public AnnotationsFull[] AnnotationsFull 
		{
			get {return annotations;}
			set {annotations = value;}
		}
		#endregion

		#region GetAnnotationData

		/// <summary>
		/// Gets the Annotation.Data portion of the object and deserializes it to 
		/// get the type name and the surrounding text.
		/// </summary>
		/// <param name="ann"></param>
		/// <returns></returns>
		public string[] GetAnnoDataFromAnnotation(Server.DataContracts.Annotation ann)
		{
			// The data is deserialized with the XMP formatter; on a null result it is retried with
			// older annotation namespaces renamed.
			string[] ret = new string[2];
			// create a new instance of the xml formatter
			XmpFormatter formatter =  new XmpFormatter();
			// deserialize the annotation object that was returned from the server
			object sourceData=null;
			string newData = null;
			using(MemoryStream ms=new MemoryStream(ann.Data))
			{
				sourceData = formatter.Deserialize(ms);
			}
			// A null result triggers one retry on the rewritten text; a second failure leaves
			// sourceData null.
			if(sourceData==null)
			{
				using(MemoryStream ms=new MemoryStream(ann.Data))
				{
					ms.Flush();
					ms.Position = 0;
					StreamReader sr=new StreamReader(ms);
					string str = sr.ReadToEnd();
					// The longer class path is replaced first so the shorter namespace replacement
					// does not double-rewrite it.
					str = str.Replace("PrivirexAnnotations.AnnotationClasses","DORLERIA.FortisBlue.Annotations.AnnotationClasses");
					newData = str.Replace("PrivirexAnnotations","DORLERIA.FortisBlue.Annotations");
			
					MemoryStream newAnn = new MemoryStream();
					StreamWriter sw = new StreamWriter(newAnn);
					sw.Write(newData);
					sw.Flush();
					newAnn.Position=0;
					sourceData = formatter.Deserialize(newAnn);
				}
            }

			AnnotationData theData =sourceData as AnnotationData;
			// theData is null when the payload is not AnnotationData, and both fields are then left empty.
			if(theData==null)
			{
				ret[0]="";
				ret[1]="";
				return ret;
			}
			ret[0] = theData.GetType().ToString();
			ret[1]="";
			// Only rubber stamp and text annotations supply text; all others keep an empty string.
			if(theData as RubberStampData !=null)
				ret[1] = ((RubberStampData)theData).Text;
			if(theData as TextData  !=null)
				ret[1] = ((TextData)theData).Text;
			return ret;
		}
		#endregion
	}
}
