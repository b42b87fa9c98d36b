using System.Drawing;

namespace ZentaNor.Properties
{
    internal class Resources
    {
        /// <summary>
        /// The placeholder picture of the grid's "Image" column (embedded Properties\craigslist_logo.png).
        /// </summary>
        internal static Bitmap craigslist_logo
        {
            get
            {
                using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("ZentaNor.Properties.craigslist_logo.png"))
                using (var image = Image.FromStream(stream))
                {
                    return new Bitmap(image);
                }
            }
        }
    }
}
