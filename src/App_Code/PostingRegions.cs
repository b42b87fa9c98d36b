/*
 * Describes posting regions, loads them from a remote XML list, stores them in a local XML file
 * and looks them up. LoadRegions fetches the XML with HttpProtocol and passes it to
 * LoadRegionsFromXML, which streams through it and appends one PostingRegion per region element.
 * Save and Restore write and read the whole list with XmlSerializer at
 * ApplicationSettings.ApplicationPath_Regions, and each tries the same path without ".xml" when
 * its first attempt throws. The lookup methods scan the list in order and return a default region
 * or an empty string when nothing matches.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ZentaNor.App_Code
{
    [Serializable]
    public class PostingRegion
    {

        /// <summary>
        /// The default constructor sets -1, which stays when a region in the XML has no id element.
        /// </summary>
        public int id;
        public string state;
        public string city;
        public string cl_id;
        public string full_name;
        public string subarea;
        public int subarea_index;
        public string hood;
        public string domain;
        public int hood_index;
        /// <summary>
        /// LoadRegionsFromXML never sets cntUse or isChecked, so loaded regions start with 0 and
        /// false.
        /// </summary>
        public int cntUse;
        public bool isChecked;

        public PostingRegion()
        {
            id = -1;
            state = String.Empty;
            city = String.Empty;
            cl_id = String.Empty;
            full_name = String.Empty;
            subarea = String.Empty;
            subarea_index = 0;
            hood = String.Empty;
            domain = String.Empty;
            hood_index = 0;
            cntUse = 0;
            isChecked = false;
        }

        public PostingRegion(int ID, string STATE, string CITY, string CL_ID, string FULL_NAME, string SUBAREA, int SUBAREA_INDEX, string HOOD, string DOMAIN, int HOOD_INDEX, int CNT_USE, bool IS_CHECKED)
        {
            id = ID;
            state = STATE;
            city = CITY;
            cl_id = CL_ID;
            full_name = FULL_NAME;
            subarea = SUBAREA;
            subarea_index = SUBAREA_INDEX;
            hood = HOOD;
            domain = DOMAIN;
            hood_index = HOOD_INDEX;
            cntUse = CNT_USE;
            isChecked = IS_CHECKED;
        }

        /// <summary>
        /// Anything that shows a region as text shows its full_name.
        /// </summary>
        public override string ToString()
        {
            return full_name;
        }

    }

    [Serializable]
    public class PostingRegions : List<PostingRegion>
    {

        /// <summary>
        /// Returns false only when GetRequest gives null. The list is appended to without being
        /// cleared first.
        /// </summary>
        public bool LoadRegions(string Url_Regions)
        {
            HttpProtocol http = new HttpProtocol();
            string RegionsResponse = http.GetRequest(Url_Regions, "regions");
            if (RegionsResponse != null)
            {
                LoadRegionsFromXML(RegionsResponse);
                return true;
            }
            return false;
        }
        public void LoadRegionsFromXML(string xml)
        {
            // Incremented for each region element; text values are written to the entry at this
            // count minus one.
            int iCurrentRegionCount = 0;

            string sCurrentNode = "";

            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: // Узел является элементом.
                            // The most recently opened element decides where the next text goes.
                            // Text that appears before the first region element gives index -1,
                            // and the indexer throws.
                            sCurrentNode = reader.Name;
                            if (sCurrentNode == "region")
                            {
                                PostingRegion tmpRegion = new PostingRegion();
                                Add(tmpRegion);
                                iCurrentRegionCount++;
                            }
                            break;

                        case XmlNodeType.Text:

                            switch (sCurrentNode)
                            {
                                case "id":
                                    // int.Parse throws FormatException on non-numeric text.
                                    // Nothing here catches it, so the load stops and the regions
                                    // added so far remain.
                                    this[iCurrentRegionCount - 1].id = int.Parse(reader.Value);
                                    break;
                                case "state":
                                    this[iCurrentRegionCount - 1].state = reader.Value;
                                    break;
                                case "city":
                                    this[iCurrentRegionCount - 1].city = reader.Value;
                                    break;
                                case "cl_id":
                                    this[iCurrentRegionCount - 1].cl_id = reader.Value;
                                    break;
                                case "full_name":
                                    this[iCurrentRegionCount - 1].full_name = reader.Value;
                                    break;
                                case "subarea":
                                    this[iCurrentRegionCount - 1].subarea = reader.Value;
                                    break;
                                case "subarea_index":
                                    this[iCurrentRegionCount - 1].subarea_index = int.Parse(reader.Value);
                                    break;
                                case "hood":
                                    this[iCurrentRegionCount - 1].hood = reader.Value;
                                    break;
                                case "hood_index":
                                    this[iCurrentRegionCount - 1].hood_index = int.Parse(reader.Value);
                                    break;
                                // The city_domain element fills the domain field, and elements not
                                // listed here are ignored.
                                case "city_domain":
                                    this[iCurrentRegionCount - 1].domain = reader.Value;
                                    break;
                                default:
                                    break;
                            }
                            // Clearing the name means only the first text node after an element is
                            // used; if a comment splits the text inside city, only its first part
                            // is kept.
                            sCurrentNode = "";

                            break;

                    }
                }


            }
        }

        /// <summary>
        /// Deleting before writing lets OpenOrCreate start from an empty file, so no bytes of an
        /// older, longer file remain.
        /// </summary>
        public bool Save()
        {
            try
            {
                if (File.Exists(ApplicationSettings.ApplicationPath_Regions))
                {
                    File.Delete(ApplicationSettings.ApplicationPath_Regions);
                }

                XmlSerializer ser = new XmlSerializer(typeof(PostingRegions));
                using (FileStream fs = new FileStream(ApplicationSettings.ApplicationPath_Regions, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    ser.Serialize(fs, this);
                }
                return true;
            }
            catch (Exception ex)
            {
                // On any failure the list is written again to the same path with ".xml" removed,
                // and ExtentionIsEnabled is set to false, so a path ending in regions.xml becomes
                // one ending in regions. Replace removes every ".xml" in the path, not only the
                // one at the end.
                Console.WriteLine(ApplicationSettings.ApplicationPath_Regions + " error! remove ext");
                ApplicationSettings.ExtentionIsEnabled = false;
                try
                {
                    var app_without_ext = ApplicationSettings.ApplicationPath_Regions.Replace(".xml", "");
                    if (File.Exists(app_without_ext))
                    {
                        File.Delete(app_without_ext);
                    }

                    XmlSerializer ser = new XmlSerializer(typeof(PostingRegions));
                    using (FileStream fs = new FileStream(app_without_ext, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.None))
                    {
                        ser.Serialize(fs, this);
                    }
                    return true;
                }
                catch (Exception)
                {
                    // If the second write also fails, the first exception is the one logged and
                    // shown, and false is returned.
                    LogController.AddError(ex);
                    ErrorBox.ShowException(ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// The .xml path is read first, and the path without the extension is tried only if that
        /// read throws. An error in the second attempt is not caught and reaches the caller after
        /// the finally block closes its stream.
        /// </summary>
        public PostingRegions Restore()
        {
            var regions = new PostingRegions();
            FileStream fs = null;
            XmlSerializer ser = new XmlSerializer(typeof(PostingRegions));
            try
            {
                // A missing .xml file raises no exception, so the fallback path is not tried and
                // an empty list is returned.
                if (File.Exists(ApplicationSettings.ApplicationPath_Regions))
                {

                    fs = new FileStream(ApplicationSettings.ApplicationPath_Regions, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                    regions = (PostingRegions)ser.Deserialize(fs);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                // The stream that failed is closed before the next one takes its place.
                if (fs != null)
                {
                    fs.Close();
                }
                var app_without_ext = ApplicationSettings.ApplicationPath_Regions.Replace(".xml", "");
                if (File.Exists(app_without_ext))
                {
                    fs = new FileStream(app_without_ext, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                    regions = (PostingRegions)ser.Deserialize(fs);
                    fs.Close();
                }
            }
            finally
            {
                // fs may already be closed here, and closing a FileStream a second time has no
                // further effect.
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return regions;
        }

        /// <summary>
        /// Returns the first region whose full_name matches exactly, or a new default region with
        /// id -1, never null.
        /// </summary>
        public PostingRegion GetRegionByFullName(string full_name)
        {
            PostingRegion region = new PostingRegion();
            foreach (PostingRegion tmp in this)
            {
                if (tmp.full_name == full_name) return tmp;
            }
            return region;
        }
        /// <summary>
        /// name is compared with cl_id, and an unmatched value gives an empty string.
        /// </summary>
        public string GetDomainByName(string name)
        {
            string domain = "";
            foreach (PostingRegion tmp in this)
            {
                if (tmp.cl_id == name)
                {
                    domain = tmp.domain;
                    break;
                }
            }
            return domain;
        }
        /// <summary>
        /// Matches on cl_id like GetDomainByName, but returns the whole region, or a default one
        /// with id -1.
        /// </summary>
        public PostingRegion GetRegionByAbb(string abb)
        {
            PostingRegion region = new PostingRegion();
            foreach (PostingRegion tmp in this)
            {
                if (tmp.cl_id == abb)
                {
                    region = tmp;
                    break;
                }
            }
            return region;
        }
    }
}
