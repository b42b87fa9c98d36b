/*
 * Replaces the category list with the top-level properties of a JSON object, each property name as
 * key and its value's text as value.
 */
using System.Windows.Threading;
using Newtonsoft.Json.Linq;

namespace ZentaNor.App_Code
{
    public class PostingCategories
    {
        public KeyValueCollection allPostingCategories;
        string fileName = ApplicationSettings.ApplicationPath_Category;

        public PostingCategories() 
        { 
            this.allPostingCategories = new KeyValueCollection();
        }
        
        public void LoadCategoriesFromJson(string JsonString)
        {
            allPostingCategories.Clear();

            // Parsing runs after the clear, so invalid JSON throws and leaves the list empty.
            // Items go through List.Add, so the duplicate check of KeyValueCollection.Add(string,
            // string) is skipped.
            JObject obj = JObject.Parse(JsonString);
            foreach (var item in obj)
            {
                KeyValueCollectionItem category = new KeyValueCollectionItem();
                category.value = item.Value.ToString();
                category.key = item.Key;
                allPostingCategories.Add(category);
            }
        }
    }
}
