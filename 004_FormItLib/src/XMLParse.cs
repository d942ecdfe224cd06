/*
 * Flattens a form's XML into parallel lists of field names and values, plus a list of unique field
 * names. GetXML reads the document in one forward pass: text of plain fields goes straight to the
 * lists, while an element that opens inside another marks a repeating section whose fields are
 * buffered in RepeatSections objects. After reading, same-named sections are numbered and each
 * instance is padded with empty fields so all instances carry the same field set. Their fields are
 * then appended, and duplicate names in the unique list get numeric suffixes. Errors are logged
 * through DebugOut rather than thrown.
 */
using System;
using System.Collections;
using System.Xml;

// Description: Reads form XML into lists of field names and values.

public class XMLParse
{
	/// <summary>
	/// One repeating-section instance: the name of its enclosing element, later given a _n suffix,
	/// and its fields as XMLNode items in document order.
	/// </summary>
	public class RepeatSections
	{
		public string strRepeatName = "";
		public ArrayList alRepeatPieces = new ArrayList();
	}

	public class XMLNode
	{
		public string strNodeName = "";
		public string strNodeValue = "";
	}

	// Purpose:Reads an XML file into field names, field values and unique field names. Repeating sections are numbered and padded so each instance holds the same fields.
	// Input: string strXMLFile, ref ArrayList alXMLFields, ref ArrayList alXMLData, ref ArrayList alXMLMVFields
	// Output: None

