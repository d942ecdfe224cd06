/*
 * Serves localized texts through one lazily created shared instance whose constructor fills two
 * collections: one from the current culture's language file when that culture is not en-US, and
 * one from the embedded en-US XML. Lookups try the localized collection first and fall back to the
 * defaults. A language file is a binary record wrapping one XML string, and any failure to read or
 * parse it falls back to the embedded document. Group lists and script blocks come from the last
 * loaded XML document combined with these lookups.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Collections;
using System.IO;

namespace FormIt.ResourceMgr
{
	public class ResourceMgr
	{
		private static ResourceMgr m_instance;
		private ResourceCollection resources = new ResourceCollection();
		private ResourceCollection defaults = new ResourceCollection();
		
		/// <summary>
		/// True only when the current culture is not en-US, because LoadCulture returns true
		/// whenever it finishes.
		/// </summary>
		private bool bUseOther=false;
		private XmlDocument localInfoXmlDoc;

		private ResourceMgr()
		{
			// Order matters: LoadCulture overwrites localInfoXmlDoc, so loading the defaults
			// second leaves it holding the en-US document that GetGroupList later queries.
			LoadCurrentCulture();
			LoadDefaultCulture();
		}
		public static ResourceMgr GetInstance()
		{
			if ( m_instance == null )
			{
				m_instance = new ResourceMgr();
			}
			return m_instance;
		}
		private void LoadCurrentCulture()
		{
			if (Thread.CurrentThread.CurrentCulture.Name=="en-US")
				bUseOther=false;
			else
				bUseOther=LoadCulture(Thread.CurrentThread.CurrentCulture,resources);
		}
		private void LoadDefaultCulture()
		{
			LoadCulture(new System.Globalization.CultureInfo("en-US"),defaults);
		}
		private bool LoadCulture(CultureInfo ci,ResourceCollection ht)
		{
			localInfoXmlDoc = LocalizeInfo(ci);
			XmlNodeList resList = (XmlNodeList)localInfoXmlDoc.GetElementsByTagName("Resource");
			foreach(XmlNode nodeRes in resList)
			{
				XmlElement eleRes =(XmlElement)nodeRes;

				string id = eleRes.GetAttribute("id");
				string txt = eleRes.GetAttribute("text");
				// GetAttribute yields an empty string for an absent attribute, so entries lacking
				// an id or text are skipped; a repeated id keeps its last text.
				if(id.Length>0 && txt.Length>0)
					ht.AddText(id,txt);
			}
			return true;
		}
		public XmlDocument LoadDefaultInfo(XmlDocument xmlLocal)
		{
			//this will load from embedded properties
			Stream xmlStream=null;
			//GetExecutingAssembly() will get the current assembly the executing code is running from
			Assembly currAsm=Assembly.GetExecutingAssembly(); 
			xmlStream=currAsm.GetManifestResourceStream("FormIt.ResourceMgr.en-US.xml");
			xmlLocal.Load(xmlStream);// define your xmlDoc
			xmlStream.Close();
			return (xmlLocal);
		}
		public XmlDocument LocalizeInfo(CultureInfo ci)
		{
			// Create a new xml document
			XmlDocument xmlLocal = new XmlDocument();
			if (ci.Name=="en-US")
				xmlLocal=LoadDefaultInfo(xmlLocal);
			else
			{
				//try to load localized xml file
				try
				{
					// Build the name of the localized language file
					string ResourcePath = "NorlaNex.Localization."+ci.Name+".language";
					//get path for this dll
					string BasePath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath); 
					// Combine the base application path with the localization string path
					ResourcePath = BasePath + @"\" + ResourcePath;

					// For culture fr-FR the path ends in .fr-FR.language in the assembly's
					// directory; a missing file, a bad header or bad XML all end in the catch
					// below.
					System.IO.FileStream fs = new FileStream(ResourcePath, FileMode.Open,FileAccess.Read,FileShare.Read);
					string xmlContent = ReadSerializedString(fs);
					fs.Close();
					// Load the xml content into the document
					xmlLocal.LoadXml(xmlContent);
				}
				catch (Exception)
				{
					xmlLocal=LoadDefaultInfo(xmlLocal);
				}
			}
			return xmlLocal;
		}
		private static string ReadSerializedString(Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream, System.Text.Encoding.UTF8);
			// header record: record type 0 followed by four 32-bit values
			if (reader.ReadByte() != 0)
				throw new InvalidDataException("Unexpected language file header.");
			// Skips the four 32-bit header values without checking them.
			reader.ReadBytes(16);
			// string record: record type 6, object id, length-prefixed UTF-8 value
			if (reader.ReadByte() != 6)
				throw new InvalidDataException("Unexpected language file content.");
			reader.ReadInt32();
			// ReadString reads a 7-bit encoded length prefix and then that many UTF-8 bytes.
			return reader.ReadString();
		}
		public object GetResource(string key)
		{
			object obj=null;
			if(bUseOther)
				obj=resources.GetResource(key);
			// A null from either lookup means the key is absent; the defaults are consulted even
			// when bUseOther is false.
			if (obj==null)
				obj=defaults.GetResource(key);
			return obj;
		}
		public string GetText(string key)
		{
			string s="";
			if (bUseOther)
				s=resources.GetText(key);
			// An empty localized text counts as missing and falls back to the en-US text; if
			// neither has the key, the result is empty.
			if(s.Length == 0)
				s=defaults.GetText(key);
			return s;
		}

		public Hashtable GetGroupList(string resourceGroupID)
		{
			// Selects the Resource children of every ResourceGroup with this id; texts go through
			// GetText, so they are localized, and only the first of any repeated id is kept.
			XmlNodeList localResourceList = localInfoXmlDoc.SelectNodes("//ResourceGroup[@id="+ XPathLiteral(resourceGroupID) +"]/Resource");
			int count = localResourceList.Count; 
			Hashtable hashTemp = new Hashtable();
			for (int i =0; i<count; i++)
			{
				string localResourceID = ((XmlElement)localResourceList.Item(i)).GetAttribute("id");
				string localResourceText = GetText(((XmlElement)localResourceList.Item(i)).GetAttribute("id"));
				if (!hashTemp.ContainsKey(localResourceID))
					hashTemp.Add(localResourceID, localResourceText);
			}
			return hashTemp;
		}

		private static string XPathLiteral(string value)
		{
			if (value == null)
				value = "";
			if (value.IndexOf('\'') < 0)
				return "'" + value + "'";
			if (value.IndexOf('"') < 0)
				return "\"" + value + "\"";
			// XPath 1.0 literals cannot escape quotes, so a value holding both kinds is split,
			// e.g. a'b"c becomes concat('a',"'",'b"c').
			return "concat('" + value.Replace("'", "',\"'\",'") + "')";
		}
		
		public string GetLocalizedText(string resourceGroupID)
		{

			Hashtable localizedWords = GetGroupList(resourceGroupID);
			
			System.Text.StringBuilder javascriptGen = new System.Text.StringBuilder();
			string strQuote = "'";
			javascriptGen.Append("<SCRIPT Language='javascript'>");
			foreach(string keyName in localizedWords.Keys)
			{
				// Keys are inserted unescaped and in Hashtable order; each value is quoted and
				// escaped, e.g. It's becomes 'It\'s'.
				javascriptGen.Append("FormIt.Resource." + keyName + "=" + strQuote + EscapeScriptText(localizedWords[keyName]) + strQuote + ";\n");
			}
			javascriptGen.Append("</SCRIPT>");
			return javascriptGen.ToString();
		}

		private static string EscapeScriptText(object value)
		{
			string s = Convert.ToString(value);
			if (s == null)
				return "";
			// Backslashes are doubled first so the ones added by later replacements are not
			// doubled again; </ becomes <\/ so a text cannot close the script element.
			return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/");
		}

	}
}
