// STAND-IN for the browser ActiveX control (AxSHDocVw.AxWebBrowser), a renderer that Mono cannot
// host. It shows a page's text, its links and its forms as plain controls; choosing a link or
// submitting a form raises BeforeNavigate2 with the URL (and the form's data for a POST), as the
// browser does, and leaves it to the handler what is shown next.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxSHDocVw
{
    public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object sender, DWebBrowserEvents2_BeforeNavigate2Event e);

    /// <summary>
    /// A navigation about to happen: its URL, and the posted bytes of a form POST (else null).
    /// </summary>
    public class DWebBrowserEvents2_BeforeNavigate2Event
    {
        /// <summary>
        /// The real event arguments also carry a cancel flag, flags, headers, the target frame and
        /// the dispatch object; this stub has only the URL and the posted data.
        /// </summary>
        public object uRL;
        public object postData;

        public DWebBrowserEvents2_BeforeNavigate2Event(object uRL, object postData)
        {
            this.uRL = uRL;
            this.postData = postData;
        }
    }

    public class AxWebBrowser : Control, ISupportInitialize
    {
        private static readonly Regex Token = new Regex(@"<(?<close>/)?(?<tag>[a-zA-Z0-9]+)(?<attrs>[^>]*)>|(?<text>[^<]+)", RegexOptions.Singleline);
        private static readonly Regex Attribute = new Regex(@"(?<name>[\w-]+)\s*=\s*(?:""(?<value>[^""]*)""|'(?<value>[^']*)'|(?<value>[^\s>]+))");

        private readonly FlowLayoutPanel m_page = new FlowLayoutPanel();

        public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;

        public AxWebBrowser()
        {
            m_page.Dock = DockStyle.Fill;
            m_page.FlowDirection = FlowDirection.TopDown;
            m_page.WrapContents = false;
            m_page.AutoScroll = true;
            m_page.BackColor = Color.White;
            Controls.Add(m_page);
        }

        /// <summary>
        /// The control's saved state; the stand-in keeps none.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Shows the local page at url (a path or a file: URL).
        /// </summary>
        public void Navigate(string url)
        {
            // Only a local file is read here, and it is shown as plain labels, links and text
            // boxes. The real control loads any URL, renders the full page and raises
            // BeforeNavigate2 for this call as well, which this stub does not do.
            string path = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
            Show(File.ReadAllText(path));
        }

        private void Show(string html)
        {
            m_page.SuspendLayout();
            while (m_page.Controls.Count > 0)
            {
                m_page.Controls[0].Dispose();
            }
            PageForm form = null;
            string link = null;
            html = Regex.Replace(html, @"<(script|style|title)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            foreach (Match token in Token.Matches(html))
            {
                if (token.Groups["text"].Success)
                {
                    string text = WebUtility.HtmlDecode(Regex.Replace(token.Value, @"\s+", " ")).Trim();
                    if (text.Length > 0)
                    {
                        Add(link == null ? new Label { Text = text } : Link(text, link));
                    }
                    continue;
                }
                string tag = token.Groups["tag"].Value.ToLowerInvariant();
                bool close = token.Groups["close"].Success;
                Dictionary<string, string> attrs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (Match a in Attribute.Matches(token.Groups["attrs"].Value))
                {
                    attrs[a.Groups["name"].Value] = WebUtility.HtmlDecode(a.Groups["value"].Value);
                }
                string value;
                if (tag == "a")
                {
                    link = !close && attrs.TryGetValue("href", out value) ? value : null;
                }
                else if (tag == "form")
                {
                    form = close ? null : new PageForm(this, attrs);
                }
                else if (tag == "input" && form != null)
                {
                    Add(form.Input(attrs));
                }
            }
            m_page.ResumeLayout();
        }

        private void Add(Control control)
        {
            if (control != null)
            {
                control.AutoSize = true;
                m_page.Controls.Add(control);
            }
        }

        private LinkLabel Link(string text, string href)
        {
            LinkLabel label = new LinkLabel { Text = text };
            label.LinkClicked += delegate { Raise(href, null); };
            return label;
        }

        private void Raise(string url, byte[] postData)
        {
            DWebBrowserEvents2_BeforeNavigate2EventHandler handler = BeforeNavigate2;
            if (handler != null)
            {
                // Nothing is loaded after the handler returns, whereas the real control goes on to
                // navigate unless the handler sets cancel.
                handler(this, new DWebBrowserEvents2_BeforeNavigate2Event(url, postData));
            }
        }

        /// <summary>
        /// One form of the page: its fields and its submit button.
        /// </summary>
        private class PageForm
        {
            private readonly AxWebBrowser m_browser;
            private readonly string m_action;
            private readonly bool m_post;
            private readonly List<KeyValuePair<string, Func<string>>> m_fields = new List<KeyValuePair<string, Func<string>>>();

            public PageForm(AxWebBrowser browser, Dictionary<string, string> attrs)
            {
                string value;
                m_browser = browser;
                m_action = attrs.TryGetValue("action", out value) ? value : string.Empty;
                m_post = attrs.TryGetValue("method", out value) && value.Equals("post", StringComparison.OrdinalIgnoreCase);
            }

            public Control Input(Dictionary<string, string> attrs)
            {
                string type, name, value;
                attrs.TryGetValue("type", out type);
                attrs.TryGetValue("name", out name);
                attrs.TryGetValue("value", out value);
                type = (type ?? "text").ToLowerInvariant();
                value = value ?? string.Empty;
                if (type == "submit")
                {
                    Button button = new Button { Text = value.Length > 0 ? value : "Submit", Name = name };
                    button.Click += delegate { Submit(); };
                    return button;
                }
                if (name == null)
                {
                    return null;
                }
                if (type == "hidden")
                {
                    m_fields.Add(new KeyValuePair<string, Func<string>>(name, () => value));
                    return null;
                }
                TextBox box = new TextBox { Name = name, Text = value, Width = 300 };
                if (type == "password")
                {
                    box.PasswordChar = '*';
                }
                m_fields.Add(new KeyValuePair<string, Func<string>>(name, () => box.Text));
                return box;
            }

            private void Submit()
            {
                StringBuilder data = new StringBuilder();
                foreach (KeyValuePair<string, Func<string>> field in m_fields)
                {
                    data.Append(data.Length > 0 ? "&" : "").Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value()));
                }
                if (m_post)
                {
                    m_browser.Raise(m_action, Encoding.UTF8.GetBytes(data.ToString()));
                }
                else
                {
                    m_browser.Raise(m_action + (m_action.Contains("?") ? "&" : "?") + data, null);
                }
            }
        }
    }
}
