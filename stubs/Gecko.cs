// Stands in for GeckoFX (Gecko.Xpcom, GeckoWebBrowser; GMapDirect's other map browser over
// xulrunner), a Windows-only engine that no package serves. No engine renders or runs the page
// here: the control keeps the HTML it loads, and GetElementById finds the element in that HTML.
using System.Windows.Forms;

namespace Gecko
{
    public static class Xpcom
    {
        // There is no xulrunner to load from the folder.
        public static void Initialize(string binDirectory)
        {
        }
    }

    public class GeckoElement
    {
        public string TextContent { get; internal set; }
    }

    public class GeckoDocument
    {
        private string html;

        internal GeckoDocument(string html)
        {
            this.html = html ?? "";
        }

        public GeckoElement GetElementById(string id)
        {
            string text = WebKit.DOM.Document.ElementText(html, id);
            return text == null ? null : new GeckoElement { TextContent = text };
        }
    }

    public class GeckoWebBrowser : Control
    {
        public GeckoDocument Document { get; private set; }

        public void LoadHtml(string html)
        {
            Document = new GeckoDocument(html);
        }
    }
}
