namespace Customer_License_Utility {
	partial class Upgrade {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Upgrade));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openLicenseFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.labelMachineID = new System.Windows.Forms.Label();
			this.labelMachineIDValue = new System.Windows.Forms.Label();
			this.groupBoxInformation = new System.Windows.Forms.GroupBox();
			this.labelActivationKey = new System.Windows.Forms.Label();
			this.textBoxActivationKey = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxSelectedLicense = new System.Windows.Forms.GroupBox();
			this.labelOptionValue = new System.Windows.Forms.TextBox();
			this.labelSeatValue = new System.Windows.Forms.Label();
			this.labelSerialValue = new System.Windows.Forms.Label();
			this.labelSeatCount = new System.Windows.Forms.Label();
			this.labelSerial = new System.Windows.Forms.Label();
			this.labelLicenseTypeValue = new System.Windows.Forms.Label();
			this.labelOptions = new System.Windows.Forms.Label();
			this.labelLicenseType = new System.Windows.Forms.Label();
			this.buttonSubmitActivate = new System.Windows.Forms.Button();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.buttonSubmitAdd = new System.Windows.Forms.Button();
			this.groupBoxActKey = new System.Windows.Forms.GroupBox();
			this.labelInstalledOptions = new System.Windows.Forms.TextBox();
			this.labelSharePointServers = new System.Windows.Forms.Label();
			this.labelSPServersInstalled = new System.Windows.Forms.Label();
			this.labelInstalledSeatCount = new System.Windows.Forms.Label();
			this.labelSeatCountInstalled = new System.Windows.Forms.Label();
			this.labelInstalledTime = new System.Windows.Forms.Label();
			this.labelInstalledSerial = new System.Windows.Forms.Label();
			this.labelInstalledActivationKey = new System.Windows.Forms.Label();
			this.labelInstalledTimeStamp = new System.Windows.Forms.Label();
			this.labelOptionsInstalled = new System.Windows.Forms.Label();
			this.labelSerialInstalled = new System.Windows.Forms.Label();
			this.labelActivatedKey = new System.Windows.Forms.Label();
			this.labelSharePointSeatValue = new System.Windows.Forms.Label();
			this.labelSharePointSeats = new System.Windows.Forms.Label();
			this.menuStrip1.SuspendLayout();
			this.groupBoxInformation.SuspendLayout();
			this.groupBoxSelectedLicense.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.groupBoxActKey.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(393, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openLicenseFileToolStripMenuItem,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// openLicenseFileToolStripMenuItem
			// 
			this.openLicenseFileToolStripMenuItem.Image = global::Customer_License_Utility.Properties.Resources.folderOpen;
			this.openLicenseFileToolStripMenuItem.Name = "openLicenseFileToolStripMenuItem";
			this.openLicenseFileToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
			this.openLicenseFileToolStripMenuItem.Text = "Open License File";
			this.openLicenseFileToolStripMenuItem.Click += new System.EventHandler(this.openLicenseFileToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// labelMachineID
			// 
			this.labelMachineID.AutoSize = true;
			this.labelMachineID.Location = new System.Drawing.Point(6, 27);
			this.labelMachineID.Name = "labelMachineID";
			this.labelMachineID.Size = new System.Drawing.Size(65, 13);
			this.labelMachineID.TabIndex = 1;
			this.labelMachineID.Text = "Machine ID:";
			// 
			// labelMachineIDValue
			// 
			this.labelMachineIDValue.AutoSize = true;
			this.labelMachineIDValue.Location = new System.Drawing.Point(97, 27);
			this.labelMachineIDValue.Name = "labelMachineIDValue";
			this.labelMachineIDValue.Size = new System.Drawing.Size(10, 13);
			this.labelMachineIDValue.TabIndex = 2;
			this.labelMachineIDValue.Text = "-";
			// 
			// groupBoxInformation
			// 
			this.groupBoxInformation.Controls.Add(this.labelActivationKey);
			this.groupBoxInformation.Controls.Add(this.textBoxActivationKey);
			this.groupBoxInformation.Controls.Add(this.label1);
			this.groupBoxInformation.Controls.Add(this.labelMachineIDValue);
			this.groupBoxInformation.Controls.Add(this.labelMachineID);
			this.groupBoxInformation.Location = new System.Drawing.Point(12, 39);
			this.groupBoxInformation.Name = "groupBoxInformation";
			this.groupBoxInformation.Size = new System.Drawing.Size(370, 81);
			this.groupBoxInformation.TabIndex = 4;
			this.groupBoxInformation.TabStop = false;
			this.groupBoxInformation.Text = "Information";
			// 
			// labelActivationKey
			// 
			this.labelActivationKey.AutoSize = true;
			this.labelActivationKey.Location = new System.Drawing.Point(7, 51);
			this.labelActivationKey.Name = "labelActivationKey";
			this.labelActivationKey.Size = new System.Drawing.Size(78, 13);
			this.labelActivationKey.TabIndex = 5;
			this.labelActivationKey.Text = "Activation Key:";
			// 
			// textBoxActivationKey
			// 
			this.textBoxActivationKey.Enabled = false;
			this.textBoxActivationKey.Location = new System.Drawing.Point(101, 48);
			this.textBoxActivationKey.Name = "textBoxActivationKey";
			this.textBoxActivationKey.Size = new System.Drawing.Size(164, 20);
			this.textBoxActivationKey.TabIndex = 4;
			this.textBoxActivationKey.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxActivationKey_Validating);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(74, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0, 13);
			this.label1.TabIndex = 4;
			// 
			// groupBoxSelectedLicense
			// 
			this.groupBoxSelectedLicense.Controls.Add(this.labelSharePointSeatValue);
			this.groupBoxSelectedLicense.Controls.Add(this.labelSharePointSeats);
			this.groupBoxSelectedLicense.Controls.Add(this.labelOptionValue);
			this.groupBoxSelectedLicense.Controls.Add(this.labelSeatValue);
			this.groupBoxSelectedLicense.Controls.Add(this.labelSerialValue);
			this.groupBoxSelectedLicense.Controls.Add(this.labelSeatCount);
			this.groupBoxSelectedLicense.Controls.Add(this.labelSerial);
			this.groupBoxSelectedLicense.Controls.Add(this.labelLicenseTypeValue);
			this.groupBoxSelectedLicense.Controls.Add(this.labelOptions);
			this.groupBoxSelectedLicense.Controls.Add(this.labelLicenseType);
			this.groupBoxSelectedLicense.Location = new System.Drawing.Point(12, 126);
			this.groupBoxSelectedLicense.Name = "groupBoxSelectedLicense";
			this.groupBoxSelectedLicense.Size = new System.Drawing.Size(370, 153);
			this.groupBoxSelectedLicense.TabIndex = 5;
			this.groupBoxSelectedLicense.TabStop = false;
			this.groupBoxSelectedLicense.Text = "Selected License";
			// 
			// labelOptionValue
			// 
			this.labelOptionValue.Location = new System.Drawing.Point(101, 72);
			this.labelOptionValue.Name = "labelOptionValue";
			this.labelOptionValue.ReadOnly = true;
			this.labelOptionValue.Size = new System.Drawing.Size(263, 20);
			this.labelOptionValue.TabIndex = 19;
			// 
			// labelSeatValue
			// 
			this.labelSeatValue.AutoSize = true;
			this.labelSeatValue.Location = new System.Drawing.Point(119, 97);
			this.labelSeatValue.Name = "labelSeatValue";
			this.labelSeatValue.Size = new System.Drawing.Size(10, 13);
			this.labelSeatValue.TabIndex = 18;
			this.labelSeatValue.Text = "-";
			// 
			// labelSerialValue
			// 
			this.labelSerialValue.AutoSize = true;
			this.labelSerialValue.Location = new System.Drawing.Point(98, 48);
			this.labelSerialValue.Name = "labelSerialValue";
			this.labelSerialValue.Size = new System.Drawing.Size(10, 13);
			this.labelSerialValue.TabIndex = 3;
			this.labelSerialValue.Text = "-";
			// 
			// labelSeatCount
			// 
			this.labelSeatCount.AutoSize = true;
			this.labelSeatCount.Location = new System.Drawing.Point(7, 97);
			this.labelSeatCount.Name = "labelSeatCount";
			this.labelSeatCount.Size = new System.Drawing.Size(63, 13);
			this.labelSeatCount.TabIndex = 17;
			this.labelSeatCount.Text = "Seat Count:";
			// 
			// labelSerial
			// 
			this.labelSerial.AutoSize = true;
			this.labelSerial.Location = new System.Drawing.Point(6, 48);
			this.labelSerial.Name = "labelSerial";
			this.labelSerial.Size = new System.Drawing.Size(36, 13);
			this.labelSerial.TabIndex = 2;
			this.labelSerial.Text = "Serial:";
			// 
			// labelLicenseTypeValue
			// 
			this.labelLicenseTypeValue.AutoSize = true;
			this.labelLicenseTypeValue.Location = new System.Drawing.Point(98, 26);
			this.labelLicenseTypeValue.Name = "labelLicenseTypeValue";
			this.labelLicenseTypeValue.Size = new System.Drawing.Size(167, 13);
			this.labelLicenseTypeValue.TabIndex = 1;
			this.labelLicenseTypeValue.Text = "No License file has been selected";
			// 
			// labelOptions
			// 
			this.labelOptions.AutoSize = true;
			this.labelOptions.Location = new System.Drawing.Point(6, 72);
			this.labelOptions.Name = "labelOptions";
			this.labelOptions.Size = new System.Drawing.Size(46, 13);
			this.labelOptions.TabIndex = 15;
			this.labelOptions.Text = "Options:";
			// 
			// labelLicenseType
			// 
			this.labelLicenseType.AutoSize = true;
			this.labelLicenseType.Location = new System.Drawing.Point(6, 26);
			this.labelLicenseType.Name = "labelLicenseType";
			this.labelLicenseType.Size = new System.Drawing.Size(74, 13);
			this.labelLicenseType.TabIndex = 0;
			this.labelLicenseType.Text = "License Type:";
			// 
			// buttonSubmitActivate
			// 
			this.buttonSubmitActivate.Enabled = false;
			this.buttonSubmitActivate.Location = new System.Drawing.Point(12, 457);
			this.buttonSubmitActivate.Name = "buttonSubmitActivate";
			this.buttonSubmitActivate.Size = new System.Drawing.Size(106, 23);
			this.buttonSubmitActivate.TabIndex = 6;
			this.buttonSubmitActivate.Text = "License Activate ";
			this.buttonSubmitActivate.UseVisualStyleBackColor = true;
			this.buttonSubmitActivate.Click += new System.EventHandler(this.buttonSubmit_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// buttonSubmitAdd
			// 
			this.buttonSubmitAdd.Enabled = false;
			this.buttonSubmitAdd.Location = new System.Drawing.Point(134, 457);
			this.buttonSubmitAdd.Name = "buttonSubmitAdd";
			this.buttonSubmitAdd.Size = new System.Drawing.Size(106, 23);
			this.buttonSubmitAdd.TabIndex = 7;
			this.buttonSubmitAdd.Text = "License Add";
			this.buttonSubmitAdd.UseVisualStyleBackColor = true;
			this.buttonSubmitAdd.Click += new System.EventHandler(this.buttonSubmitAdd_Click);
			// 
			// groupBoxActKey
			// 
			this.groupBoxActKey.Controls.Add(this.labelInstalledOptions);
			this.groupBoxActKey.Controls.Add(this.labelSharePointServers);
			this.groupBoxActKey.Controls.Add(this.labelSPServersInstalled);
			this.groupBoxActKey.Controls.Add(this.labelInstalledSeatCount);
			this.groupBoxActKey.Controls.Add(this.labelSeatCountInstalled);
			this.groupBoxActKey.Controls.Add(this.labelInstalledTime);
			this.groupBoxActKey.Controls.Add(this.labelInstalledSerial);
			this.groupBoxActKey.Controls.Add(this.labelInstalledActivationKey);
			this.groupBoxActKey.Controls.Add(this.labelInstalledTimeStamp);
			this.groupBoxActKey.Controls.Add(this.labelOptionsInstalled);
			this.groupBoxActKey.Controls.Add(this.labelSerialInstalled);
			this.groupBoxActKey.Controls.Add(this.labelActivatedKey);
			this.groupBoxActKey.Location = new System.Drawing.Point(12, 285);
			this.groupBoxActKey.Name = "groupBoxActKey";
			this.groupBoxActKey.Size = new System.Drawing.Size(370, 166);
			this.groupBoxActKey.TabIndex = 8;
			this.groupBoxActKey.TabStop = false;
			this.groupBoxActKey.Text = "Installed License";
			// 
			// labelInstalledOptions
			// 
			this.labelInstalledOptions.Location = new System.Drawing.Point(122, 64);
			this.labelInstalledOptions.Name = "labelInstalledOptions";
			this.labelInstalledOptions.ReadOnly = true;
			this.labelInstalledOptions.Size = new System.Drawing.Size(242, 20);
			this.labelInstalledOptions.TabIndex = 20;
			// 
			// labelSharePointServers
			// 
			this.labelSharePointServers.AutoSize = true;
			this.labelSharePointServers.Location = new System.Drawing.Point(119, 108);
			this.labelSharePointServers.Name = "labelSharePointServers";
			this.labelSharePointServers.Size = new System.Drawing.Size(10, 13);
			this.labelSharePointServers.TabIndex = 16;
			this.labelSharePointServers.Text = "-";
			// 
			// labelSPServersInstalled
			// 
			this.labelSPServersInstalled.AutoSize = true;
			this.labelSPServersInstalled.Location = new System.Drawing.Point(7, 108);
			this.labelSPServersInstalled.Name = "labelSPServersInstalled";
			this.labelSPServersInstalled.Size = new System.Drawing.Size(92, 13);
			this.labelSPServersInstalled.TabIndex = 15;
			this.labelSPServersInstalled.Text = "SharePoint Seats:";
			// 
			// labelInstalledSeatCount
			// 
			this.labelInstalledSeatCount.AutoSize = true;
			this.labelInstalledSeatCount.Location = new System.Drawing.Point(119, 86);
			this.labelInstalledSeatCount.Name = "labelInstalledSeatCount";
			this.labelInstalledSeatCount.Size = new System.Drawing.Size(10, 13);
			this.labelInstalledSeatCount.TabIndex = 14;
			this.labelInstalledSeatCount.Text = "-";
			// 
			// labelSeatCountInstalled
			// 
			this.labelSeatCountInstalled.AutoSize = true;
			this.labelSeatCountInstalled.Location = new System.Drawing.Point(7, 86);
			this.labelSeatCountInstalled.Name = "labelSeatCountInstalled";
			this.labelSeatCountInstalled.Size = new System.Drawing.Size(63, 13);
			this.labelSeatCountInstalled.TabIndex = 13;
			this.labelSeatCountInstalled.Text = "Seat Count:";
			// 
			// labelInstalledTime
			// 
			this.labelInstalledTime.AutoSize = true;
			this.labelInstalledTime.Location = new System.Drawing.Point(119, 130);
			this.labelInstalledTime.Name = "labelInstalledTime";
			this.labelInstalledTime.Size = new System.Drawing.Size(10, 13);
			this.labelInstalledTime.TabIndex = 12;
			this.labelInstalledTime.Text = "-";
			// 
			// labelInstalledSerial
			// 
			this.labelInstalledSerial.AutoSize = true;
			this.labelInstalledSerial.Location = new System.Drawing.Point(119, 42);
			this.labelInstalledSerial.Name = "labelInstalledSerial";
			this.labelInstalledSerial.Size = new System.Drawing.Size(10, 13);
			this.labelInstalledSerial.TabIndex = 10;
			this.labelInstalledSerial.Text = "-";
			// 
			// labelInstalledActivationKey
			// 
			this.labelInstalledActivationKey.AutoSize = true;
			this.labelInstalledActivationKey.Location = new System.Drawing.Point(119, 20);
			this.labelInstalledActivationKey.Name = "labelInstalledActivationKey";
			this.labelInstalledActivationKey.Size = new System.Drawing.Size(72, 13);
			this.labelInstalledActivationKey.TabIndex = 9;
			this.labelInstalledActivationKey.Text = "Not Activated";
			// 
			// labelInstalledTimeStamp
			// 
			this.labelInstalledTimeStamp.AutoSize = true;
			this.labelInstalledTimeStamp.Location = new System.Drawing.Point(7, 130);
			this.labelInstalledTimeStamp.Name = "labelInstalledTimeStamp";
			this.labelInstalledTimeStamp.Size = new System.Drawing.Size(61, 13);
			this.labelInstalledTimeStamp.TabIndex = 8;
			this.labelInstalledTimeStamp.Text = "Timestamp:";
			// 
			// labelOptionsInstalled
			// 
			this.labelOptionsInstalled.AutoSize = true;
			this.labelOptionsInstalled.Location = new System.Drawing.Point(6, 64);
			this.labelOptionsInstalled.Name = "labelOptionsInstalled";
			this.labelOptionsInstalled.Size = new System.Drawing.Size(88, 13);
			this.labelOptionsInstalled.TabIndex = 7;
			this.labelOptionsInstalled.Text = "Options Installed:";
			// 
			// labelSerialInstalled
			// 
			this.labelSerialInstalled.AutoSize = true;
			this.labelSerialInstalled.Location = new System.Drawing.Point(7, 42);
			this.labelSerialInstalled.Name = "labelSerialInstalled";
			this.labelSerialInstalled.Size = new System.Drawing.Size(36, 13);
			this.labelSerialInstalled.TabIndex = 6;
			this.labelSerialInstalled.Text = "Serial:";
			// 
			// labelActivatedKey
			// 
			this.labelActivatedKey.AutoSize = true;
			this.labelActivatedKey.Location = new System.Drawing.Point(7, 20);
			this.labelActivatedKey.Name = "labelActivatedKey";
			this.labelActivatedKey.Size = new System.Drawing.Size(78, 13);
			this.labelActivatedKey.TabIndex = 0;
			this.labelActivatedKey.Text = "Activation Key:";
			// 
			// labelSharePointSeatValue
			// 
			this.labelSharePointSeatValue.AutoSize = true;
			this.labelSharePointSeatValue.Location = new System.Drawing.Point(119, 125);
			this.labelSharePointSeatValue.Name = "labelSharePointSeatValue";
			this.labelSharePointSeatValue.Size = new System.Drawing.Size(10, 13);
			this.labelSharePointSeatValue.TabIndex = 21;
			this.labelSharePointSeatValue.Text = "-";
			// 
			// labelSharePointSeats
			// 
			this.labelSharePointSeats.AutoSize = true;
			this.labelSharePointSeats.Location = new System.Drawing.Point(7, 125);
			this.labelSharePointSeats.Name = "labelSharePointSeats";
			this.labelSharePointSeats.Size = new System.Drawing.Size(92, 13);
			this.labelSharePointSeats.TabIndex = 20;
			this.labelSharePointSeats.Text = "SharePoint Seats:";
			// 
			// Upgrade
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(393, 509);
			this.Controls.Add(this.groupBoxActKey);
			this.Controls.Add(this.buttonSubmitAdd);
			this.Controls.Add(this.buttonSubmitActivate);
			this.Controls.Add(this.groupBoxSelectedLicense);
			this.Controls.Add(this.groupBoxInformation);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Upgrade";
			this.Text = "Customer License Utility";
			this.Load += new System.EventHandler(this.Upgrade_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.groupBoxInformation.ResumeLayout(false);
			this.groupBoxInformation.PerformLayout();
			this.groupBoxSelectedLicense.ResumeLayout(false);
			this.groupBoxSelectedLicense.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.groupBoxActKey.ResumeLayout(false);
			this.groupBoxActKey.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openLicenseFileToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label labelMachineID;
		private System.Windows.Forms.Label labelMachineIDValue;
		private System.Windows.Forms.GroupBox groupBoxInformation;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBoxSelectedLicense;
		private System.Windows.Forms.Label labelLicenseType;
		private System.Windows.Forms.Label labelSerialValue;
		private System.Windows.Forms.Label labelSerial;
		private System.Windows.Forms.Label labelLicenseTypeValue;
		private System.Windows.Forms.Button buttonSubmitActivate;
		private System.Windows.Forms.TextBox textBoxActivationKey;
		private System.Windows.Forms.Label labelActivationKey;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Button buttonSubmitAdd;
		private System.Windows.Forms.GroupBox groupBoxActKey;
		private System.Windows.Forms.Label labelOptionsInstalled;
		private System.Windows.Forms.Label labelSerialInstalled;
		private System.Windows.Forms.Label labelActivatedKey;
		private System.Windows.Forms.Label labelInstalledTime;
		private System.Windows.Forms.Label labelInstalledSerial;
		private System.Windows.Forms.Label labelInstalledActivationKey;
		private System.Windows.Forms.Label labelInstalledTimeStamp;
		private System.Windows.Forms.Label labelSeatCountInstalled;
		private System.Windows.Forms.Label labelInstalledSeatCount;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.Label labelSeatValue;
		private System.Windows.Forms.Label labelSeatCount;
		private System.Windows.Forms.Label labelOptions;
		private System.Windows.Forms.Label labelSharePointServers;
		private System.Windows.Forms.Label labelSPServersInstalled;
		private System.Windows.Forms.TextBox labelOptionValue;
		private System.Windows.Forms.TextBox labelInstalledOptions;
		private System.Windows.Forms.Label labelSharePointSeatValue;
		private System.Windows.Forms.Label labelSharePointSeats;
	}
}
