/*
 * Lets the user open an encrypted license file, view its contents, and either activate it with a
 * key or merge it as an upgrade into the installed license at the configured location. Every file
 * is read by BinaryFormatter-deserializing one string, decrypting it with encKey and loading the
 * result as XML; saving runs the same steps in reverse. Opening a file fills the doc and info
 * fields, which the Activate and Add buttons later read, so a file must be opened before either
 * button runs. The file's action attribute decides which button is enabled. After each save,
 * refreshPropertiesGrid rereads the installed file into the Installed License group.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using DORLERIA.FortisBlue;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.Reflection;

namespace Customer_License_Utility {
	public partial class Upgrade : Form {
		/// <summary>
		/// Holds the serial number of the opened file. It is set when a file is opened and passed
		/// to verifyActivationKey.
		/// </summary>
		private LicenseInfo info;
		private string filePath;
		/// <summary>
		/// XML of the file chosen through the menu. The Activate button edits and saves it, and the
		/// Add button reads the upgrade data from it.
		/// </summary>
		private XmlDocument doc;
		/// <summary>
		/// The installed license, read when Add is clicked; the upgrade's features, seats and
		/// history entry are merged into it before it is saved back.
		/// </summary>
		private XmlDocument docToBeUpgraded;
		
		/// <summary>
		/// The same key decrypts on read and encrypts on save, so files written here can be read
		/// again by openAndDecrypt.
		/// </summary>
		private static string encKey = "ENCRYPTION_KEY_PLACEHOLDER";

		/// <summary>
		/// Version a selected file must carry in its LicenseInfoVersion attribute; a file without
		/// that attribute is accepted.
		/// </summary>
		private int licenseInfoVersion = 2;
		#region Form
		public Upgrade() {
			// setLocalize must run after InitializeComponent because it writes to controls created
			// there.
			InitializeComponent();
			setLocalize();
		}

		private void openLicenseFileToolStripMenuItem_Click(object sender, EventArgs e) {
			openFileDialog1.FileName = "FortisBlue.license";
			openFileDialog1.CheckFileExists = true;
			openFileDialog1.DefaultExt = "*.license";
			openFileDialog1.Filter = "FortisBlue License|*.license";
			// The dialog starts in the same configured folder that getLicenseFileLocation uses for
			// the installed license.
			openFileDialog1.InitialDirectory = ConfigurationManager.AppSettings.Get("LicenseFileLocation");
			openFileDialog1.ShowDialog();

			if (openFileDialog1.FileName == "openFileDialog1") {
				return;
			}

            filePath = openFileDialog1.FileName;
			if (!File.Exists(filePath)) {
				return;
			}

			try {
				FileStream fs = new FileStream(filePath, FileMode.Open);
				IFormatter formatter = new BinaryFormatter();
				// The binder rejects any type lookup, so only a payload that needs no type
				// resolution loads; anything else throws and the catch below shows the message.
				formatter.Binder = new StringOnlyBinder();
				string tobeDecrypt = formatter.Deserialize(fs) as String;

				// If the payload is not a string, nothing on the form changes.
				if (tobeDecrypt != null) {
					SymmetricEncryption dec = new SymmetricEncryption(encKey);
					string decryptedString = dec.Decrypt(tobeDecrypt);

					doc = new XmlDocument();
					doc.LoadXml(decryptedString);
					info = new LicenseInfo();
                    labelOptionValue.Text = "";
                    // Enabled before the action is read, so a file whose action is neither REPLACE
                    // nor ADD leaves Activate enabled and shows the raw action text.
                    buttonSubmitActivate.Enabled = true;
					foreach (XmlNode node in doc.ChildNodes) {
						// Only top-level nodes with one of these two names are read; other nodes
						// are ignored.
						if (node.Name == "LicenseInfo" || node.Name == "LicenseInformation") {
							if (node.Attributes["LicenseInfoVersion"] != null && (Convert.ToInt32(node.Attributes["LicenseInfoVersion"].Value) != licenseInfoVersion)) {
								MessageBox.Show(ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_InvalidLicenseFileVersion"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								fs.Close();
								return;
							}
							// A missing action attribute throws here, and the catch block shows
							// the error.
							labelLicenseTypeValue.Text = node.Attributes["action"].Value;
							// A REPLACE file is activated with a key, so the key box and Activate
							// button are enabled. An ADD file is merged through the Add button
							// instead.
							if (node.Attributes["action"].Value == "REPLACE") {
								labelLicenseTypeValue.Text = "Activation"; 
								buttonSubmitAdd.Enabled = false;
								buttonSubmitActivate.Enabled = true;
								textBoxActivationKey.Enabled = true;
							}
							else if (node.Attributes["action"].Value == "ADD") {
								labelLicenseTypeValue.Text = "Upgrade"; 
								buttonSubmitAdd.Enabled = true;
								buttonSubmitActivate.Enabled = false;
								textBoxActivationKey.Enabled = false;
							}
							foreach (XmlNode n in node.ChildNodes) {
								if (n.Name == "SerialNumber") {
									labelSerialValue.Text = n.InnerText;
									// The serial is parsed as an int; non-numeric text throws and
									// reaches the catch block.
									info.SerialNumber = Convert.ToInt32(n.InnerText);
								}
								if (n.Name == "Features") {
									foreach (XmlNode feature in n) {
										if (feature.InnerText == "DisableMachineIdentification") {
											labelOptionValue.Text += "SaaS,";
										}
                                        else if ( feature.InnerText =="DocumentTypeLimit" ) {
                                            // A count of zero is left out of the options text.
                                            if( feature.Attributes["Count"] != null && feature.Attributes["Count"].Value != "0") {
											    labelOptionValue.Text += "DocTypeLimit(" + feature.Attributes["Count"].Value + "),";
                                            }
                                        }
                                        else if (feature.InnerText == "SharePoint Integration") {
											labelOptionValue.Text += feature.InnerText + ",";
                                            // With no Count attribute the SharePoint seat label
                                            // shows 0.
                                            if (feature.Attributes["Count"] != null) {
                                                labelSharePointSeatValue.Text = feature.Attributes["Count"].Value;
                                            }
                                            else {
                                                labelSharePointSeatValue.Text = "0";
                                            }
                                        }
                                        else if (feature.InnerText == "DemoExpireDate") {
                                            if (feature.Attributes["Date"] != null && !string.IsNullOrEmpty( feature.Attributes["Date"].Value)) {
                                                labelOptionValue.Text += "DemoExpireDate(" +DateTime.Parse( feature.Attributes["Date"].Value).ToShortDateString() + "),";
                                            }
                                        }
                                        else {
											labelOptionValue.Text += feature.InnerText + ",";
										}
									}
								}
								// Removes the trailing comma after each child node. For example,
								// SaaS plus DocumentTypeLimit with Count 5 gives
								// "SaaS,DocTypeLimit(5)".
								labelOptionValue.Text = labelOptionValue.Text.TrimEnd(',');
								if (n.Name == "ConcurrentSeats") {
									labelSeatValue.Text = n.InnerText;
								}
							}
						}
					}
					fs.Close();
				}
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void Upgrade_Load(object sender, EventArgs e) {
            // The window title gets the running assembly's version appended.
            this.Text += " - v" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
			// The machine ID shown here is the same value buttonSubmit_Click passes to
			// verifyActivationKey.
			labelMachineIDValue.Text = LicenseManager.getMachineID().ToString();
			// Fills the Installed License group if an installed file already exists.
			refreshPropertiesGrid();
		}
		#endregion
		#region Buttons
		private void buttonSubmit_Click(object sender, EventArgs e) {
			eula dlg = new eula();
			dlg.ShowDialog();
			// The EULA must be accepted before the key is even checked.
			if (!dlg.BAcceptedEULA) {
				MessageBox.Show(ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MessageMustAccept"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
				
			if (textBoxActivationKey.Text.Trim() == "") {
				MessageBox.Show(ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MessageMustEnterKey"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			string tbAK = textBoxActivationKey.Text.Trim();
			// The key is valid only for this file's serial and this machine's ID.
			if (verifyActivationKey(info.SerialNumber, LicenseManager.getMachineID(), Convert.ToInt32(tbAK))) {
				// GetElementsByTagName searches the whole tree. The first ActivationKey found is
				// overwritten; if none exists, a new one is appended under the root.
				XmlNodeList list = doc.GetElementsByTagName("ActivationKey");
				if (list.Count > 0) {
					list[0].InnerText = tbAK;
				}
				else {
					XmlElement activationKeyNode = doc.CreateElement("ActivationKey");
					activationKeyNode.InnerText = tbAK;
					doc.DocumentElement.AppendChild(activationKeyNode);
				}
				
				// The history entry is added before saving so that it is written in the same file.
				LogAction(doc, "ACTIVATE", info.SerialNumber.ToString(), DateTime.Now.ToString());
				// Writes to the configured license location, not to the path the file was opened
				// from.
				EncryptAndSave(doc);
				MessageBox.Show(ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MessageActivatedSuccessfully"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else {
				MessageBox.Show(ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MessageInvalidKey"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private bool verifyActivationKey(int serial, int machinedId, int activationKey) {
			// Worked example: machine 12345 and serial 67890 give (37035 + 339450) * 35 =
			// 13176975, whose first seven digits make 1317697.
			long magical_num = (machinedId * 3 + serial * 5) * 35;
			string final_mag_str = magical_num.ToString();
			// The product's string must have at least seven characters, or Substring throws.
			string final_num_str = final_mag_str.Substring(0, 7);
			int convert_num = Convert.ToInt32(final_num_str);
			return (convert_num == activationKey);
		}

		private void EncryptAndSave(XmlDocument doc) {
			try {
				string saveTo = getLicenseFileLocation();
				FileStream fs = new FileStream(saveTo, FileMode.OpenOrCreate);

				string to_be_encrypt = doc.InnerXml;
				SymmetricEncryption enc = new SymmetricEncryption(encKey);
				string str = enc.Encrypt(to_be_encrypt);

				IFormatter formatter = new BinaryFormatter();
				// Writes the encrypted text as a single serialized string, the format
				// openAndDecrypt reads back.
				formatter.Serialize(fs, str);
				fs.Close();
				// Rereads the saved file so the Installed License group shows what was just
				// written.
				refreshPropertiesGrid();
			} 
			catch (Exception e) {
				MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        public string getLicenseFileLocation() {
			string location = ConfigurationManager.AppSettings.Get("LicenseFileLocation"); //Location of license file
			// All trailing backslashes are removed so exactly one separates the folder from the
			// file name.
			location = location.TrimEnd('\\'); // Remove the trailing '\\'
			location += "\\FortisBlue.license"; //Add the file name
			return location;
        }

		private void LogAction(XmlDocument doc, string action, string serial, string timestamp) {
			// Searches the whole document, so a History element at any depth is found.
			XmlNodeList nodes = doc.GetElementsByTagName("History");
			XmlElement logEntry = doc.CreateElement("LogEntry");
			XmlAttribute actionAttribute = doc.CreateAttribute("action");
			actionAttribute.Value = action;
			XmlAttribute serialAttribute = doc.CreateAttribute("serial");
			serialAttribute.Value = serial;
			XmlAttribute timestampAttribute = doc.CreateAttribute("timestamp");
			timestampAttribute.Value = timestamp;

			logEntry.Attributes.Append(actionAttribute);
			logEntry.Attributes.Append(serialAttribute);
			logEntry.Attributes.Append(timestampAttribute);

			if (nodes.Count > 0) {
				nodes[0].AppendChild(logEntry);
				// Appending a node that is already in the tree moves it, so the existing History
				// becomes the root's last child.
				doc.DocumentElement.AppendChild(nodes[0]);
			}
			else {
				XmlElement History = doc.CreateElement("History");
				History.AppendChild(logEntry);
				doc.DocumentElement.AppendChild(History);
			}
		}

		private void textBoxActivationKey_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			int result;
			// Empty text is accepted so the user can leave the field blank; buttonSubmit_Click
			// rejects it later.
			if (!int.TryParse(textBoxActivationKey.Text.Trim(),out result) && textBoxActivationKey.Text.Trim() != "")
			{
				errorProvider1.SetError(textBoxActivationKey, ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MessageInvalidFormat"));
				textBoxActivationKey.Text = "";
				// Cancelling the event keeps focus in the box, which has just been cleared.
				e.Cancel = true;
			}
			else 
			{
				errorProvider1.SetError(textBoxActivationKey, "");
			}
		}

		private void buttonSubmitAdd_Click(object sender, EventArgs e) {
			// An upgrade can only be added to a license that is already installed.
			if (!File.Exists(getLicenseFileLocation())) {
				MessageBox.Show(ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MessageUnableFindFile"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			docToBeUpgraded = openAndDecrypt(getLicenseFileLocation());
			if (docToBeUpgraded != null) {
				XmlNodeList s_bind = doc.GetElementsByTagName("BindTo");
				XmlNodeList s_install = doc.GetElementsByTagName("Timestamp");
				XmlNodeList s_serial = doc.GetElementsByTagName("SerialNumber");
				XmlNodeList s_feature = doc.GetElementsByTagName("Features");
				XmlNodeList s_seat = doc.GetElementsByTagName("Seat");

				XmlNodeList n_serial = docToBeUpgraded.GetElementsByTagName("SerialNumber");
				XmlNodeList n_history = docToBeUpgraded.GetElementsByTagName("History");
				XmlNodeList n_feature = docToBeUpgraded.GetElementsByTagName("Features");
				XmlNodeList n_seat = docToBeUpgraded.GetElementsByTagName("Seat");

				// The upgrade's first BindTo must equal the installed file's first SerialNumber.
				if (s_bind[0].InnerText != n_serial[0].InnerText) {
					MessageBox.Show(ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MessageBindSerialDoesNotMatch"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// A history entry with the upgrade's serial means this upgrade was already
				// applied. The installed file must already contain a History element.
				foreach (XmlNode h in n_history[0].ChildNodes) {
					if (h.Attributes["serial"].Value == s_serial[0].InnerText) {
						MessageBox.Show(ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MessageUpgradeFileApplied"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
		
				// Features are matched by their text. Matching installed features get counts added
				// and dates replaced; unmatched ones are copied in as new Feature elements.
				foreach (XmlNode f in s_feature[0].ChildNodes) {
					bool foundMatch = false;
					foreach (XmlNode ff in n_feature[0].ChildNodes) {
						if (ff.InnerText == f.InnerText) {
							foundMatch = true;
							if (f.Attributes["Count"] != null) {
								// A missing installed Count starts at 0 so the addition below can
								// read it.
								if (ff.Attributes["Count"] == null) { //In case this is none, i.e. no DocTypeLimit tag in Customer License
									XmlAttribute countAttribute = docToBeUpgraded.CreateAttribute("Count");
									countAttribute.Value = "0";
									ff.Attributes.Append(countAttribute);
								}
								int cnt = Convert.ToInt32(f.Attributes["Count"].Value);
								int cnt2 = Convert.ToInt32(ff.Attributes["Count"].Value);
								cnt2 += cnt;
								// Counts add up. For example, an installed count of 10 plus an
								// upgrade count of 5 becomes 15.
								ff.Attributes["Count"].Value = cnt2.ToString();
							}
							if (f.Attributes["Date"] != null && !string.IsNullOrEmpty(f.Attributes["Date"].Value)) {
								if (ff.Attributes["Date"] == null) { 
									XmlAttribute dateAttribute = docToBeUpgraded.CreateAttribute("Date");
									dateAttribute.Value = "0";
									ff.Attributes.Append(dateAttribute);
								}
								// The upgrade's date replaces the installed date rather than being
								// combined with it.
								ff.Attributes["Date"].Value = f.Attributes["Date"].Value;
							}
						}
					}
					if (!foundMatch) {
						XmlElement feature = docToBeUpgraded.CreateElement("Feature");
						feature.InnerText = f.InnerText;
						if (f.Attributes["Count"] != null) {
							XmlAttribute countAttribute = docToBeUpgraded.CreateAttribute("Count");
							countAttribute.Value = f.Attributes["Count"].Value;
							feature.Attributes.Append(countAttribute);
						}
						if (f.Attributes["Date"] != null && !string.IsNullOrEmpty(f.Attributes["Date"].Value)) {
							XmlAttribute dateAttribute = docToBeUpgraded.CreateAttribute("Date");
							dateAttribute.Value = f.Attributes["Date"].Value;
							feature.Attributes.Append(dateAttribute);
						}
						n_feature[0].AppendChild(feature);
					}
				}

				// Seats add up: 10 installed plus 5 in the upgrade gives 15. An empty upgrade Seat
				// leaves the count unchanged.
				if (s_seat[0].InnerText != "") {
					int updateSeat = Convert.ToInt32(s_seat[0].InnerText);
					int currentSeat = Convert.ToInt32(n_seat[0].InnerText);
					currentSeat += updateSeat;
					n_seat[0].InnerText = currentSeat.ToString();
				}

				//Update History
				LogAction(docToBeUpgraded, "ADD", s_serial[0].InnerText, DateTime.Now.ToString());
				// The merged license overwrites the installed file, which refreshPropertiesGrid
				// then reads back.
				EncryptAndSave(docToBeUpgraded);
				MessageBox.Show(ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MessageUpdatedSuccessfully"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Returns null when the payload is not a string or when any step throws; in the second
		/// case the error message is shown first.
		/// </summary>
		private XmlDocument openAndDecrypt(string filePath) {
			try {
				FileStream fs = new FileStream(filePath, FileMode.Open);
				IFormatter formatter = new BinaryFormatter();
				formatter.Binder = new StringOnlyBinder();
				string tobeDecrypt = formatter.Deserialize(fs) as String;

				if (tobeDecrypt != null) {
					SymmetricEncryption dec = new SymmetricEncryption(encKey);
					string decryptedString = dec.Decrypt(tobeDecrypt);

					XmlDocument xDoc = new XmlDocument();
					xDoc.LoadXml(decryptedString);
					fs.Close();
					return xDoc;
				}
				fs.Close();
				return null;
			}
			catch (Exception e) {
				MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		private void refreshPropertiesGrid() {
			// With no installed file the group keeps its designer defaults.
			if (!File.Exists(getLicenseFileLocation())) {
				return;
			}
			XmlDocument xDoc = openAndDecrypt(getLicenseFileLocation());
			if (xDoc == null) {
				return;
			}
			// The label changes only when a key is present; otherwise it keeps its previous text,
			// which starts as "Not Activated".
			if (xDoc.GetElementsByTagName("ActivationKey")[0] != null) {
				labelInstalledActivationKey.Text = xDoc.GetElementsByTagName("ActivationKey")[0].InnerText;
			}
			// The installed file must contain Seat, SerialNumber, Timestamp and Features elements.
			labelInstalledSeatCount.Text = xDoc.GetElementsByTagName("Seat")[0].InnerText;
			labelInstalledSerial.Text = xDoc.GetElementsByTagName("SerialNumber")[0].InnerText;
			labelInstalledTime.Text = xDoc.GetElementsByTagName("Timestamp")[0].InnerText;

			labelInstalledOptions.Text = "";
			foreach (XmlNode feature in xDoc.GetElementsByTagName("Features")[0]) {
				if (feature.InnerText == "DisableMachineIdentification") {
					labelInstalledOptions.Text += "SaaS,";
				}
				else if (feature.InnerText == "DocumentTypeLimit") {
                    if( feature.Attributes["Count"] != null && feature.Attributes["Count"].Value != "0") {
					    // The installed group spells it "DocType Limit", while the selected group
					    // uses "DocTypeLimit".
					    labelInstalledOptions.Text += "DocType Limit(" + feature.Attributes["Count"].Value + "),";
                    }	
				}
				else if (feature.InnerText == "DemoExpireDate") {
                    if (feature.Attributes["Date"] != null && !string.IsNullOrEmpty(feature.Attributes["Date"].Value)) {
                        labelInstalledOptions.Text += "DemoExpireDate(" + DateTime.Parse(feature.Attributes["Date"].Value).ToShortDateString() + "),";
                    }
                }
                else {
					// SharePoint Integration also reaches this branch, so it is listed as an
					// option and its count is set below as well.
					labelInstalledOptions.Text += feature.InnerText + ",";
				}
				if (feature.InnerText == "SharePoint Integration") {
					if (feature.Attributes["Count"] != null) {
						labelSharePointServers.Text = feature.Attributes["Count"].Value;
					}
					else {
						// A missing count shows "-" here, whereas the selected group shows "0".
						labelSharePointServers.Text = "-";
					}
				}
			}
			labelInstalledOptions.Text = labelInstalledOptions.Text.TrimEnd(',');
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
			Application.Exit();
		}

		private void setLocalize() {
			// Replaces the designer texts with resource strings. The license type value set here
			// is overwritten once a file is opened.
			fileToolStripMenuItem.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MenuFile");
			openLicenseFileToolStripMenuItem.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MenuOpenFile");
			exitToolStripMenuItem.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_MenuExit");

			groupBoxInformation.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_GroupInformation");
			groupBoxSelectedLicense.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_GroupSelected");
			groupBoxActKey.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_GroupInstalled");

			labelMachineID.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelMachineID");
			labelActivationKey.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelActivationKey");
			labelLicenseType.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelLicenseType");
			labelLicenseTypeValue.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelLicenseTypeValue");
			labelSerial.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelSerial");
			labelOptions.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelOptions");
			labelSeatCount.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelSeatCount");

			labelActivatedKey.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelActivationKey");
			labelSerialInstalled.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelSerial");
			labelOptionsInstalled.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelOptionsInstalled");
			labelSeatCountInstalled.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelSeatCount");
			labelSPServersInstalled.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelSharePointServers");
			labelInstalledTimeStamp.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_LabelTimeStamp");

			buttonSubmitActivate.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_ButtonActivate");
			buttonSubmitAdd.Text = ResourceMgr.GetInstance().GetText("CustomerLicenseUtility_ButtonAdd");
		}
		#endregion

		// License files hold a single serialized string; any other type is refused.
		private sealed class StringOnlyBinder : SerializationBinder {
			/// <summary>
			/// Throws for every name, so any stream that needs type resolution fails, and each
			/// caller's catch block reports the failure.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName) {
				throw new SerializationException("Unexpected type in license file: " + typeName);
			}
		}
	}
}
