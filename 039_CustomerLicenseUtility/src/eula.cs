using System;
using System.Windows.Forms;

namespace Customer_License_Utility {
	// The licence agreement that activation asks the user to accept. Its text is not among the
	// project's files, so the dialog asks for the acceptance only.
	public class eula : Form {
		private bool bAcceptedEULA = false;

		public eula() {
			Button buttonAccept = new Button();
			Button buttonDecline = new Button();
			Label labelEula = new Label();

			labelEula.Text = "Do you accept the FortisBlue End User License Agreement?";
			labelEula.SetBounds(12, 12, 360, 40);
			buttonAccept.Text = "I Accept";
			buttonAccept.SetBounds(216, 60, 75, 23);
			buttonAccept.Click += new EventHandler(buttonAccept_Click);
			buttonDecline.Text = "Decline";
			buttonDecline.SetBounds(297, 60, 75, 23);
			buttonDecline.DialogResult = DialogResult.Cancel;

			this.Text = "End User License Agreement";
			this.ClientSize = new System.Drawing.Size(384, 95);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.AcceptButton = buttonAccept;
			this.CancelButton = buttonDecline;
			this.Controls.AddRange(new Control[] { labelEula, buttonAccept, buttonDecline });
		}

		public bool BAcceptedEULA {
			get { return bAcceptedEULA; }
		}

		private void buttonAccept_Click(object sender, EventArgs e) {
			bAcceptedEULA = true;
			this.DialogResult = DialogResult.OK;
		}
	}
}
