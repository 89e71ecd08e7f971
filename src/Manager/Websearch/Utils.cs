/*
 * Static helpers for fetching web content and cleaning the text it returns. Two loaders request a
 * URL with a 10-second timeout and return the body as a string or as a parsed XmlDocument; any
 * failure becomes an Exception carrying the localized ErrorTimeout message. The remaining methods
 * work on strings alone: they decode a few HTML entities and line breaks, extract the text from
 * the first link or bold tag, join a collection with a separator, percent-encode per RFC 3986 and
 * test whether a string collection holds any value.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Text;
using MediaBase.Data.Structure;
using System.Xml;
using System.Net;
using WPFLocalizeExtension.Extensions;

namespace MediaBase.Manager.Websearch
{
    public static class Utils
    {
        /// <summary>
        /// Reads the given url to a string, throws an exception if an error occured
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string ReadURLToString(string url)
        {
            WebResponse webResponse = null;
            try
            {
                WebRequest myRequest = WebRequest.Create(url);
                // The timeout is in milliseconds, so 10000 allows 10 seconds.
                myRequest.Timeout = 10000;
                // Replaces the default proxy setting with a new, empty WebProxy.
                myRequest.Proxy = new WebProxy();
                webResponse = myRequest.GetResponse();
                Stream webStream = webResponse.GetResponseStream();
                string content;
                // StreamReader decodes as UTF-8 unless the body starts with a byte order mark; any
                // charset given in the response headers is not consulted.
                StreamReader sr = new StreamReader(webStream);
                content = sr.ReadToEnd();
                sr.Close();
                webStream.Close();
                return content;
            }
            catch
            {
                string error = string.Empty;
                LocTextExtension loc = new LocTextExtension("MediaBase:Language:ErrorTimeout");
                loc.ResolveLocalizedValue(out error);
                throw new Exception(error);
            }
            finally
            {
                // The finally block closes the response on both the success path and the error
                // path, after the return value has been read.
                if (webResponse != null)
                {
                    webResponse.Close();
                }
            }
        }
        /// <summary>
        /// Reads the given url to a XMLDocument, throws an exception if an error occured
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static XmlDocument ReadURLToXML(string url)
        {
            XmlDocument myXML = new XmlDocument();
            WebResponse webResponse = null;
            try
            {
                WebRequest myRequest = WebRequest.Create(url);
                myRequest.Timeout = 10000;
                myRequest.Proxy = new WebProxy();
                webResponse = myRequest.GetResponse();
                // Load parses the whole stream, so malformed XML also ends in the catch block and
                // surfaces as the ErrorTimeout message.
                myXML.Load(webResponse.GetResponseStream());
            }
            catch
            {
                string error = string.Empty;
                LocTextExtension loc = new LocTextExtension("MediaBase:Language:ErrorTimeout");
                loc.ResolveLocalizedValue(out error);
                throw new Exception(error);
            }
            finally
            {
                if (webResponse != null)
                {
                    webResponse.Close();
                }
            }
            return myXML;
        }
        /// <summary>
        /// Removes the HTML-Code from a string
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string ParseHTMLtoText(string html)
        {
            // Each replacement is a literal, case-sensitive substitution applied in sequence.
            // Other tags and entities, and case variants such as "<BR>", pass through unchanged.
            if (html == null) return null;
            html = html.Replace("&nbsp;", " ");
            html = html.Replace("<br>", Environment.NewLine);
            html = html.Replace("<br/>", Environment.NewLine);
            html = html.Replace("<br />", Environment.NewLine);
            html = html.Replace("</br>", Environment.NewLine);
            // &quot; is handled before &amp;, so "&amp;quot;" ends up as "&quot;" rather than a
            // quote mark.
            html = html.Replace("&quot;", "\"");
            html = html.Replace("&amp;", "&");
            // Because &amp; is decoded first, the replacements chain: "&amp;lt;" turns into "&lt;"
            // and then into "<".
            html = html.Replace("&lt;", "<");
            html = html.Replace("&gt;", ">");
            html = html.Replace("&copy;", "(c)");
            html = html.Replace("&Ouml;", "Ö");
            html = html.Replace("&ouml;", "ö");
            html = html.Replace("&Uuml;", "Ü");
            html = html.Replace("&uuml;", "ü");
            html = html.Replace("&Auml;", "Ä");
            html = html.Replace("&auml;", "ä");
            // Trimming comes last, so spaces from &nbsp; and newlines from <br> at either end are
            // removed too.
            html = html.Trim();
            return html;
        }
        /// <summary>
        /// Returns a string based on the content and the given seperator
        /// </summary>
        /// <param name="content"></param>
        /// <param name="seperator"></param>
        /// <returns></returns>
        public static string CreateSeperatedString(ObservableCollection<string> content, string seperator)
        {
            string ret = string.Empty;
            foreach (string item in content)
            {
                // Items that are empty or whitespace only are skipped; a null item throws
                // NullReferenceException on Trim.
                if (item.Trim() != string.Empty)
                {
                    ret += item + seperator + " ";
                }
            }
            ret = ret.Trim();
            if (ret.Length > 0)
            {
                // Removes the trailing separator. For example, with "," and items "a", " ", "b",
                // ret becomes "a, b, ", trims to "a, b,", and cutting one character gives "a, b".
                ret = ret.Substring(0, ret.Length - (seperator.Length));
            }
            ret = ret.Trim();
            return ret;
        }
        /// <summary>
        /// Removes the links HTML-Tag from a string
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string RemoveLinks(string content)
        {
            // The pattern matches "<a", one or more whitespace characters, then href="…" with no
            // whitespace in the value, then ">". Only the text between the first such tag and the
            // next "</a>" is kept, so 'x <a href="u">Name</a> y' becomes "Name". Content with no
            // matching tag is returned unchanged.
            Regex match = new Regex("<a(\\s)+href=\"(\\S)*\">");
            if (match.IsMatch(content))
            {
                Match m = match.Match(content);
                content = content.Substring(m.Index + m.Length);
                content = content.Trim();
                match = new Regex("</a>");
                m = match.Match(content);
                // If no "</a>" follows, the failed match has Index 0 and the result is an empty
                // string.
                content = content.Substring(0, m.Index);
            }
            return content;
        }
        /// <summary>
        /// Removes the bold HTML-Tag from the given string
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string RemoveBold(string content)
        {
            // Works like RemoveLinks: 'x <b>Bold</b> y' becomes "Bold". Without a closing "</b>",
            // the failed match has Index 0 and the result is empty.
            Regex match = new Regex("<b>");
            if (match.IsMatch(content))
            {
                Match m = match.Match(content);
                content = content.Substring(m.Index + m.Length);
                content = content.Trim();
                match = new Regex("</b>");
                m = match.Match(content);
                content = content.Substring(0, m.Index);
            }
            return content;
        }
        /// <summary>
        /// Percent encode string.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string PercentEncodeRfc3986(string str)
        {
            str = HttpUtility.UrlEncode(str, Encoding.UTF8);
            // This maps UrlEncode output to RFC 3986 form. A "+" left after UrlEncode can only
            // come from a space, because a literal plus is already encoded, so "a b(c)" becomes
            // "a%20b%28c%29". Any of the listed characters that UrlEncode leaves literal are
            // encoded.
            str = str.Replace("'", "%27").Replace("(", "%28").Replace(")", "%29").Replace("*", "%2A").Replace("!", "%21").Replace("~", "%7e").Replace("+", "%20");
            StringBuilder sbuilder = new StringBuilder(str);

            // UrlEncode writes lowercase hex, so each escape that has a letter in either digit is
            // uppercased: "%c3%a9" becomes "%C3%A9" and "%7e" becomes "%7E". Every '%' in the
            // string starts a three-character escape, so i + 2 stays in range.
            for (int i = 0; i < sbuilder.Length; i++)
            {
                if (sbuilder[i] == '%')
                    if (Char.IsLetter(sbuilder[i + 1]) || Char.IsLetter(sbuilder[i + 2]))
                    {
                        sbuilder[i + 1] = Char.ToUpper(sbuilder[i + 1]);
                        sbuilder[i + 2] = Char.ToUpper(sbuilder[i + 2]);
                    }
            }
            return sbuilder.ToString();
        }
        /// <summary>
        /// Returns bool if an ObservableCollection is empty or not
        /// </summary>
        /// <param name="oc"></param>
        /// <returns></returns>
        public static bool isCollectionEmpty(ObservableCollection<string> oc)
        {
            // A null collection counts as empty, and so does any collection whose members are all
            // null or at most one character long. For example, ["", "x"] gives true and ["ab"]
            // gives false.
            bool ret = true;
            if (oc != null)
            {
                foreach (string member in oc)
                {
                    if (member != null && member.Length > 1)
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }
    }
}
