/*
 * Holds string key/value pairs in a list that can reject exact duplicates, find an entry by key
 * and render the pairs as a query-style string. Each item formats itself as key=value for that
 * rendering, while ToString yields only the value.
 */
using System;
using System.Collections.Generic;

namespace ZentaNor.App_Code
{
    [Serializable]
    public class KeyValueCollectionItem
    {
        public string key = String.Empty;
        public string value = string.Empty;

        public KeyValueCollectionItem()
        {
            this.key = string.Empty;
            this.value = string.Empty;
        }
        public KeyValueCollectionItem(string KEY, string VALUE)
        {
            this.key = KEY;
            this.value = VALUE;
        }
        public string Show
        {
            get
            {
                return this.key + "=" + this.value;
            }
        }
        /// <summary>
        /// Returns only the value, so anything that shows the item through ToString displays the
        /// value without its key.
        /// </summary>
        public override string ToString()
        {
            return this.value;
        }
    }

    [Serializable]
    public class KeyValueCollection : List<KeyValueCollectionItem>
    {
        public KeyValueCollection()
            : base()
        {
        }
        /// <summary>
        /// Добавляет объект в список только после того как удостоверился, что такого объекта в списке не существует
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public bool Add(string key, string value)
        {
            // A pair is rejected only when both key and value match an existing non-null item. The
            // same key with another value is added as a new entry, so a key can occur more than
            // once. Returns true when the pair was added.
            KeyValueCollectionItem NEW_ITEM = new KeyValueCollectionItem(key, value);
            if (!this.Exists(item => item != null && item.key == NEW_ITEM.key && item.value == NEW_ITEM.value))
            {
                base.Add(NEW_ITEM);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Linear scan that returns the first item whose key is equal, or null when none matches.
        /// </summary>
        public KeyValueCollectionItem GetItemByKey(string KEY)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].key == KEY)
                {
                    return this[i];
                }
            }
            return null;
        }
        public KeyValueCollectionItem ShowItem(int index)
        {
            // Returns a new item with the same key and value, so changing it does not change the
            // stored entry.
            return new KeyValueCollectionItem(this[index].key, this[index].value);
        }
        public string ShowParametrs()
        {
            if (this != null)
            {
                string returnValue = string.Empty;
                // Joins each item's key=value with & between items and none after the last, so
                // items (a,1) and (b,2) give a=1&b=2 and an empty list gives an empty string. Keys
                // and values are not encoded.
                for (int i = 0; i < this.Count; i++)
                {
                    string current = this[i].Show;
                    if (i != this.Count - 1)
                    {
                        current += "&";
                    }
                    returnValue += current;
                }
                return returnValue;
            }
            return string.Empty;
        }
    }
}
