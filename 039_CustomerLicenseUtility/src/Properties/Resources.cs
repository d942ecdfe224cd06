using System.Drawing;

namespace Customer_License_Utility.Properties {
	internal class Resources {
		internal static Bitmap folderOpen {
			// Each read builds a new Bitmap; the caller owns and disposes it.
			get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Customer_License_Utility.Properties.folderOpen.png")); }
		}
	}
}
