// Stands in for WebKit.NET (WebKit.WebKitBrowser and WebKit.DOM, GMapDirect's map browser), a
// Windows-only engine that no package serves. No engine renders or runs the page here: the
// control keeps the HTML it is given, and GetElementById finds the element in that HTML.
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WebKit
{
    public class WebKitBrowser : Control
    {
        public DOM.Document Document { get; private set; }

        public string DocumentText
        {
            get { return Document == null ? "" : Document.Html; }
            set { Document = new DOM.Document(value); }
        }
    }
}

namespace WebKit.DOM
{
    public class Node
    {
        public string TextContent { get; internal set; }
    }

    public class Document
    {
        internal string Html;

        internal Document(string html)
        {
            Html = html ?? "";
        }

        public Node GetElementById(string id)
        {
            string text = ElementText(Html, id);
            return text == null ? null : new Node { TextContent = text };
        }

        /// <summary>The text inside the element with this id (its tags dropped), or null.</summary>
        internal static string ElementText(string html, string id)
        {
            Match open = Regex.Match(html, "<([A-Za-z][A-Za-z0-9]*)\\b[^>]*\\bid\\s*=\\s*[\"']?" + Regex.Escape(id) + "[\"'\\s>]", RegexOptions.IgnoreCase);
            if (!open.Success) return null;
            int start = html.IndexOf('>', open.Index) + 1, depth = 1, end = html.Length;
            Regex tag = new Regex("<(/?)" + open.Groups[1].Value + "\\b[^>]*>", RegexOptions.IgnoreCase);
            for (Match m = tag.Match(html, start); m.Success; m = m.NextMatch())
            {
                depth += m.Groups[1].Value.Length == 0 ? 1 : -1;
                if (depth == 0) { end = m.Index; break; }
            }
            return WebUtility.HtmlDecode(Regex.Replace(html.Substring(start, end - start), "<[^>]*>", ""));
        }
    }
}
