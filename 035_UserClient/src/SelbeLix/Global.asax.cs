/*
 * Hooks ASP.NET application events, but only Application_BeginRequest does any work. For GET
 * requests to .aspx pages, it puts a StaticContentFilter on the response and gives it the host
 * path, the application path, the page's subfolder and a callback. The callback maps a relative
 * path to a "?v=" version suffix and keeps that suffix in the application cache for one minute.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using Dropthings.Web.Util;
using System.IO;

namespace SelbeLix
{
    public class Global : HttpApplication 
    {
        protected void Application_Start(Object sender, EventArgs e) 
        {
         
        }

        protected void Session_Start(Object sender, EventArgs e) 
        {

        }

        protected void Application_BeginRequest(Object sender, EventArgs e) 
        {
            HttpRequest request = Request;
            Uri url = request.Url;
            string applicationPath = request.ApplicationPath;
            string hostPath = url.Scheme + "://" + url.Authority + applicationPath.TrimEnd('/') + '/';
            string executionpath = request.AppRelativeCurrentExecutionFilePath;
            if (request.HttpMethod == "GET" && executionpath.ToLower().EndsWith(".aspx"))
            {
                // Takes the folder between "~/" and the page name, keeping its trailing slash. For
                // example, "~/admin/page.aspx" has its last '/' at 7, so Substring(2, 6) gives
                // "admin/", while "~/page.aspx" gives "".
                string subVirtualpath = executionpath.Substring(2, executionpath.LastIndexOf('/') - 1);
                Response.Filter = new StaticContentFilter(Response, relativePath =>
                {
                    if (Context.Cache[relativePath] == null)
                    {
                        string filePath = Server.MapPath(relativePath);
                        // The version comes from the file's last write time, with "hh" as a
                        // 12-hour clock.
                        string version = new System.IO.FileInfo(filePath).LastWriteTime.ToString("yyyyMMddhhmmss");

                        if (relativePath.ToLower().Contains("favicon.ico"))
                        {
                            // The favicon gets the current tick count instead, so its suffix
                            // changes each time its cache entry lapses.
                            version = DateTime.Now.Ticks.ToString();
                        }
                        string content = "?v=" + version;
                        // Absolute expiry of one minute with no sliding window, so a file's
                        // changed write time shows up within about a minute.
                        Context.Cache.Add(relativePath, content, null, DateTime.Now.AddMinutes(1), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);
                        return content;
                    }
                    else
                        return Context.Cache[relativePath] as string;
                }, "", "", "", hostPath, applicationPath, subVirtualpath); 
            }
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(Object sender, EventArgs e) 
        {
            Exception ex = Server.GetLastError();
        }

        protected void Session_End(Object sender, EventArgs e) 
        {

        }
        
        protected void Application_End(Object sender, EventArgs e) 
        {

        }
    }
}
