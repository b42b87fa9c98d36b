/*
 * A small forward-only tag scanner for McHtmlPage: finds the start tags of one name and reads their
 * attributes (quoted or bare values, entities decoded). Comments and the text of script and style
 * elements are skipped.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace ZentaNor.App_Code
{
    public class HtmlTag
    {
        /// <summary>
        /// Lower case, e.g. "input".
        /// </summary>
        public string Name;
        /// <summary>
        /// Names compare case-insensitively; an attribute without a value has "".
        /// </summary>
        public Dictionary<string, string> Attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    public class HtmlParser
    {
        private string html;
        private int next;
        /// <summary>
        /// Index of the '<' of the tag found last.
        /// </summary>
        public int _pos;

        public HtmlParser(string html)
        {
            this.html = html ?? string.Empty;
        }

        /// <summary>
        /// Moves to the next start tag named tagName; false when there is none.
        /// </summary>
        public bool ParseNext(string tagName, out HtmlTag tag)
        {
            tag = null;
            while (true)
            {
                int start = html.IndexOf('<', next);
                if (start < 0)
                {
                    next = html.Length;
                    return false;
                }
                if (string.CompareOrdinal(html, start, "<!--", 0, 4) == 0)
                {
                    int end = html.IndexOf("-->", start + 4, StringComparison.Ordinal);
                    next = end < 0 ? html.Length : end + 3;
                    continue;
                }
                next = start + 1;
                string name = ReadName(false);
                if (name.Length == 0)
                {
                    continue;
                }
                HtmlTag current = new HtmlTag { Name = name.ToLowerInvariant() };
                ReadAttributes(current);
                if (current.Name.Equals(tagName, StringComparison.OrdinalIgnoreCase))
                {
                    _pos = start;
                    tag = current;
                    return true;
                }
                if (current.Name == "script" || current.Name == "style")
                {
                    int end = html.IndexOf("</" + current.Name, next, StringComparison.OrdinalIgnoreCase);
                    next = end < 0 ? html.Length : end;
                }
            }
        }

        /// <summary>
        /// A tag name ("" when the '<' starts no tag) or an attribute name.
        /// </summary>
        private string ReadName(bool attribute)
        {
            int start = next;
            while (next < html.Length)
            {
                char c = html[next];
                if (char.IsWhiteSpace(c) || c == '>' || c == '/' || attribute && c == '=')
                {
                    break;
                }
                if (!attribute && !char.IsLetterOrDigit(c) && c != '-' && c != ':' && c != '_')
                {
                    return string.Empty;
                }
                next++;
            }
            return html.Substring(start, next - start);
        }

        /// <summary>
        /// Reads up to and past the '>' that ends the tag; the first of repeated names wins.
        /// </summary>
        private void ReadAttributes(HtmlTag tag)
        {
            while (true)
            {
                SkipWhiteSpace();
                if (next >= html.Length)
                {
                    return;
                }
                if (html[next] == '>')
                {
                    next++;
                    return;
                }
                if (html[next] == '/')
                {
                    next++;
                    continue;
                }
                string name = ReadName(true);
                string value = string.Empty;
                SkipWhiteSpace();
                if (next < html.Length && html[next] == '=')
                {
                    next++;
                    SkipWhiteSpace();
                    value = ReadValue();
                }
                if (!tag.Attributes.ContainsKey(name))
                {
                    tag.Attributes.Add(name, value);
                }
            }
        }

        private string ReadValue()
        {
            if (next >= html.Length)
            {
                return string.Empty;
            }
            int start;
            char quote = html[next];
            if (quote == '"' || quote == '\'')
            {
                start = ++next;
                int end = html.IndexOf(quote, start);
                next = end < 0 ? html.Length : end + 1;
                return WebUtility.HtmlDecode(html.Substring(start, (end < 0 ? html.Length : end) - start));
            }
            start = next;
            while (next < html.Length && !char.IsWhiteSpace(html[next]) && html[next] != '>')
            {
                next++;
            }
            return WebUtility.HtmlDecode(html.Substring(start, next - start));
        }

        private void SkipWhiteSpace()
        {
            while (next < html.Length && char.IsWhiteSpace(html[next]))
            {
                next++;
            }
        }
    }
}
