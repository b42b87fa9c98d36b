using System;
using System.Collections.Generic;

namespace ZentaNor.App_Code
{
    /// <summary>
    /// Form fields of a page: tag name, name (key), value and maxlength (-1 for none).
    /// </summary>
    [Serializable]
    public class McHtmlNVCitem : KeyValueCollectionItem
    {
        public string sTagName = string.Empty;
        public int iMaxlen = -1;

        public McHtmlNVCitem()
        {
        }

        public McHtmlNVCitem(string sTagName, string key, string value, int iMaxlen)
            : base(key, value)
        {
            this.sTagName = sTagName;
            this.iMaxlen = iMaxlen;
        }
    }

    [Serializable]
    public class McHtmlNVC : List<McHtmlNVCitem>
    {
    }
}
