/*
 * Holds the available posting types as a KeyValueCollection. LoadTypesFromJson replaces its
 * contents with one item per top-level property of a JSON object.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace ZentaNor.App_Code
{
    [Serializable]
    public class PostingTypes
    {
        public KeyValueCollection allPostingTypes;
        private string fileName = ApplicationSettings.ApplicationPath_Types;

        public PostingTypes()
        {
            allPostingTypes = new KeyValueCollection();
        }

        public void LoadTypesFromJson(string JsonString)
        {
            // The clear runs first so a reload replaces the list. JObject.Parse throws on text
            // that is not a JSON object, after the list is already empty.
            allPostingTypes.Clear();
            foreach (KeyValuePair<string, JToken> elem in JObject.Parse(JsonString))
            {
                KeyValueCollectionItem type = new KeyValueCollectionItem();
                // For a string property this is the bare text, while nested objects or arrays
                // become their JSON text.
                type.value = elem.Value.ToString();
                type.key = elem.Key;
                allPostingTypes.Add(type);
            }
        }
    }
}
