/*
 * Credential dialog that, once loaded, replaces its designer text with strings from the
 * TbpResource resource set and mirrors its layout for Arabic and Hebrew UI cultures. Callers
 * preset or read the entered values through AuthUserName and AuthPassword, which pass straight
 * through to the two text boxes.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using Com.HP.EVRARIA.ToolboxProxy;

namespace Com.HP.EVRARIA.ToolboxProxyUI
{
    public partial class AuthenticationUI : Form
    {
        ResourceManager _resmgr = null;

        public AuthenticationUI()
        {
            InitializeComponent();

            // Localized text is applied on Load, after InitializeComponent, so it overwrites the
            // designer's English strings.
            this.Load += new EventHandler(Authentication_Load);

            /*
             * Set right to left controls, layouts for Hebrew, Arabic Dors
             */
            if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ar" 
                || Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "he")
            {
                RightToLeft = RightToLeft.Yes;
                // RightToLeft alone mirrors text within controls; RightToLeftLayout is also needed
                // for the form to mirror control positions.
                this.RightToLeftLayout = true;
            }

            if (_resmgr == null)
            {
                // Instantiate the application resource manager
                _resmgr = new ResourceManager("Com.HP.EVRARIA.ToolboxProxyUI.Resources.TbpResource", Assembly.GetExecutingAssembly());
            }
        }

        //Events
        private void Authentication_Load(object sender, EventArgs e)
        {
            // If the application resource manager isn't available return then do not initialize controls frm the resources
            if (_resmgr == null) { return; }

            String IDS_TBP_Title = _resmgr.GetString("IDS_TBP_Title");
            this.Text = IDS_TBP_Title + " : " + _resmgr.GetString("IDS_Auth_Title");

            String IDS_Auth_Header = _resmgr.GetString("IDS_Auth_Header");
            // IDS_Auth_Header is used as a format string whose {0} receives IDS_Auth_Info; without
            // a placeholder the info text is dropped.
            AuthHeader.Text = string.Format(IDS_Auth_Header,_resmgr.GetString("IDS_Auth_Info"));

            AuthUserLabel.Text = _resmgr.GetString("IDS_Auth_UserName");
            AuthPwdLabel.Text = _resmgr.GetString("IDS_Auth_Password");
            AuthOk.Text = _resmgr.GetString("IDS_Auth_OK");
            AuthCancel.Text = _resmgr.GetString("IDS_Auth_Cancel");

        }

        //Public members
        public string AuthUserName
        {
            get { return AuthUserEntry.Text; }
            set { AuthUserEntry.Text = value; }
        }

        public string AuthPassword
        {
            // Returns the unmasked text behind the '*' characters shown on screen.
            get { return AuthPwdEntry.Text; }
            set { AuthPwdEntry.Text = value; }
        }
    }
}
