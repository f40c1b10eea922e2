/*
 * Starts the demo site once for the test class and drives Default.aspx over HTTP as a browser
 * would, posting back the view state scraped from each response. Open fetches a fresh page and
 * clicks the button a given number of times, choosing the form fields by the look the button has
 * at that moment. Button and Label read the current page with regular expressions.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace CoolButtonDemo.Tests
{
    public class Site : System.IDisposable
    {
        public const string Url = "http://127.0.0.1:18080/Default.aspx";
        private readonly Process process = Process.Start("bash", "-c \"PORT=18080 ../../../../start.sh\"");

        public Site()
        {
            // Each try GETs the page, and the continuation turns a failed request into true, so
            // the loop waits a second and retries, up to 180 times, then stops even if the site
            // never answered.
            for (int i = 0; i < 180 && new HttpClient().GetStringAsync(Url).ContinueWith(t => t.IsFaulted).Result; i++)
            {
                Thread.Sleep(1000);
            }
        }

        public void Dispose()
        {
            // Kill(true) ends the whole process tree, including anything start.sh launched.
            process.Kill(true);
        }
    }

    public class DefaultPageTests : IClassFixture<Site>
    {
        private readonly HttpClient client = new HttpClient();
        private string page;

        /// <summary>
        /// Matches from the opening tag to the end of that line, since . stops at a newline; the
        /// result is empty when the button is absent.
        /// </summary>
        private string Button { get { return Regex.Match(page, "<(a|input) id=\"WccCoolButton1\".*").Value; } }

        private string Label { get { return Regex.Match(page, "lblCurrentButtonStatus\">(.*)</span>").Groups[1].Value; } }

        // Posts the view state with the given names and values, as a browser does.
        private void Post(params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Only view state is carried over, and it is what lets the button's mode survive the
            // postback.
            form["__VIEWSTATE"] = Regex.Match(page, "__VIEWSTATE\" value=\"([^\"]*)").Groups[1].Value;
            // Arguments come in name, value pairs; an odd count makes fields[i + 1] throw.
            for (int i = 0; i < fields.Length; i += 2)
            {
                form[fields[i]] = fields[i + 1];
            }
            page = client.PostAsync(Site.Url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        private void Open(int clicks)
        {
            page = client.GetStringAsync(Site.Url).Result;
            for (int i = 0; i < clicks; i++)
            {
                if (Button.StartsWith("<a"))
                {
                    Post("__EVENTTARGET", "WccCoolButton1");
                }
                else if (Button.Contains("submit"))
                {
                    Post("WccCoolButton1", Regex.Match(Button, "value=\"([^\"]*)").Groups[1].Value);
                }
                else
                {
                    // An image button posts click coordinates under its name plus .x and .y.
                    Post("WccCoolButton1.x", "7", "WccCoolButton1.y", "5");
                }
            }
        }

        [Fact]
        public void OpeningThePageShowsTheFirstLookAndTheLabel()
        {
            Open(0);
            Assert.Contains("__doPostBack(&#39;WccCoolButton1&#39;,&#39;&#39;)\">[Click the Cool Button]", Button);
            Assert.Contains("<span id=\"lblCurrentButtonStatus\"></span>", page);
        }

        [Theory]
        [InlineData(1, "[Normal Decoration Text Mode Button]</a>", "TEXT")]
        [InlineData(2, "&lt;Special Decoration Text Mode Button&gt;</a>", "TEXT")]
        [InlineData(3, "submit\" value=\"Submit Button Mode Button", "BUTTON")]
        [InlineData(4, "image\" src=\"buttonimage.jpg\" alt=\"Image Mode Button", "IMAGE")]
        [InlineData(5, "[Normal Decoration Text Mode Button]</a>", "TEXT")]
        public void EachClickMovesTheButtonToItsNextLook(int clicks, string look, string mode)
        {
            // Clicks 1 and 5 expect the same look, so the looks repeat every four clicks.
            Open(clicks);
            Assert.Contains(look, Button);
            Assert.Equal("The CoolButton Mode is: " + mode, Label);
        }

        [Fact]
        public void APostbackThatClicksNothingKeepsTheImageLookAndTheLabel()
        {
            Open(4);
            Assert.Contains("type=\"image\"", Button);
            string button = Button, label = Label;
            // Posting only view state clicks nothing, so OnLoad finds no .x field and the page
            // should come back unchanged.
            Post();
            Assert.Equal(button, Button);
            Assert.Equal(label, Label);
        }
    }
}
