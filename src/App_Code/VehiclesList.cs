/*
 * Holds one dealer's vehicles as a list, together with the dealer id, name, profile, region,
 * template and a count read from the XML. Building it from XML parses a vehicles document: header
 * fields first, then one Vehicle per vehicle element. As a side effect, the parse clears and
 * refills the shared TaskController owner and tag lists and registers every posting-history id
 * with VehiclePostsCatalogue. Loading a second list therefore replaces the owners and tags
 * gathered from the first. Set and GetVehicleByID work on the list contents only.
 */
using ZentaNor.Scheduler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ZentaNor.App_Code
{
    public class VehiclesList : List<Vehicle>
    {
        public string DealerId;
        public string DealerName;

        /// <summary>
        /// Taken from the count element, not from the list, so it can differ from Count.
        /// </summary>
        public int cnt;

        public string PROFILE;
        public string REGION;
        public string TEMPLATE;

        public VehiclesList()
        {
        }

        public VehiclesList(string sXML)
        {
            LoadDataFromXML(sXML);
        }

        /// <summary>
        /// Every header element must exist, and so must each per-vehicle element read without a
        /// null check, because reading InnerText on a missing node throws NullReferenceException.
        /// Numeric elements go through TryParse, so text that is not an integer gives 0.
        /// </summary>
        private void LoadDataFromXML(string XML)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.LoadXml(XML);

            XmlNode xNode = xDoc.SelectSingleNode("/vehicles");

            this.DealerId = xNode.SelectSingleNode("dealer_id").InnerText;
            this.DealerName = xNode.SelectSingleNode("dealer_name").InnerText;
            this.PROFILE = xNode.SelectSingleNode("profile").InnerText;
            this.REGION = xNode.SelectSingleNode("region").InnerText;
            this.TEMPLATE = xNode.SelectSingleNode("template").InnerText;
            int.TryParse(xNode.SelectSingleNode("count").InnerText, out this.cnt);

            TaskController.OwnersList.Clear();
            TaskController.TagsList.Clear();

            foreach (XmlNode vehicleNode in xNode.SelectNodes("vehicle"))
            {
                Vehicle v = new Vehicle();
                v.id = vehicleNode.SelectSingleNode("id").InnerText;
                int.TryParse(vehicleNode.SelectSingleNode("motorized_type_id").InnerText, out v.motorized_type_id);
                v.motorized_type = vehicleNode.SelectSingleNode("motorized_type").InnerText;
                int.TryParse(vehicleNode.SelectSingleNode("year").InnerText, out v.year);
                v.status = vehicleNode.SelectSingleNode("status").InnerText;
                v.stock = vehicleNode.SelectSingleNode("stock").InnerText;
                v.price = vehicleNode.SelectSingleNode("price").InnerText;
                v.title = vehicleNode.SelectSingleNode("title").InnerText;
                v.condition = vehicleNode.SelectSingleNode("condition").InnerText;
                v.vin = vehicleNode.SelectSingleNode("vin").InnerText;
                int.TryParse(vehicleNode.SelectSingleNode("ads").InnerText, out v.ads);
                int.TryParse(vehicleNode.SelectSingleNode("odometer").InnerText, out v.odometer);
                v.last_posted = vehicleNode.SelectSingleNode("last_posted").InnerText;
                int.TryParse(vehicleNode.SelectSingleNode("days").InnerText, out v.days);
                int.TryParse(vehicleNode.SelectSingleNode("pic_count").InnerText, out v.pic_count);
                v.thumbnail = vehicleNode.SelectSingleNode("thumbnail").InnerText;
                v.trim = vehicleNode.SelectSingleNode("trim").InnerText;
                v.make = vehicleNode.SelectSingleNode("make").InnerText;
                v.model = vehicleNode.SelectSingleNode("model").InnerText;
                v.body = vehicleNode.SelectSingleNode("body").InnerText;

                // A missing or empty owner leaves the constructor default "", and that "" is then
                // added to OwnersList like any owner name.
                if (vehicleNode.SelectSingleNode("owner") != null && vehicleNode.SelectSingleNode("owner").InnerText != "")
                {
                    v.owner = vehicleNode.SelectSingleNode("owner").InnerText;
                }

                if (vehicleNode.SelectSingleNode("tags") != null && vehicleNode.SelectSingleNode("tags").InnerText != "")
                {
                    v.tag = vehicleNode.SelectSingleNode("tags").InnerText;
                }

                // The Contains checks keep each tag and owner only once in the shared lists, in
                // first-seen order.
                if (!TaskController.TagsList.Contains(v.tag))
                {
                    TaskController.TagsList.Add(v.tag);
                }

                if (!TaskController.OwnersList.Contains(v.owner))
                {
                    TaskController.OwnersList.Add(v.owner);
                }

                // Each history_item ties its cl_post_id to this vehicle object, which is the same
                // object added to the list below, so the catalogue and the list share it.
                XmlNode xPostingHistoryNode = vehicleNode.SelectSingleNode("posting_history");
                if (xPostingHistoryNode != null)
                {
                    XmlNodeList xPostsHistories = xPostingHistoryNode.SelectNodes("history_item");

                    for (int j = 0; j < xPostsHistories.Count; j++)
                    {
                        VehiclePostsCatalogue.Add(xPostsHistories[j].SelectSingleNode("cl_post_id").InnerText, v);
                    }
                }
                this.Add(v);
            }

            // Vehicles without tags put "" into TagsList; it is removed here so only real tags
            // remain, while OwnersList keeps its "".
            TaskController.TagsList.Remove("");
            Console.WriteLine("XML Vehicle count:" + this.Count);
        }

        /// <summary>
        /// Replaces the contents with the given vehicles; the Vehicle objects themselves are
        /// shared, not copied.
        /// </summary>
        public void Set(List<Vehicle> vehicles)
        {
            this.Clear();
            this.AddRange(vehicles);
        }

        /// <summary>
        /// Linear scan comparing id with ordinal string equality; returns the first match, or null
        /// when no vehicle has that id.
        /// </summary>
        public Vehicle GetVehicleByID(string id)
        {
            foreach (Vehicle v in this)
            {
                if (v.id == id)
                {
                    return v;
                }

            }

            return null;
        }
    }
}
