/*
 * Drives the print page. The constructor reads the server, database, document, user and token from
 * the query string, builds a document-service client and asks the server to render the document as
 * JPG. The reply reaches OnFinishPrinting through RenderCallback, which turns the returned file
 * list into relative paths in files. Pages are then downloaded one at a time, each completion
 * starting the next, into pages; the print controls appear only after the last one arrives.
 * btnOK_Click prints a page range from pages, and Cancel or the end of printing calls the host
 * page's CloseWindow function.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Printing;
using System.Windows.Threading;
using System.Net;
using System.Windows.Browser;
using System.IO;
using System.Windows.Media.Imaging;
using System.ServiceModel;
using FortisBluePrinting.proxyServ;

namespace FortisBluePrinting
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Service client built in the constructor; pagesRendered also uses it to finish the render
        /// call.
        /// </summary>
        IDocumentService channel;
        /// <summary>
        /// Relative paths of the rendered pages, filled by OnFinishPrinting; its length is the page
        /// count for the range checks in btnOK_Click.
        /// </summary>
        string[] files = null;
        Image[] pages = null;
        private string _databaseID = "";
        private string _docID = "";
        private string _userID = "";
        private string _token = "";
        private string _serverName = "";
        /// <summary>
        /// Job name passed to PrintDocument.Print.
        /// </summary>
        private string _name = "FortisBlue Document";
        /// <summary>
        /// Index of the next page to store; only successful downloads advance it, so it also
        /// chooses the next file to fetch.
        /// </summary>
        int curPageDownload = 0;

        public MainPage()
        {
            InitializeComponent();

            // The print controls stay disabled and hidden until every page has been downloaded.
            btnOK.IsEnabled = false;
            btnCancel.IsEnabled = false;
            chkPrintAll.IsEnabled = false;

            btnOK.Visibility = System.Windows.Visibility.Collapsed;
            btnCancel.Visibility = System.Windows.Visibility.Collapsed;
            chkPrintAll.Visibility = System.Windows.Visibility.Collapsed;
            numStart.Visibility = System.Windows.Visibility.Collapsed;
            numEnd.Visibility = System.Windows.Visibility.Collapsed;
            lblEnd.Visibility = System.Windows.Visibility.Collapsed;
            lblStart.Visibility = System.Windows.Visibility.Collapsed;

            _serverName = HtmlPage.Document.QueryString["serverName"];

            BasicHttpSecurityMode security;
            // Transport security is used when the host page is served over HTTPS, matching the
            // scheme reused in the endpoint address below.
            if (HtmlPage.Document.DocumentUri.Scheme == Uri.UriSchemeHttps)
                security = BasicHttpSecurityMode.Transport;
            else
                security = BasicHttpSecurityMode.None;

            BasicHttpBinding basicHttpBinding = new BasicHttpBinding(security);
            string endpointAddress = HtmlPage.Document.DocumentUri.Scheme + "://" + _serverName + "/FortisBlueServices/DocumentService.svc/serverEndpoint";
            EndpointAddress address = new EndpointAddress(endpointAddress);
            channel = new FortisBluePrinting.proxyServ.DocumentServiceClient(basicHttpBinding, address);

            _databaseID = HtmlPage.Document.QueryString["databaseId"];
            _docID = HtmlPage.Document.QueryString["documentId"];
            _userID = HtmlPage.Document.QueryString["userName"];
            _token = HtmlPage.Document.QueryString["authToken"];

            // Print all starts checked, so unless the user changes it, btnOK_Click prints from
            // page 1 to the last page.
            chkPrintAll.IsChecked = true;
            this.DoRenderAsync(OnFinishPrinting);
        }
        //kick off render on server
        private void DoRenderAsync(EventHandler<ClientEventArgs> callback)
        {
            OutputDocumentRequest docRequest = new OutputDocumentRequest();
            // Guid.Parse throws if databaseId or documentId is missing or is not a GUID.
            Guid dbID = Guid.Parse(_databaseID);
            Guid docID = Guid.Parse(_docID);
            docRequest.DatabaseID = dbID;
            docRequest.VersionID = docID;
            docRequest.UserInfo = new UserInfo();
            docRequest.UserInfo.UserName = _userID;
            docRequest.UserInfo.AuthenticationToken = _token;
            docRequest.UserInfo.IPAddress = getIPAddress(); 
            docRequest.RequestedOutput = new OutputRequest();
            docRequest.RequestedOutput.Quality = 99;
            // The JPG output requested here is what _Downloader_Completed later loads into a
            // BitmapImage.
            docRequest.RequestedOutput.Format = OutputFormat.JPG;

            // The callback is passed as the async state so RenderCallback can recover it and
            // invoke it.
            channel.BeginPrintDocument(docRequest, new AsyncCallback(RenderCallback), callback);
        }
        //endpoint for render async call
        //we have to have this open until the render is done
        //this will return the location of our generated files
        private void RenderCallback(IAsyncResult ar)
        {
            // If the state is not this handler type, the cast gives null and nothing is invoked.
            var callback = ar.AsyncState as EventHandler<ClientEventArgs>;
            if (callback != null) callback(this, new ClientEventArgs { Object = pagesRendered(ar) });
        }
        private OutputDocumentResponse pagesRendered(IAsyncResult ar)
        {
            var resp = channel.EndPrintDocument(ar);
            return resp;
        }
        //The server returns a list of files we need, now we will pull these down
        //to our client
        private void OnFinishPrinting(object sender, ClientEventArgs ea)
        {
            // Anything other than an OutputDocumentResponse, including null, shows the error and
            // stops.
            OutputDocumentResponse resp = ea.Object as OutputDocumentResponse;
            if (resp == null)
            {
                MessageBox.Show("error getting files for print.");
                return;
            }
            string basePath = resp.OutputRendition.DocumentPath;
            files = new string[resp.OutputRendition.Files.Count];
            for (int a = 0; a < resp.OutputRendition.Files.Count; a++)
            {
                string dir = Path.GetDirectoryName(resp.OutputRendition.Files[a]);
                // UrlEncode writes spaces as plus signs, which a URL path would not read as
                // spaces, so they are turned back into %20: "page 1.jpg" becomes "page+1.jpg" and
                // then "page%201.jpg". Only the file name is encoded, not the directory.
                string file = HttpUtility.UrlEncode(Path.GetFileName(resp.OutputRendition.Files[a])).Replace("+", "%20");

                files[a] = basePath + "/" + dir + "/" + file;
            }
            // The rest runs through the UI dispatcher, which is where the page images are later
            // created.
            Deployment.Current.Dispatcher.BeginInvoke(delegate
            {
                pages = new Image[files.Length];
                downloadNextItem(0);
            });
        }
        private void downloadNextItem(int pageNumber)
        {
            WebClient _Downloader = new WebClient();
            _Downloader.OpenReadCompleted += new OpenReadCompletedEventHandler(_Downloader_Completed);
            // The server name and relative path are joined, then doubled slashes and backslashes
            // become single forward slashes. The scheme and :// are added only afterwards, so they
            // are not collapsed. An empty directory gives "docs//p1.jpg", which becomes
            // "docs/p1.jpg".
            string address = _serverName + "/FortisBlueClient/" + files[pageNumber];
            address = address.Replace("//", "/");
            address = address.Replace("\\", "/");
            _Downloader.OpenReadAsync(new Uri(HtmlPage.Document.DocumentUri.Scheme + "://" + address, UriKind.Absolute));
        }
        private void _Downloader_Completed(object sender, OpenReadCompletedEventArgs e)
        {
            // On success the image is stored, then the next file is fetched or, after the last
            // one, the print controls are revealed. An error or a cancel hides the loading bar and
            // leaves only Cancel usable.
            if ((e.Error == null) && (!e.Cancelled))
            {
                // Create a new Image and set it's Source to our 
                // Complete Downloads data
                BitmapImage bmp = new BitmapImage();
                bmp.SetSource(e.Result);
                Image newImage = new Image();
                newImage.Source = bmp;
                // With three files, the completions fill pages[0], [1] and [2]; the third makes
                // curPageDownload 3, equal to the length, which ends the chain.
                pages[curPageDownload] = newImage;
                curPageDownload++;
                if (curPageDownload == pages.Length)
                {
                    Deployment.Current.Dispatcher.BeginInvoke(delegate
                    {
                        loadingBarPrint.Visibility = System.Windows.Visibility.Collapsed;
                        btnOK.IsEnabled = true;
                        btnCancel.IsEnabled = true;
                        chkPrintAll.IsEnabled = true;
                        btnOK.Visibility = System.Windows.Visibility.Visible;
                        btnCancel.Visibility = System.Windows.Visibility.Visible;
                        chkPrintAll.Visibility = System.Windows.Visibility.Visible;
                        numStart.Visibility = System.Windows.Visibility.Visible;
                        numEnd.Visibility = System.Windows.Visibility.Visible;
                        lblEnd.Visibility = System.Windows.Visibility.Visible;
                        lblStart.Visibility = System.Windows.Visibility.Visible;
                    });
                }
                else
                {
                    downloadNextItem(curPageDownload);
                }
            }
            else
            {
                Deployment.Current.Dispatcher.BeginInvoke(delegate
                {
                    loadingBarPrint.Visibility = System.Windows.Visibility.Collapsed;
                    btnCancel.IsEnabled = true;
                    btnCancel.Visibility = System.Windows.Visibility.Visible;
                    MessageBox.Show("error getting files for print.");
                });
            }
        }

        private void chkPrintAll_Checked(object sender, RoutedEventArgs e)
        {
           // Checking print all zeroes and locks the range fields, since btnOK_Click then ignores
           // them.
           numEnd.Value = 0;
                numEnd.IsEnabled = false;
                numStart.Value = 0;
                numStart.IsEnabled = false;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            HtmlPage.Window.Invoke("CloseWindow");
        }

        private void chkPrintAll_Unchecked(object sender, RoutedEventArgs e)
        {
          // Unchecking unlocks the fields but resets them to 0, which btnOK_Click rejects until
          // both are set.
          numEnd.Value = 0;
                numEnd.IsEnabled = true;
                numStart.Value = 0;
                numStart.IsEnabled = true;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            int pagecounter = 0;
            int startPage = (int)numStart.Value;
            int endPage = (int)numEnd.Value;
            // Print all overrides the fields with the full range, from 1 to the file count.
            if (chkPrintAll.IsChecked == true)
            {
                startPage = 1;
                endPage = files.Length;
            }
            if (startPage == 0)
            {
                MessageBox.Show("Please select a valid page range");
                return;
            }
            if (endPage == 0)
            {
                MessageBox.Show("Please select a valid page range");
                return;
            }
            // An end past the last page is clamped to the page count.
            if (endPage > files.Length)
                endPage = files.Length;
            if (startPage > endPage)
            {
                MessageBox.Show("Please select a valid page range");
                return;
            }
            // pagecounter is zero-based while the range is one-based. With print all over five
            // files it starts at 0, and each PrintPage call prints pages[pagecounter] and
            // increments it. The fifth call makes it 5, equal to files.Length, which ends the job.
            pagecounter = startPage-1;
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new EventHandler<PrintPageEventArgs>((s, args) =>
            {
                if (pagecounter+1 >= startPage && pagecounter < endPage)
                {
                    args.PageVisual = pages[pagecounter];
                }
                pagecounter++;
                if (pagecounter == files.Length)
                    args.HasMorePages = false;
                else if (pagecounter > endPage)
                    args.HasMorePages = false;
                else
                    args.HasMorePages = true;
            });

            pd.EndPrint += new EventHandler<EndPrintEventArgs>((s, args) =>
            {
                HtmlPage.Window.Invoke("CloseWindow");
            });
            pd.Print(_name);
        }
        private string getIPAddress()
        {
            //the ip address can be sent in and will end up in IMAudit, but users can fake ip addresses.  The web server sending the request must be 
            //setup to prevent fake ip addresses and this code can't guarentee what the users really ip address is,  This code will look for the ipaddress 
            //query and send that to the service, if it doesn't find it will send an empty string.
            if (HtmlPage.Document.QueryString["ipaddress"] == null || 
                HtmlPage.Document.QueryString["ipaddress"] == "")
                return "";
            return HtmlPage.Document.QueryString["ipaddress"];
        }
    }
 }
