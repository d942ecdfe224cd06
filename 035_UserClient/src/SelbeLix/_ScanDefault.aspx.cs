/*
 * Builds an inline script on each load. It fills Ext.ClientCacheData.uploadIds with 100 ids from
 * Progress.UniqueID and Ext.ClientCacheData.barcodesStore with [number, 'name'] pairs for every
 * BarCodeType member. It then registers that script and the "UserClientLocText" localized text as
 * startup scripts.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebSupergoo.ABCUpload6;
using System.Web.UI.HtmlControls;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.Text;

namespace SelbeLix
{
    public partial class _ScanDefault : System.Web.UI.Page
    {
        protected HtmlForm atalaForm;

        private ResourceMgr rsMgr = ResourceMgr.GetInstance();
        protected void Page_Load(object sender, EventArgs e)
        {
            StringBuilder startUpSB = new StringBuilder();

            startUpSB.Append("<SCRIPT Language='javascript'>");
            startUpSB.Append("Ext.namespace('Ext.ClientCacheData');");
            startUpSB.Append("Ext.ClientCacheData.uploadIds = [");
            for (int i = 0; i < 100; i++)
            {
                startUpSB.Append(Progress.UniqueID().ToString());
                // A comma follows every id except the 100th, which is index 99.
                if (i < 99)
                {
                    startUpSB.Append(",");
                }
            }
            startUpSB.Append("];");

            startUpSB.Append("Ext.ClientCacheData.barcodesStore = [");
            string[] codeTypes = Enum.GetNames(typeof(DORLERIA.FortisBlue.DataContracts.BarCodeType));

            int i1 = 0;
            // GetNames and GetValues list members in the same order, so i1 pairs each value with
            // its own name, giving entries such as "[0, 'Name']".
            foreach (DORLERIA.FortisBlue.DataContracts.BarCodeType type in Enum.GetValues(typeof(DORLERIA.FortisBlue.DataContracts.BarCodeType)))
            {
                startUpSB.Append("[" + ((int)type).ToString("D") + ", '" + codeTypes[i1++] + "']");
                // Leaves out the comma after the last pair.
                if (i1 != codeTypes.Length)
                {
                    startUpSB.Append(",");
                }
            }
            startUpSB.Append("];");
            startUpSB.Append("</SCRIPT>");

            RegisterStartupScript("ClientCacheData.PrivirexStartUpArrays", startUpSB.ToString());

            ClientScript.RegisterStartupScript(this.GetType(), "LocalizationJs",
                rsMgr.GetLocalizedText("UserClientLocText").ToString());
        }
    }
}
