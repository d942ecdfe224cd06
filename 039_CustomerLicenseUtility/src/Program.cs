using System;
using System.Windows.Forms;

namespace Customer_License_Utility {
	static class Program {
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for dialogs and clipboard.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.Run(new Upgrade());
		}
	}
}
