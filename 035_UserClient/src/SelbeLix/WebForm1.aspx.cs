/*
 * Code-behind for ExitPage. On every load, it registers the localized text under "ExitPageLocText"
 * as a startup script keyed "LocalizationJs".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebSupergoo.ABCUpload6;
using System.Web.UI.HtmlControls;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace SelbeLix
{
    public partial class ExitPage : System.Web.UI.Page
    {
        protected HtmlForm form1;

        private ResourceMgr rsMgr = ResourceMgr.GetInstance();
        protected void Page_Load(object sender, EventArgs e)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "LocalizationJs",
                rsMgr.GetLocalizedText("ExitPageLocText").ToString());
        }
    }
}
