/*
 * Runs the first-use database setup while streaming a wait indicator, then reports success or the
 * exception message, with a link based on the request URL.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DORLERIA.FortisBlue.ServiceModel.Connector;
using FortisBlueServices;

public class Setup : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            Wait.Send_Wait_Info(Response);
            AdminServiceOperations aso = new AdminServiceOperations();
            aso.SetupDatabasesForFirstUse();
            String hostName = reduceToMachineName(Request.Url.AbsoluteUri);
            Wait.Stop_Wait_Info(Response, hostName);
        }
        catch (Exception ex)
        {
            String hostName = reduceToMachineName(Request.Url.AbsoluteUri);
            Wait.Stop_Wait_Info_Error(Response, ex.Message,hostName);
        }
        
    }

    private String reduceToMachineName(string url)
    {
        String hostname = "";
        int index = url.ToLower().IndexOf("/fortisblueservices/setup.aspx");
        hostname = url.Substring(0,index);
        return hostname;
    }

    
}
