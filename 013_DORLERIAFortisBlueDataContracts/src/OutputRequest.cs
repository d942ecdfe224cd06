using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	/// <summary>
	/// This represents an image rendering request from
	/// a server client for a single images based
	/// upon the settings contained within the request
	/// object.  It contains information such 
	/// as the output format, the pages to rasterize
	/// and the image quality of those pages in
	/// comparison to resolution.  It also allows for
	/// the specification of whether or not you want
	/// the SHA1 hash of the modified image
	/// returned.
	/// </summary>
	[DataContract] 
	public class OutputRequest 
	{
        /// <summary>
        /// Every member is a plain value with no checks; start, end and quality ranges are not
        /// enforced here.
        /// </summary>
        private OutputFormat format;
        private Int32 startpage;
        private Int32 endpage;
        private Int32 quality;
        private bool calculateSHA1;
        private string encPassword;

        /// <summary>
        /// The password is a serialized data member like the others, so it travels with the
        /// request.
        /// </summary>
        [DataMember]
        public string EncPassword
        {
            get { return encPassword; }
            set { encPassword = value; }
        }

		#region Properties
		/// <summary>
		/// Gets and sets the output format for that
		/// request
		/// </summary>
		[DataMember] 
		public OutputFormat Format 
		{
			set{format = value;}
			get{return format;}
		}

		/// <summary>
		/// Gets and sets the start page that
		/// should be returned for the document
		/// </summary>
		[DataMember] 
		public Int32 StartPage
		{
			// StartPage and EndPage default to zero when not set by the caller.
			set{startpage = value;}
			get{return startpage;}
		}

		/// <summary>
		/// Gets and sets the end page that
		/// should be returned for this document
		/// </summary>
		[DataMember] 
		public Int32 EndPage
		{
			set{endpage = value;}
			get{return endpage;}
		}

		/// <summary>
		/// Gets and sets the image quality. The scale
		/// is from 1 (being the worst) and 100
		/// (being the best)
		/// </summary>
		[DataMember] 
		public Int32 Quality
		{
			// Quality runs from 1 as the worst to 100 as the best, but values outside that range
			// are not rejected here.
			set{quality = value;}
			get{return quality;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not
		/// they want all the SHA1 calculations for
		/// each page of the image request
		/// </summary>
		[DataMember] 
		public bool CalculateSHA1
		{
			set{calculateSHA1 = value;}
			get{return calculateSHA1;}
		}
		#endregion
	}
}
