/*
 * Wraps one HTML page as a string and pulls form data out of it: inputs, hidden fields, textareas,
 * buttons, selects, form actions, links and image sources. Most methods run a fresh HtmlParser
 * over sHTML and either return lists or strings, or append McHtmlNVCitem entries to the shared
 * mcHtmlNVC collection, which the SetValue methods then edit in place. MyParseGetCategories
 * instead drives a live WebBrowser through the login, type, area and category pages, waiting on
 * the Loaded flag for each page.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace ZentaNor.App_Code
{
    public class McHtmlPage
    {
        public string sHTML;
        public string sFormAction;
        public McHtmlNVC mcHtmlNVC;
        /// <summary>
        /// Set true when the browser finishes a document and false when it starts navigating;
        /// MyParseGetCategories spins on it to wait for each page.
        /// </summary>
        public bool Loaded;

        public McHtmlPage()
        {
            this.sHTML = string.Empty;
            this.sFormAction = string.Empty;
            this.mcHtmlNVC = new McHtmlNVC();
        }
        /// <summary>
        /// Leaves sFormAction null, whereas the parameterless constructor sets it to an empty
        /// string.
        /// </summary>
        public McHtmlPage(string HTML_PAGE)
        {
            this.sHTML = HTML_PAGE;
            this.mcHtmlNVC = new McHtmlNVC();
        }

        /// <summary>
        /// Collect all "hidden" params from current page 
        /// </summary>
        public void GetAllHiddens()
        {
            HtmlTag tag;
            HtmlParser parser = new HtmlParser(this.sHTML);

            // Adds every input of type hidden except the recaptcha_response_field input and inputs
            // whose value is add, keyed by name with a max length of -1. An exception for one tag
            // is logged and scanning continues with the next input.
            while (parser.ParseNext("input", out tag))
            {
                try
                {
                    if (tag.Attributes["type"] == "hidden"
                        && tag.Attributes["name"] != "recaptcha_response_field"
                        && tag.Attributes["value"] != "add")
                    {
                        this.mcHtmlNVC.Add(
                            new McHtmlNVCitem("", tag.Attributes["name"], tag.Attributes["value"], -1)
                            );
                    }
                }
                catch (Exception ex)
                {
                    LogController.AddError(ex);
                }
            }
        }
        /// <summary>
        /// Must run on a thread with a message loop: each wait pumps messages with
        /// Application.DoEvents until Loaded becomes true, and without that pumping the browser
        /// events that set Loaded would not be raised.
        /// </summary>
        public void MyParseGetCategories(string type, string url, string login, string password, string region, KeyValueCollection mcNVCcategories)
        {
            WebBrowser myWebBrowser = new WebBrowser();
            myWebBrowser.ScriptErrorsSuppressed = true;
            myWebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.wb_DocumentCompleted);
            myWebBrowser.Navigating += new WebBrowserNavigatingEventHandler(this.wb_Navigating);
            myWebBrowser.Navigate(url);
            while (!Loaded) { Application.DoEvents(); }
            // When the first page is the login page, the email and password boxes are filled and
            // the first button on the page is clicked to submit them.
            if (myWebBrowser.Document.Title == "craiglist: account log in")
            {
                myWebBrowser.Document.GetElementById("inputEmailHandl").SetAttribute("value", login);
                myWebBrowser.Document.GetElementById("inputPassword").SetAttribute("value", password);
                // Loaded stays true until Navigating is raised, so it is cleared here for the wait below.
                Loaded = false;
                myWebBrowser.Document.GetElementsByTagName("button")[0].InvokeMember("click");
                while(!Loaded) { Application.DoEvents(); }
            }
            HtmlAgilityPack.HtmlDocument htmlDoc = new HtmlAgilityPack.HtmlDocument();
            htmlDoc.LoadHtml(myWebBrowser.DocumentText);
            // Finds the position of the first input whose value attribute equals type, in the
            // order HtmlAgilityPack lists them. The same position is then used in the live DOM's
            // input list, so both orders must agree. With no match, i ends at nodes.Count and
            // nothing is clicked.
            HtmlAgilityPack.HtmlNodeCollection nodes = htmlDoc.DocumentNode.SelectNodes("//input");
            int i = 0;
            if (nodes != null)
            {
                foreach (HtmlAgilityPack.HtmlNode node in nodes)
                {
                    if (node.GetAttributeValue("value", "") == type)
                        break;
                    i++;
                }
            }
            if (nodes != null && i < nodes.Count)
            {
                Loaded = false;
                myWebBrowser.Document.GetElementsByTagName("input")[i].InvokeMember("click");
            }
            // If no input was clicked, Loaded is still true from the previous page, so this wait
            // returns at once and the checks below see the current page.
            while (!Loaded) { Application.DoEvents(); }
            // On the area page, picks the input whose parent element's text equals region exactly;
            // when none matches, the first input is clicked instead.
            if (myWebBrowser.Document.Title.IndexOf("choose nearest area") > -1)
            {
                htmlDoc.LoadHtml(myWebBrowser.DocumentText);
                nodes = htmlDoc.DocumentNode.SelectNodes("//input");
                i = 0;
                if (nodes != null)
                {
                    foreach (HtmlAgilityPack.HtmlNode node in nodes)
                    {
                        if (node.ParentNode.InnerText == region)
                            break;
                        i++;
                    }
                }
                Loaded = false;
                if (!(i > nodes.Count - 1))
                    myWebBrowser.Document.GetElementsByTagName("input")[i].InvokeMember("click");
                else
                    myWebBrowser.Document.GetElementsByTagName("input")[0].InvokeMember("click");
                while (!Loaded) { Application.DoEvents(); }
            }
            // On the category page, each input becomes an entry whose key is its parent's text and
            // whose value is its value attribute. The entry is added both to mcHtmlNVC and to the
            // caller's collection. The caller's collection receives it through the list's own Add,
            // so its duplicate check is not applied.
            if (myWebBrowser.Document.Title.IndexOf("choose category") > -1)
            {
                htmlDoc.LoadHtml(myWebBrowser.DocumentText);
                nodes = htmlDoc.DocumentNode.SelectNodes("//input");
                if (nodes != null)
                {
                    foreach (HtmlAgilityPack.HtmlNode node in nodes)
                    {
                        mcHtmlNVC.Add(new McHtmlNVCitem("", node.ParentNode.InnerText, node.GetAttributeValue("value", ""), -1));
                        mcNVCcategories.Add(new McHtmlNVCitem("", node.ParentNode.InnerText, node.GetAttributeValue("value", ""), -1));
                    }
                }
            }
            myWebBrowser.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(this.wb_DocumentCompleted); myWebBrowser.Dispose();
        }
        public void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this.Loaded = true;
        }
        void wb_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            this.Loaded = false;
        }
        /// <summary>
        /// КЛАСС ДЛЯ ОТКРЫВАЕМОЙ СТРАНИЦЫ!!
        /// Получает очищенные данные между очищенной первой строкой и очищенной последней строкой
        /// Получает очищенную строку, взятую в скобки из первой и последней строки.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="sFirst"></param>
        /// <param name="sLast"></param>
        /// <returns></returns>
        public string GetTextFromData(string data, string sFirst, string sLast)
        {
            // Returns the text between the first occurrence of sFirst and the first occurrence of
            // sLast after it. It returns an empty string when data is null or empty or either
            // marker is missing. For data a[b]c, sFirst [ and sLast ]: [ is at 1, sData becomes
            // b]c, ] is at 1, and b is returned.
            if (data != null && data != "")
            {
                int iFirst = data.IndexOf(sFirst);
                if (iFirst < 0) return "";
                string sData = data.Remove(0, (iFirst + sFirst.Length));
                int iLast = sData.IndexOf(sLast);
                if (iLast < 0) return "";
                return sData.Remove(iLast, (sData.Length - iLast));
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Метод для получения всех input из строки data, или в случае если он будет пуст из self.sHTML;
        /// Возвращает полученные данные
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetAllInputs(string data) 
        {
            string returnStr = "";
            string html = "";
            HtmlTag tag = null;

            // An empty data argument means the page's own sHTML is parsed.
            if (data != "") { html = data; } else { html = this.sHTML; }
            HtmlParser parser = new HtmlParser(html);
            while (parser.ParseNext("input", out tag)) 
            { 
                // Names and values are URL-encoded with WebUtility.UrlEncode, so an input q with
                // value a b adds q=a+b&. Every input is included, whatever its type.
                returnStr += WebUtility.UrlEncode(tag.Attributes["name"]) + "=" + WebUtility.UrlEncode(tag.Attributes["value"]) + "&";
            }
            if(returnStr != "")
            {
                returnStr = returnStr.Remove(returnStr.Length - 1, 1); // removing last "&"
            }
            return returnStr;
        }

        /// <summary>
        /// Метод для получения всех ссылок на картинки
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllImagesLink()
        {
            List<string> lst = new List<string>();
            HtmlTag tag;
            HtmlParser parser = new HtmlParser(this.sHTML);

            while (parser.ParseNext("img", out tag))
            {
                // Every img adds its src attribute, in page order.
                lst.Add(tag.Attributes["src"]);
            }
            return lst;
        }        
        public string GetFormAction()
        {
            string returnStr = "";
            HtmlTag tag;
            HtmlParser parser = new HtmlParser(this.sHTML);

            // Scans every form, so the result is the action of the last form that has one, or an
            // empty string when none has.
            while (parser.ParseNext("form", out tag))
            {
                // A form without an action keeps the one found before.
                string action;
                if (tag.Attributes.TryGetValue("action", out action)) returnStr = action;
            }
            return returnStr;
        }
        /// <summary>
        /// Название параметра по значению
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public string GetNameByValue(string sValue)
        {
            HtmlTag tag;
            HtmlParser parser = new HtmlParser(this.sHTML);

            while (parser.ParseNext("input", out tag))
            {
                // Matches by substring, so the first input whose value contains sValue anywhere
                // wins; null is returned when none does.
                if (tag.Attributes["value"].IndexOf(sValue) > -1)
                {
                    return tag.Attributes["name"];
                }
            }
            return null;
        }
        /// <summary>
        /// КЛАСС ДЛЯ ОТКРЫВАЕМОЙ СТРАНИЦЫ!!
        /// Сбор всех параметров формы
        /// </summary>
        public void GetAllParams()
        {
            HtmlTag tag = null;
            HtmlParser parser = new HtmlParser(this.sHTML);
            int count = 0;

            /************** INPUT  *******************/
            while (parser.ParseNext("input", out tag))
            {
                string atr;
                bool key_exist = false;

                // Each input gets a fresh item tagged with its tag name. It is added only when it
                // has a non-empty name that contains neither image nor img, so unnamed and
                // image-named inputs are skipped.
                McHtmlNVCitem item = new McHtmlNVCitem();
                item.sTagName = tag.Name;

                // проверка не равно ли null и не равно ли "" атрибут - если нет, то 
                if (tag.Attributes.TryGetValue("name", out atr) && atr != "" && atr.IndexOf("image") == -1 && atr.IndexOf("img") == -1)
                {
                    item.key = atr;
                    key_exist = true;
                }

                //атрибут value
                string sValue;
                // A value containing the text table is stored as empty; a missing value leaves the
                // item's default.
                if (tag.Attributes.TryGetValue("value", out sValue))
                {
                    if (sValue.IndexOf("table") > -1)
                    {
                        item.value = "";
                    }
                    else
                    {
                        item.value = sValue;
                    }
                }

                //maxlenght
                string iMaxlen;
                if (tag.Attributes.TryGetValue("maxlength", out iMaxlen))
                {
                    // maxlength is kept as a number so that SetValueByMaxLen can later find the
                    // field by it.
                    item.iMaxlen = int.Parse(iMaxlen);
                }

                if (key_exist)
                {
                    this.mcHtmlNVC.Add(item);
                    key_exist = false;
                }

                count++;
            }

            tag = null;
            // Each section starts a new parser over the same HTML, because the previous parser has
            // already been run until ParseNext returned false.
            parser = new HtmlParser(this.sHTML);
            /************** TEXTAREA *******************/
            while (parser.ParseNext("textarea", out tag))
            {
                try
                {
                    McHtmlNVCitem item = new McHtmlNVCitem();

                    // Only textareas whose class is exactly req or err are collected. An exception
                    // for one tag, such as one raised when no closing tag follows, is logged and
                    // the next textarea is tried.
                    if (tag.Attributes["class"] == "req" || tag.Attributes["class"] == "err")
                    {
                        item.sTagName = tag.Name;

                        string atr;
                        bool key_exist = false;

                        // проверка не равно ли null и не равно ли "" атрибут - если нет, то 
                        if (tag.Attributes.TryGetValue("name", out atr))
                        {
                            item.key = atr;
                            key_exist = true;
                        }

                        if (key_exist)
                        {
                            // The content is cut out of the raw page: the text from the parser's
                            // position on, minus everything up to the first > and everything from
                            // the first </textarea>. This leaves the markup between the tags
                            // unparsed and not HTML-decoded.
                            string sTextArea = this.sHTML.Remove(0, parser._pos);
                            sTextArea = sTextArea.Remove(0, sTextArea.IndexOf(">") + 1);
                            sTextArea = sTextArea.Remove(sTextArea.IndexOf("</textarea>"), sTextArea.Length - sTextArea.IndexOf("</textarea>"));

                            item.value = sTextArea;

                            mcHtmlNVC.Add(item);
                            key_exist = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogController.AddError(ex);
                }
            }

            tag = null;
            parser = new HtmlParser(this.sHTML);
            /************** BUTTON *******************/
            while (parser.ParseNext("button", out tag))
            {
                // Buttons with a name attribute are added, with their value when present; unlike
                // inputs, an empty name is accepted.
                McHtmlNVCitem item = new McHtmlNVCitem();
                item.sTagName = tag.Name;

                string atr, atr2;
                bool key_exist = false;

                // проверка не равно ли null и не равно ли "" атрибут - если нет, то 
                if (tag.Attributes.TryGetValue("name", out atr))
                {
                    item.key = atr;
                    key_exist = true;
                }

                if (key_exist)
                {
                    if (tag.Attributes.TryGetValue("value", out atr2))
                    {
                        item.value = atr2;
                    }
                    mcHtmlNVC.Add(item);
                    key_exist = false;
                }
            }

            tag = null;
            parser = new HtmlParser(this.sHTML);
            /************** DROP-DOWN LISTS *******************/
            while (parser.ParseNext("select", out tag))
            {
                // Selects are handled like buttons: the value comes from a value attribute on the
                // select tag itself, so options are not read.
                McHtmlNVCitem item = new McHtmlNVCitem();
                item.sTagName = tag.Name;

                string atr, atr2;
                bool key_exist = false;

                // проверка не равно ли null и не равно ли "" атрибут - если нет, то 
                if (tag.Attributes.TryGetValue("name", out atr))
                {
                    item.key = atr;
                    key_exist = true;
                }

                if (key_exist)
                {
                    if (tag.Attributes.TryGetValue("value", out atr2))
                    {
                        item.value = atr2;
                    }
                    mcHtmlNVC.Add(item);
                    key_exist = false;
                }
            }
        } // GetALLparams()

        public List<string> GetAllForms()
        {
            // Each entry is the page text from the parser's position at a form tag up to, but not
            // including, the next </form>.
            List<string> returnList = new List<string>();
            HtmlParser parser = new HtmlParser(this.sHTML);
            HtmlTag tag;

            while (parser.ParseNext("form", out tag))
            {
                // removing all text up to the current <form> tag
                string data = this.sHTML.Remove(0, parser._pos);
                // removing all text after </form> tag
                data = data.Remove(data.IndexOf("</form>"), (data.Length - data.IndexOf("</form>")));
                returnList.Add(data);
            }
            return returnList;
        }

        /// <summary>
        /// Возвращает список строк, со всеми параметрами, которые заданы в атрибуте href3d
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllLinks3D()
        {
            List<string> returnList = new List<string>();
            HtmlParser parser = new HtmlParser(this.sHTML);
            HtmlTag tag;

            while (parser.ParseNext("a", out tag))
            {
                // Concatenates the names, not the values, of every attribute on each a tag and
                // then removes each href3D occurrence, so a tag whose only attribute is named
                // href3Dabc yields abc.
                string hrefData = "";
                foreach (KeyValuePair<string, string> pair in tag.Attributes)
                {
                    hrefData += pair.Key;
                }

                hrefData = hrefData.Replace("href3D", "");
                returnList.Add(hrefData);
            }
            return returnList;
        }

        public List<string> GetAllLinks()
        {
            HtmlParser parser = new HtmlParser(this.sHTML);
            HtmlTag tag;            
            List<string> returnList = new List<string>();

            while (parser.ParseNext("a", out tag))
            {
                // Adds href for every a tag, in page order.
                returnList.Add(tag.Attributes["href"]);
            }
            return returnList;
        }
        /// <summary>
        /// Метод - возвращает значения атрибутов всех ссылок
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllLinksValues()
        {
            List<string> returnValues = new List<string>();
            HtmlParser parser = new HtmlParser(this.sHTML);
            HtmlTag tag;

            while (parser.ParseNext("a", out tag))
            {
                string value = "";
                // Concatenates every attribute value of the tag with no separator, in the order
                // the attributes are enumerated.
                foreach (KeyValuePair<string, string> pair in tag.Attributes)
                {
                    value += pair.Value;
                }
                returnValues.Add(value);
            }            
            return returnValues;
        }
        public void SetValueByMaxLen(int MaxLen, string Data)
        {
            for (int i = 0; i < this.mcHtmlNVC.Count; i++)
            {
                // Sets the value on every collected field whose maximum length equals MaxLen, not
                // just the first.
                if (this.mcHtmlNVC[i].iMaxlen == MaxLen)
                {
                    this.mcHtmlNVC[i].value = Data;
                }
            }
        }
        /// <summary>
        /// Устанавливает значение в Textarea (тело объявления adBody)
        /// </summary>
        /// <param name="value"></param>
        public void SetValueForTextArea(string value)
        {
            for (int i = 0; i < this.mcHtmlNVC.Count; i++)
            {
                // Matches on tag name, so every collected textarea receives the value.
                if (this.mcHtmlNVC[i].sTagName == "textarea")
                {
                    this.mcHtmlNVC[i].value = value;
                }
            }
        }
        /// <summary>
        /// Устанавливает значение в любое поле, название которого передал пользователь
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void SetValueForField(string name, string value)
        {
            for (int i = 0; i < this.mcHtmlNVC.Count; i++)
            {
                // Only the first field whose key equals name is changed.
                if (this.mcHtmlNVC[i].key.Equals(name))
                {
                    this.mcHtmlNVC[i].value = value;
                    break;
                }
            }
        }
    }
}
