/*
 * Streams a wait indicator into an HTTP response while a long server task runs, then writes a
 * success or error ending. Send_Wait_Info must come first, because it writes the 'mydiv' element
 * that both stop methods hide. Each method flushes, so the browser gets its output at once, and
 * each stop method adds a link built from the given host prefix.
 */
using System;
using System.Web;

namespace FortisBlueServices
{
    public class Wait
    {
        public Wait()
        {
        }

        public static void Send_Wait_Info(HttpResponse Response)
        {

            Response.Write("<div id='mydiv' style='FONT-WEIGHT: bold; FONT-SIZE: 11pt; LEFT: 320px; COLOR: black; FONT-FAMILY: Tahoma; POSITION: absolute; TOP: 140px; TEXT-ALIGN: center' >");
            Response.Write("Loading...");
            Response.Write("</div>");

            Response.Write("<script>document.getElementById('mydiv').innerHTML = '';");
            Response.Write("var dots = 0;var dotmax = 10;function ShowWait()");
            // dots counts up and wraps to 1 once it reaches dotmax, so the message cycles through
            // 1 to 9 trailing dots.
            Response.Write("{var output; output = 'Setting up databases for initial use. Please wait';dots++;if(dots>=dotmax)dots=1;");
            Response.Write("for(var x = 0;x < dots;x++){output += '.';}document.getElementById('mydiv').innerHTML = output;}");
            // Two direct calls make the first frame show two dots, after which the timer redraws
            // every 100 milliseconds.
            Response.Write("function StartShowWait(){ShowWait();ShowWait();window.setInterval('ShowWait()',100);}");
            Response.Write("function HideWait(){document.getElementById('mydiv').innerHTML = 'Database Setup Complete!';window.clearInterval();}");
            Response.Write("StartShowWait();</script>");
            // Flushing here lets the browser show the animation while the caller's long task is
            // still running.
            Response.Flush();
        }

        public static void Stop_Wait_Info(HttpResponse Response, string hostname)
        {
            Response.Write("<script>window.clearInterval();document.getElementById('mydiv').style.visibility='hidden';alert('Update Complete!');</script>");
            Response.Write("<a style='FONT-WEIGHT: bold; FONT-SIZE: 11pt; LEFT: 320px; COLOR: black; FONT-FAMILY: Tahoma; POSITION: absolute; TOP: 140px; TEXT-ALIGN: center' href='"+hostname+"/fortisblueclient/admin.aspx'>Click here to be redirected to the FortisBlue Administration Client</a>");
            Response.Flush();
        }

        public static void Stop_Wait_Info_Error(HttpResponse Response, string errorMsg, string hostname)
        {
            // Quotes are stripped and the rest is JavaScript-encoded, so the message can sit
            // inside the single-quoted alert string.
            errorMsg = errorMsg.Replace("'", "");
            errorMsg = HttpUtility.JavaScriptStringEncode(errorMsg);
            Response.Write("<script>window.clearInterval();document.getElementById('mydiv').style.visibility='hidden';alert('Error Occurred: " + errorMsg + "');</script>");
            Response.Write("<a style='FONT-WEIGHT: bold; FONT-SIZE: 11pt; LEFT: 320px; COLOR: black; FONT-FAMILY: Tahoma; POSITION: absolute; TOP: 140px; TEXT-ALIGN: center' href='"+hostname+"/fortisblueclient/admin.aspx'>Click here to be redirected to the FortisBlue Administration Client</a>");
            Response.Flush();
        }
    }
}
