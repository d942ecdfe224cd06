/*
 * Lazily created single instance that loads texts for the thread's current culture and the en-US
 * defaults into two collections. Lookups try the localized collection first and the defaults
 * second. Culture documents come from an embedded en-US XML resource or from a binary-serialized
 * string in a file beside the assembly, with the embedded one used on any failure. It also builds
 * a script block of texts and format values, and reads feature-access categories and permissions
 * from a second embedded document loaded on first use.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Xml;


namespace DORLERIA.Fortis.Server.ResourceMgr
{
	public class ResourceMgr
	{
		private static ResourceMgr m_instance;
		private ResourceCollection resources = new ResourceCollection();
		private ResourceCollection defaults = new ResourceCollection();
		/// <summary>
		/// True for any culture other than en-US, since LoadCulture always returns true; a failed
		/// file load still sets it, leaving resources filled with the en-US fallback texts.
		/// </summary>
		private bool bUseOther;
		private XmlDocument FAXmlDoc;
		/// <summary>
		/// Holds the last document LoadCulture parsed; the constructor loads the defaults second,
		/// so after construction this is the en-US document that GetGroupList queries.
		/// </summary>
		private XmlDocument localInfoXmlDoc;

		private ResourceMgr()
		{
			LoadCurrentCulture();
			LoadDefaultCulture();
		}

		public static ResourceMgr GetInstance()
		{
			if (m_instance == null)
			{
				m_instance = new ResourceMgr();
			}

			return m_instance;
		}

		private void LoadCurrentCulture()
		{
			// For en-US the defaults already hold every text, so resources stays empty and is
			// never consulted.
			if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "en-US")
			{
				bUseOther = false;
				return;
			}

			bUseOther = LoadCulture(System.Threading.Thread.CurrentThread.CurrentCulture, resources);
		}

		private void LoadDefaultCulture()
		{
			LoadCulture(new CultureInfo("en-US"), defaults);
		}

		private bool LoadCulture(CultureInfo ci, ResourceCollection ht)
		{
			localInfoXmlDoc = LocalizeInfo(ci);

			// Resource elements at any depth count; those lacking an id or text are skipped, so an
			// empty text is never stored and GetText can treat empty as absent.
			XmlNodeList nodes = localInfoXmlDoc.GetElementsByTagName("Resource");
			foreach (XmlNode node in nodes)
			{
				XmlElement element1 = (XmlElement) node;
				string strId = element1.GetAttribute("id");
				string strText = element1.GetAttribute("text");

				if (strId.Length > 0 && strText.Length > 0)
				{
					ht.AddText(strId, strText);
				}
			}

			return true;
		}

		/// <summary>
		/// Used for en-US and as the fallback when a culture file cannot be opened, read or parsed.
		/// </summary>
		public XmlDocument LoadDefaultInfo(XmlDocument xmlLocal)
		{
			Stream stream = null;
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			stream = executingAssembly.GetManifestResourceStream("Server.ResourceMgr.en-US.xml");
			xmlLocal.Load(stream);
			stream.Close();

			return xmlLocal;
		}

		public XmlDocument LocalizeInfo(CultureInfo ci)
		{
			XmlDocument xmlLocal = new XmlDocument();

			if (ci.Name == "en-US")
			{
				xmlLocal = LoadDefaultInfo(xmlLocal);
			}
			else
			{
				try
				{
					// For culture fr-FR this becomes FortisBlue.Localization.fr-FR.language in the
					// assembly's directory, found from its CodeBase URI converted to a local path.
					string filename = "FortisBlue.Localization." + ci.Name + ".language";

					string FilePath =
						System.IO.Path.GetDirectoryName(
							new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
					filename = FilePath + "\\" + filename;
					
					FileStream inputFile = new FileStream(filename, FileMode.Open, 
						        FileAccess.Read, FileShare.Read);

					string str = ReadSerializedString(inputFile);
					inputFile.Close();
					xmlLocal.LoadXml(str);
				}
				catch (Exception)
				{
					// Any failure here, such as a missing file, an unexpected record type or
					// malformed XML, yields the embedded en-US document instead of an error.
					xmlLocal = LoadDefaultInfo(xmlLocal);
				}
			}

			return xmlLocal;
		}

		// Reads a single string written in the binary serialization format
		// without instantiating any other type.
		private static string ReadSerializedString(Stream input)
		{
			BinaryReader reader = new BinaryReader(input, Encoding.UTF8);
			// stream header: record type, root id, header id, major and minor version
			if (reader.ReadByte() != 0)
				throw new InvalidDataException();
			// The four 32-bit header fields (16 bytes) are skipped without being checked.
			reader.ReadBytes(16);
			// string record: record type, object id, length-prefixed text
			if (reader.ReadByte() != 6)
				throw new InvalidDataException();
			reader.ReadInt32();
			// ReadString decodes the 7-bit encoded length prefix this format uses for strings,
			// then reads that many UTF-8 bytes.
			return reader.ReadString();
		}

		/// <summary>
		/// XPath 1.0 string literals have no escape, so whichever quote is absent delimits the
		/// value; with both present the text is split at each apostrophe and rejoined with concat,
		/// so a'b"c becomes concat('a', "'", 'b"c'). Null becomes ''.
		/// </summary>
		private static string XPathLiteral(string value)
		{
			if (value == null)
				value = "";
			if (value.IndexOf('\'') < 0)
				return "'" + value + "'";
			if (value.IndexOf('"') < 0)
				return "\"" + value + "\"";
			return "concat('" + value.Replace("'", "', \"'\", '") + "')";
		}

		/// <summary>
		/// Escapes text for use inside a single-quoted script string literal.
		/// </summary>
		private static string ScriptLiteralText(string value)
		{
			// Backslashes are doubled first so the backslashes added by later replacements are not
			// doubled again; turning </ into <\/ keeps text such as </SCRIPT> from ending the
			// enclosing script element.
			return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/");
		}

		public object GetResource(string key)
		{
			object obj = null;
			if (bUseOther)
			{
				obj = resources.GetResource(key);
			}
			// When the localized collection is not in use or lacks the key, the en-US value is
			// returned, or null if neither has it.
			if (obj == null)
			{
				obj = defaults.GetResource(key);
			}

			return obj;
		}

		public string GetText(string key)
		{
			string txt = "";
			if (bUseOther)
			{
				txt = resources.GetText(key);
			}
			// Empty from the localized collection means the key is missing, since empty texts are
			// never stored; the defaults then supply the text or an empty string.
			if (txt.Length == 0)
			{
				txt = defaults.GetText(key);
			}

			return txt;
		}

		public Hashtable GetGroupList(string resourceGroupID)
		{
			// Group membership comes from the en-US document, while each text goes through GetText
			// and is localized when available.
			XmlNodeList nodeList = localInfoXmlDoc.SelectNodes("//ResourceGroup[@id=" + XPathLiteral(resourceGroupID) + "]/Resource");
			int nLength = nodeList.Count;
			Hashtable hashTable = new Hashtable();
			for (int i = 0; i < nLength; i++)
			{
				string resourceID_Item = ((System.Xml.XmlElement)nodeList.Item(i)).GetAttribute("id");
				string resourceItem = GetText(((System.Xml.XmlElement)nodeList.Item(i)).GetAttribute("id"));
				// An id repeated within the group keeps its first text.
				if (!hashTable.ContainsKey(resourceID_Item))
				{
					hashTable.Add(resourceID_Item, resourceItem);
				}
			}

			return hashTable;
		}

		public string GetLocalizedText(string resourceGroupID)
		{
			// Each pair becomes a line of the form Privirex.Resource.key='text';, followed by
			// format and culture values taken from the current thread's culture.
			Hashtable hashTable = GetGroupList(resourceGroupID);
			StringBuilder builder = new StringBuilder();  
			string strQuote = "'";
			builder.Append("<SCRIPT Language='javascript'>");
			
			// Hashtable order is unspecified, so the script lines come out in no fixed order.
			// Texts are escaped and placed between single quotes.
			foreach (string s in hashTable.Keys)
				builder.Append("Privirex.Resource." + s + "=" + strQuote+ScriptLiteralText(hashTable[s].ToString()) + strQuote + ";\n");

			// Patterns pass through StringUtils.ConvertNetToPHP before being written; the
			// date-time format joins the short date pattern with the long time pattern.
			builder.Append("Privirex.Resource.DefaultDateFormat=" + strQuote + StringUtils.ConvertNetToPHP(DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + strQuote + ";\n");	
			builder.Append("Privirex.Resource.DefaultTimeFormat=" + strQuote + StringUtils.ConvertNetToPHP(DateTimeFormatInfo.CurrentInfo.ShortTimePattern) + strQuote + ";\n");	
			builder.Append("Privirex.Resource.DefaultDateTimeFormat=" + strQuote + StringUtils.ConvertNetToPHP(DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + " " + StringUtils.ConvertNetToPHP(DateTimeFormatInfo.CurrentInfo.LongTimePattern) + strQuote + ";\n");
			builder.Append("Privirex.Resource.ServerCulture=" + strQuote + CultureInfo.CurrentCulture.DisplayName + strQuote + ";\n");
			builder.Append("Privirex.Resource.CurrencySymbol=" + strQuote + NumberFormatInfo.CurrentInfo.CurrencySymbol + strQuote + ";\n");
			builder.Append("Privirex.Resource.DecimalSeparator=" + strQuote + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + strQuote + ";\n");
			builder.Append("Privirex.Resource.GroupSeparator=" + strQuote + NumberFormatInfo.CurrentInfo.NumberGroupSeparator + strQuote + ";\n");
			builder.Append("Privirex.Resource.AMDesignator=" + strQuote + DateTimeFormatInfo.CurrentInfo.AMDesignator + strQuote + ";\n");
			builder.Append("Privirex.Resource.PMDesignator=" + strQuote + DateTimeFormatInfo.CurrentInfo.PMDesignator + strQuote + ";\n");
			builder.Append("</SCRIPT>");

			return builder.ToString();
		}

		public string[] GetCategoryList(string catTypeID)
		{
			// The feature-access document is parsed once, on the first call to any of the four
			// lookup methods, and then shared by them.
			if (FAXmlDoc == null)
			{
				FAXmlDoc = new XmlDocument();
				Stream stream = null;
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				stream = executingAssembly.GetManifestResourceStream("Server.ResourceMgr.featureAccess.xml");
				FAXmlDoc.Load(stream);
				stream.Close();
			}

			XmlNodeList nodeList = FAXmlDoc.SelectNodes("//FeatureAccessType[@id=" + XPathLiteral(catTypeID) + "]/FeatureAccessCat");
			int nLength = nodeList.Count;
			string[] items = new string[nLength];
			for (int i = 0; i < nLength; i++)
			{
				// Entries follow document order, so index i here matches index i of
				// GetCategoryIDList for the same type id; an unknown id yields an empty array.
				items[i] = GetText(((System.Xml.XmlElement)nodeList.Item(i)).GetAttribute("id"));
			}

			return items;
		}

		public string[][] GetPermissionLists(string catTypeID)
		{
			if (FAXmlDoc == null)
			{
				FAXmlDoc = new XmlDocument();
				Stream stream = null;
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				stream = executingAssembly.GetManifestResourceStream("Server.ResourceMgr.featureAccess.xml");
				FAXmlDoc.Load(stream);
				stream.Close();
			}
			XmlNodeList nodeList = FAXmlDoc.SelectNodes("//FeatureAccessType[@id=" + XPathLiteral(catTypeID) + "]/FeatureAccessCat");
			int nLength = nodeList.Count;
			string[][] items = new string[nLength][];
			for (int i = 0; i < nLength; i++)
			{
				// The .// path also matches FeatureAccessPerm elements nested at any depth below
				// the category, not only direct children.
				XmlNodeList subNodeList = nodeList.Item(i).SelectNodes(".//FeatureAccessPerm");
				int nSubLength = subNodeList.Count;
				items[i] = new string[nSubLength];
				for (int j = 0; j < nSubLength; j++)
				{
					items[i][j] = GetText(((System.Xml.XmlElement)subNodeList.Item(j)).GetAttribute("id"));
				}
			}

			return items;
		}

		public string[] GetCategoryIDList(string catTypeID)
		{
			if (FAXmlDoc == null)
			{
				FAXmlDoc = new XmlDocument();
				Stream stream = null;
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				stream = executingAssembly.GetManifestResourceStream("Server.ResourceMgr.featureAccess.xml");
				FAXmlDoc.Load(stream);
				stream.Close();
			}

			XmlNodeList nodeList = FAXmlDoc.SelectNodes("//FeatureAccessType[@id=" + XPathLiteral(catTypeID) + "]/FeatureAccessCat");
			int nLength = nodeList.Count;
			string[] items = new string[nLength];
			for (int i = 0; i < nLength; i++)
			{
				items[i] = ((System.Xml.XmlElement)nodeList.Item(i)).GetAttribute("id");
			}

			return items;
		}

		public string[][] GetPermissionIDList(string catTypeID)
		{
			if (FAXmlDoc == null)
			{
				FAXmlDoc = new XmlDocument();
				Stream stream = null;
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				stream = executingAssembly.GetManifestResourceStream("Server.ResourceMgr.featureAccess.xml");
				FAXmlDoc.Load(stream);
				stream.Close();
			}
			XmlNodeList nodeList = FAXmlDoc.SelectNodes("//FeatureAccessType[@id=" + XPathLiteral(catTypeID) + "]/FeatureAccessCat");
			int nLength = nodeList.Count;
			string[][] items = new string[nLength][];
			for (int i = 0; i < nLength; i++)
			{
				XmlNodeList subNodeList = nodeList.Item(i).SelectNodes(".//FeatureAccessPerm");
				int nSubLength = subNodeList.Count;
				items[i] = new string[nSubLength];
				for (int j = 0; j < nSubLength; j++)
				{
					// This is the same traversal as GetPermissionLists but returns ids, so each
					// text there pairs with the id at the same position here.
					items[i][j] = ((System.Xml.XmlElement)subNodeList.Item(j)).GetAttribute("id");
				}
			}

			return items;
		}
	}
}
