/*
 * Each load registers the resource text SilverlightLocText as a startup script. This overload adds
 * no script tags, so the text must carry its own.
 */
using System;
using System.Web;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.Web.UI.WebControls;

namespace UserClient
{
    public partial class SLDragNDrop : System.Web.UI.Page
    {     
        protected void Page_Load(object sender, EventArgs e)
        {
            ResourceMgr m_rsMgr = ResourceMgr.GetInstance();
            ClientScript.RegisterStartupScript(this.GetType(), "LocalizationJs", m_rsMgr.GetLocalizedText("SilverlightLocText").ToString()); 
        }      

   
    }
}
