/*
 * Renders one control as a link, a submit button or an image button, chosen by a mode kept in view
 * state, and raises Click when it posts back. The link posts through __doPostBack with UniqueID as
 * the event target. The input looks carry UniqueID as their name. A submit button posts that name
 * as itself, while an image button posts only UniqueID.x and UniqueID.y and is caught in OnLoad.
 * Each path ends in RaisePostBackEvent.
 */
using System;
using System.Web.UI;

namespace ChameleonLabs.CustomControls.WccCoolButton
{
    /// <summary>
    /// The looks a WccCoolButton can take.
    /// </summary>
    public enum CoolButtonMode
    {
        TEXT,
        BUTTON,
        IMAGE
    }

    /// <summary>
    /// A button shown as a decorated link, a submit button or an image button.
    /// </summary>
    public class WccCoolButton : Control, IPostBackEventHandler
    {
        public event EventHandler Click;

        public CoolButtonMode CoolButtonMode
        {
            // Unset view state reads as TEXT, so a new button renders as a link.
            get { object o = ViewState["CoolButtonMode"]; return o == null ? CoolButtonMode.TEXT : (CoolButtonMode) o; }
            set { ViewState["CoolButtonMode"] = value; }
        }

        public string Text { get { return (string) ViewState["Text"]; } set { ViewState["Text"] = value; } }
        public string LeftDecoration { get { return (string) ViewState["LeftDecoration"]; } set { ViewState["LeftDecoration"] = value; } }
        public string RightDecoration { get { return (string) ViewState["RightDecoration"]; } set { ViewState["RightDecoration"] = value; } }
        public string ImageUrl { get { return (string) ViewState["ImageUrl"]; } set { ViewState["ImageUrl"] = value; } }

        /// <summary>
        /// An image button posts its name with .x and .y, which the page does not look for.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only the .x coordinate is checked, so a post without it, such as one that carries
            // only view state, raises no Click.
            if (Page.Request.Form[UniqueID + ".x"] != null)
            {
                Page.RegisterRequiresRaiseEvent(this);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Attributes attach to the next RenderBeginTag, so the id set here lands on whichever
            // tag the branch opens.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            if (CoolButtonMode == CoolButtonMode.TEXT)
            {
                // The event argument is empty, and RaisePostBackEvent ignores whatever arrives.
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, String.Empty));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                // Encoding turns markup in the decorations into entities, so "<" shows as &lt;
                // rather than opening a tag; null parts concatenate as empty text.
                writer.WriteEncodedText(LeftDecoration + Text + RightDecoration);
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
                if (CoolButtonMode == CoolButtonMode.BUTTON)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
                    writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Type, "image");
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, ImageUrl);
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, Text);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
            }
            // Closes the a or input tag opened in either branch.
            writer.RenderEndTag();
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            // With no handler attached, the postback is consumed and nothing happens.
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }
}
