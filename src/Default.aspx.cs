using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace CoolButtonDemo
{
    /// <summary>
    /// This is a demo of the Cool Button that allows you to toggle
    /// among the multiple display modes.
    /// </summary>
    public enum ButtonMode
    {
        TEXT_NORMAL_DECORATION = 0,
        TEXT_SPECIAL_DECORATION = 1,
        BUTTON_NORMAL = 2,
        IMAGE_NORMAL = 3
    }

    public class Default : System.Web.UI.Page
    {
        protected ChameleonLabs.CustomControls.WccCoolButton.WccCoolButton WccCoolButton1;
        protected System.Web.UI.WebControls.Label lblCurrentButtonStatus;

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// InitializeComponent wires the Click and Load handlers before base.OnInit runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.WccCoolButton1.Click += new System.EventHandler(this.WccCoolButton1_Click);
            this.Load +=new EventHandler(Page_Load);

        }

        private void WccCoolButton1_Click(object sender, System.EventArgs e)
        {
            ButtonMode eButtonMode = ButtonMode.TEXT_NORMAL_DECORATION;
            // On the first click nothing is stored yet, so the cycle starts at
            // TEXT_NORMAL_DECORATION. The value lives in ViewState, so it survives only postbacks
            // of this page.
            if (ViewState["eButtonMode"] != null)
            {
                eButtonMode = (ButtonMode) ViewState["eButtonMode"];
            }
            // This text is always overwritten after the switch, which shows the control's mode,
            // not this enum value.
            lblCurrentButtonStatus.Text = eButtonMode.ToString();
            switch (eButtonMode)
            {
                case ButtonMode.TEXT_NORMAL_DECORATION:
                    WccCoolButton1.CoolButtonMode = ChameleonLabs.CustomControls.WccCoolButton.CoolButtonMode.TEXT;
                    WccCoolButton1.LeftDecoration = "[";
                    WccCoolButton1.RightDecoration = "]";
                    WccCoolButton1.Text = "Normal Decoration Text Mode Button";
                    break;
                case ButtonMode.TEXT_SPECIAL_DECORATION:
                    WccCoolButton1.CoolButtonMode = ChameleonLabs.CustomControls.WccCoolButton.CoolButtonMode.TEXT;
                    WccCoolButton1.LeftDecoration = "<";
                    WccCoolButton1.RightDecoration = ">";
                    WccCoolButton1.Text = "Special Decoration Text Mode Button";
                    break;
                // The decorations are not reset here, so values set by an earlier text mode stay
                // on the control.
                case ButtonMode.BUTTON_NORMAL:
                    WccCoolButton1.CoolButtonMode = ChameleonLabs.CustomControls.WccCoolButton.CoolButtonMode.BUTTON;
                    WccCoolButton1.Text = "Submit Button Mode Button";
                    break;
                case ButtonMode.IMAGE_NORMAL:
                    WccCoolButton1.CoolButtonMode = ChameleonLabs.CustomControls.WccCoolButton.CoolButtonMode.IMAGE;
                    WccCoolButton1.Text = "Image Mode Button";
                    WccCoolButton1.ImageUrl = "buttonimage.jpg";
                    break;
                default:
                    System.Diagnostics.Debug.Assert(false, "Default - Should not be here!");
                    break;
            }
            lblCurrentButtonStatus.Text = "The CoolButton Mode is: " + WccCoolButton1.CoolButtonMode;
            // The mode stored is the one for the next click, so each click shows the look picked
            // on the previous click. IMAGE_NORMAL is the highest value; past it the cycle wraps
            // to TEXT_NORMAL_DECORATION.
            if (Convert.ToInt32(eButtonMode) +1 > (int) ButtonMode.IMAGE_NORMAL)
            {
                eButtonMode = ButtonMode.TEXT_NORMAL_DECORATION;
            }
            else
            {
                eButtonMode = (ButtonMode)(Convert.ToInt32(eButtonMode) + 1);
            }

            // Storing the enum in ViewState requires it to be serializable, which enums are; the
            // cast when reading relies on the same type coming back.
            ViewState["eButtonMode"] = eButtonMode;

        }
    }
}