	public void GetXML(string strXMLFile, ref ArrayList alXMLFields, ref ArrayList alXMLData, ref ArrayList alXMLMVFields) {
		int i = 0;
		int j = 0;
		int k = 0;
		int m = 0;

		try {
			RepeatSections rsCurrent = new RepeatSections();
			ArrayList alSections = new ArrayList();
			// With XmlResolver set to null, the reader does not fetch external DTDs or entities.
			XmlTextReader reader = new XmlTextReader(strXMLFile);
			reader.XmlResolver = null;

			// alXMLFields and alXMLData are filled in parallel at matching indexes. alXMLMVFields
			// starts as a copy of the names and is made unique at the end.
			alXMLFields.Clear();
			alXMLData.Clear();
			alXMLMVFields.Clear();

			bool blnInElement = false;
			bool blnInRepeat = false;
			bool blnFound = false;
			// Starts true so that the first nested element does not save an empty section.
			bool blnSectionClosed = true;
			string strCurrentName = "";
			string strRepeatName = "";

			while (reader.Read()) {
				switch (reader.NodeType) {
					case XmlNodeType.Element:
						// The form root, elements with the p0 prefix and empty elements are
						// neither fields nor section starts.
						if (reader.Name != "ns:form" && !reader.Name.StartsWith("p0:") && !reader.IsEmptyElement) {
							//An element opening inside another element starts a repeating section
							if (blnInElement) {
								// A section still open when another nesting starts is saved before
								// the new one replaces it.
								if (!blnSectionClosed) {
									alSections.Add(rsCurrent);
									blnInRepeat = false;
								}
								// The enclosing element, which is the last one opened, names the
								// section.
								strRepeatName = strCurrentName;
								rsCurrent = new RepeatSections();
								rsCurrent.strRepeatName = strRepeatName;
								blnInRepeat = true;
								blnSectionClosed = false;
							}
							strCurrentName = reader.Name;
							blnInElement = true;
						}
						break;

					case XmlNodeType.Text:
						// Text counts only while an element is open. After an inner element ends,
						// blnInRepeat stays true, so sibling fields keep going into rsCurrent
						// until the enclosing element closes.
						if (blnInElement) {
							if (!blnInRepeat) {
								alXMLFields.Add(strCurrentName);
								alXMLMVFields.Add(strCurrentName);
								alXMLData.Add(reader.Value);
							} else {
								XMLNode node = new XMLNode();
								node.strNodeName = strCurrentName;
								node.strNodeValue = reader.Value;
								rsCurrent.alRepeatPieces.Add(node);
							}
						}
						break;

					case XmlNodeType.EndElement:
						// Only the enclosing element's end tag closes the section. Every end tag
						// clears blnInElement, so the next opening element is read as a field
						// rather than a new section.
						if (reader.Name == strRepeatName) {
							alSections.Add(rsCurrent);
							blnInRepeat = false;
							blnSectionClosed = true;
						}
						blnInElement = false;
						break;
				}
			}
			reader.Close();

			//Number sections with the same name and collect every field name they use
			for (i = 0; i <= alSections.Count - 1; i++) {
				RepeatSections rsFirst = (RepeatSections)alSections[i];
				string strName = rsFirst.strRepeatName;
				int intCount = 0;
				ArrayList alNames = new ArrayList();
				ArrayList alGroup = new ArrayList();

				for (j = i + 1; j <= alSections.Count - 1; j++) {
					RepeatSections rsOther = (RepeatSections)alSections[j];
					if (strName == rsOther.strRepeatName) {
						intCount++;
						// Example with three sections named Row: the first match renames the first
						// section to Row_1, bumps intCount to 2, seeds alNames with its fields and
						// names the match Row_2; the next match becomes Row_3. Renamed sections no
						// longer match their siblings in later passes.
						if (rsFirst.strRepeatName != strName + "_1") {
							rsFirst.strRepeatName = strName + "_" + intCount;
							intCount++;
							for (k = 0; k <= rsFirst.alRepeatPieces.Count - 1; k++) {
								alNames.Add(((XMLNode)rsFirst.alRepeatPieces[k]).strNodeName);
							}
						}
						rsOther.strRepeatName = strName + "_" + intCount;
						alGroup.Add(rsOther);

						// alNames becomes the union of field names across the group, in first-seen
						// order.
						for (k = 0; k <= rsOther.alRepeatPieces.Count - 1; k++) {
							for (m = 0; m <= alNames.Count - 1; m++) {
								if (((XMLNode)rsOther.alRepeatPieces[k]).strNodeName == alNames[m].ToString()) {
									blnFound = true;
								}
							}
							if (blnFound) {
								blnFound = false;
							} else {
								alNames.Add(((XMLNode)rsOther.alRepeatPieces[k]).strNodeName);
							}
						}
					}
				}

				//Add empty nodes for any field a section instance is missing
				intCount = 1;
				for (j = i + 1; j <= alSections.Count - 1; j++) {
					RepeatSections rsOther = (RepeatSections)alSections[j];
					// Only later instances of the same section, as numbered above, are matched.
					if (alGroup.Contains(rsOther)) {
						// The first instance is padded only once, on the first group member found.
						if (intCount == 1) {
							for (k = 0; k <= alNames.Count - 1; k++) {
								for (m = 0; m <= rsFirst.alRepeatPieces.Count - 1; m++) {
									if (((XMLNode)rsFirst.alRepeatPieces[m]).strNodeName == alNames[k].ToString()) {
										blnFound = true;
									}
								}
								if (blnFound) {
									blnFound = false;
								} else {
									XMLNode node = new XMLNode();
									node.strNodeName = alNames[k].ToString();
									node.strNodeValue = "";
									rsFirst.alRepeatPieces.Add(node);
								}
							}
						}
						intCount++;

						// Example: Row_1 holds A and Row_2 holds A and B, so alNames is A, B and
						// Row_1 gets B with an empty value appended after its own fields.
						for (k = 0; k <= alNames.Count - 1; k++) {
							for (m = 0; m <= rsOther.alRepeatPieces.Count - 1; m++) {
								if (((XMLNode)rsOther.alRepeatPieces[m]).strNodeName == alNames[k].ToString()) {
									blnFound = true;
								}
							}
							if (blnFound) {
								blnFound = false;
							} else {
								XMLNode node = new XMLNode();
								node.strNodeName = alNames[k].ToString();
								node.strNodeValue = "";
								rsOther.alRepeatPieces.Add(node);
							}
						}
					}
				}
			}

			//Append the repeating section fields to the output lists
			for (i = 0; i <= alSections.Count - 1; i++) {
				// Section fields follow all plain fields, in section order.
				RepeatSections rsSection = (RepeatSections)alSections[i];
				for (j = 0; j <= rsSection.alRepeatPieces.Count - 1; j++) {
					XMLNode node = (XMLNode)rsSection.alRepeatPieces[j];
					alXMLFields.Add(node.strNodeName);
					alXMLMVFields.Add(node.strNodeName);
					alXMLData.Add(node.strNodeValue);
				}
			}

			//Make the field names unique by numbering duplicates
			for (i = 0; i <= alXMLMVFields.Count - 1; i++) {
				// Example: A, A, A becomes A, A_2, A_3 in alXMLMVFields only; alXMLFields keeps
				// the raw names.
				string strField = alXMLMVFields[i].ToString();
				int intDuplicate = 1;
				for (j = i + 1; j <= alXMLMVFields.Count - 1; j++) {
					if (strField == alXMLMVFields[j].ToString()) {
						intDuplicate++;
						alXMLMVFields[j] = strField + "_" + intDuplicate;
					}
				}
			}
		} catch (Exception ex) {
			// Writes the message, source and stack trace to the FormItLib log in the default path.
			// The lists keep whatever was filled before the error.
			DebugOut dbg = new DebugOut();
			dbg.LogError("GetXML - CSettings.cs - Error Caught:" + ex.Message, "FormItLib");
			dbg.LogError(" " + ex.Source, "FormItLib");
			dbg.LogError(" " + ex.StackTrace, "FormItLib");
			dbg.LogError("---------------------------------------------------------------------", "FormItLib");
		}
	}
}
