/*
 * Child window that prints a list of image paths, one per page, loading each relative to the host
 * page under /FortisBlueClient/, and shows a message when the print job ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Printing;

namespace FortisBluePrinting
{
    public partial class ConfirmPrint : ChildWindow
    {
        string[] filestoprint = null;

        public ConfirmPrint(string[] files)
        {
            // Null or empty input returns early, before InitializeComponent runs.
            if(files == null || files.Length == 0)
                return;
            filestoprint = files;
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            int pagecounter = 0;
            PrintDocument pd = new PrintDocument();
            // The handler runs once per page: pagecounter, captured from the click, selects the
            // file, and HasMorePages stays true until the counter reaches the array length, so
            // three files give three pages.
            pd.PrintPage += new System.EventHandler<System.Windows.Printing.PrintPageEventArgs>((s, args) =>
            {
                Image cur = new Image();
                Uri curImage = new Uri(System.Windows.Browser.HtmlPage.Document.DocumentUri, "/FortisBlueClient/" + filestoprint[pagecounter]);
                cur.Source = new BitmapImage(curImage);

                // Each image is sized to the printable area plus the top and left margins.
                cur.Height = args.PrintableArea.Height + args.PageMargins.Top;
                cur.Width = args.PrintableArea.Width + args.PageMargins.Left;

                args.PageVisual = cur;
                pagecounter++;
                if (pagecounter == filestoprint.Length)
                    args.HasMorePages = false;
                else
                    args.HasMorePages = true;
            });
            pd.EndPrint += new System.EventHandler<System.Windows.Printing.EndPrintEventArgs>((s, args) =>
            {
                MessageBox.Show("Printing operation completed");
            });
            pd.Print("Test");
        }


        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
