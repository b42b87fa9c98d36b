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

            foreach (XmlNode xnode1 in xNode.SelectNodes("vehicle"))
            {
                Vehicle v = new Vehicle();
                v.id = xnode1.SelectSingleNode("id").InnerText;
                int.TryParse(xnode1.SelectSingleNode("motorized_type_id").InnerText, out v.motorized_type_id);
                v.motorized_type = xnode1.SelectSingleNode("motorized_type").InnerText;
                int.TryParse(xnode1.SelectSingleNode("year").InnerText, out v.year);
                v.status = xnode1.SelectSingleNode("status").InnerText;
                v.stock = xnode1.SelectSingleNode("stock").InnerText;
                v.price = xnode1.SelectSingleNode("price").InnerText;
                v.title = xnode1.SelectSingleNode("title").InnerText;
                v.condition = xnode1.SelectSingleNode("condition").InnerText;
                v.vin = xnode1.SelectSingleNode("vin").InnerText;
                int.TryParse(xnode1.SelectSingleNode("ads").InnerText, out v.ads);
                int.TryParse(xnode1.SelectSingleNode("odometer").InnerText, out v.odometer);
                v.last_posted = xnode1.SelectSingleNode("last_posted").InnerText;
                int.TryParse(xnode1.SelectSingleNode("days").InnerText, out v.days);
                int.TryParse(xnode1.SelectSingleNode("pic_count").InnerText, out v.pic_count);
                v.thumbnail = xnode1.SelectSingleNode("thumbnail").InnerText;
                v.trim = xnode1.SelectSingleNode("trim").InnerText;
                v.make = xnode1.SelectSingleNode("make").InnerText;
                v.model = xnode1.SelectSingleNode("model").InnerText;
                v.body = xnode1.SelectSingleNode("body").InnerText;

                if (xnode1.SelectSingleNode("owner") != null && xnode1.SelectSingleNode("owner").InnerText != "")
                {
                    v.owner = xnode1.SelectSingleNode("owner").InnerText;
                }

                if (xnode1.SelectSingleNode("tags") != null && xnode1.SelectSingleNode("tags").InnerText != "")
                {
                    v.tag = xnode1.SelectSingleNode("tags").InnerText;
                }

                if (!TaskController.TagsList.Contains(v.tag))
                {
                    TaskController.TagsList.Add(v.tag);
                }

                if (!TaskController.OwnersList.Contains(v.owner))
                {
                    TaskController.OwnersList.Add(v.owner);
                }

                XmlNode xPostingHistoryNode = xnode1.SelectSingleNode("posting_history");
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

            TaskController.TagsList.Remove("");
            Console.WriteLine("XML Vehicle count:" + this.Count);
        }

        public void Set(List<Vehicle> vehicles)
        {
            this.Clear();
            this.AddRange(vehicles);
        }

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
