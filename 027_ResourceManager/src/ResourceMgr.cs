/*
 * Loads localized strings from XML embedded in assemblies into two key-to-text tables, one for the
 * current thread culture and one for en-US defaults, and answers lookups from the culture table
 * with the defaults as fallback. One shared instance is created on the first GetInstance call, and
 * its constructor fills both tables. For en-US the XML comes from this assembly. For another
 * culture it comes from a file named after it, such as fr-FR.dll.
 */
using System.IO;
using System.Collections;
using System.Xml;
using System.Reflection;
using System.Threading;
using System.Globalization;

namespace ResourceManager
{
	public class ResourceMgr
	{
		static ResourceMgr m_instance = null;
		public static ResourceMgr GetInstance()
		{
			if(m_instance == null)
			{
				m_instance = new ResourceMgr();
			}
		
			return m_instance;
		}

		ResourceMgr()
		{
			LoadCurrentCulture();
			LoadDefaultCulture();
		}
		/// <summary>
		/// True only when the current culture is not en-US and its table was loaded; only then do
		/// lookups try the culture table first.
		/// </summary>
		bool bUseOther = false;
		void LoadCurrentCulture()
		{
			if(Thread.CurrentThread.CurrentCulture.Name == "en-US") 
			{
				bUseOther = false;
				return;  // default
			}
			bUseOther = LoadCulture(Thread.CurrentThread.CurrentCulture, resources);
		}
		void LoadDefaultCulture()
		{
			LoadCulture(new CultureInfo("en-US"), defaults);
		}
		bool LoadCulture(CultureInfo ci, ResourceCollection ht)
		{
			// Keeps each Resource element whose id and text are both non-empty; a repeated id
			// overwrites the earlier text.
			XmlDocument xdoc = LocalizeInfo(ci);
			XmlNodeList xnl = xdoc.GetElementsByTagName("Resource");
			foreach(XmlNode xnTmp in xnl)
			{
				XmlElement xel = (XmlElement)xnTmp;
				string key = xel.GetAttribute("id");
				string txt = xel.GetAttribute("text");
				if(key.Length >0 && txt.Length>0)
				{
					ht.AddText(key, txt);
				}
			}
			return true;
		}

        public XmlDocument LocalizeInfo(CultureInfo ci)
		{

			XmlDocument xdoc = new XmlDocument();
			if(ci.Name == "en-US")
			{
				Stream strm = null;
				Assembly thisApp = Assembly.GetExecutingAssembly();
				strm = thisApp.GetManifestResourceStream("ResourceManager.en-US.xml");
                // A missing embedded resource leaves the document empty, so the defaults table
                // stays empty.
                if (strm != null)
                {
                    xdoc.Load(strm);
                    strm.Close();
                }
			}
			else
			{
				try
				{
					Stream s = null;
					string strCultureFilename = ci.Name + ".dll";
					// A missing culture file raises an exception that propagates out of the
					// constructor.
					Assembly thisApp = Assembly.LoadFrom(strCultureFilename);
					string manifestResourceName = ci.Name + ".xml";

					s = thisApp.GetManifestResourceStream(manifestResourceName);
                    if (s != null)
                    {
                        xdoc.Load(s);
                        s.Close();
                    }
				}
				catch
				{
					throw;
				}
			}
			return xdoc;
		}
		ResourceCollection resources = new ResourceCollection();
		ResourceCollection defaults = new ResourceCollection();

		public object GetResource(string key)
		{
			object obj = null;
			if(bUseOther)
			{
				obj = resources.GetResource(key);
			}
			if(obj == null)
			{
				obj = defaults.GetResource(key);
			}
			
			return obj;
		}
		public string GetText(string key)
		{
			string txt = "";
			if(bUseOther)
			{
				txt = resources.GetText(key);
			}
			// An empty result from the culture table counts as missing, so the en-US text is used;
			// if neither table has the key, the result is "".
			if(txt.Length == 0)
			{
				txt = defaults.GetText(key);
			}

			return txt;
		}
	}

	public class ResourceCollection
	{
		Hashtable _ht = new Hashtable();

		public ResourceCollection()
		{
		}
		public object GetResource(string key)
		{
			object obj = null;
			obj = _ht[key];	
			return obj;
		}
		public string GetText(string key)
		{
			string txt = "";
			txt = (string)_ht[key];
			// A key not in the table reads as null and is returned as "".
			if(txt == null)
			{
				return "";
			}
			return txt;
		}
		public void AddResource(string key, object obj)
		{
			if(!_ht.ContainsKey(key))
			{
				_ht.Add(key, obj);
			}
			else
			{
				_ht[key] = obj;
			}
		}
		public void AddText(string key, string txt)
		{
			if(!_ht.ContainsKey(key))
			{
				_ht.Add(key,txt);
			}
			else
			{
				_ht[key]=txt;
			}
		}
	}
}
