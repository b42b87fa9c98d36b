/*
 * Holds one vehicle listing as public fields and can load a single listing from a dealer server.
 * The constructor sets most strings to empty, numbers to zero, flags to false and both image lists
 * to empty lists. Code that reads these fields, such as the reflection-based search, therefore
 * finds text rather than null. The six map fields are not set there and stay null until parsed.
 * LoadVehicle builds a request URL from the dealer domain, login and vehicle id, reads the XML
 * reply and hands it to GetVehicleFromXmlEx, which fills a fresh Vehicle from the single
 * /vehicles/vehicle element. Fields that the reply omits keep their constructor defaults.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Net;

namespace ZentaNor.App_Code
{
    public class Vehicle
    {
        public string id;
        public string status;
        public string stock;
        public string post_url;
        public string title;
        public string title_full;
        public string location;
        public string price;
        public string body;
        public string make;
        public string model;
        public string vin;
        public string last_posted;
        public string thumbnail;
        public string condition;
        public string motorized_type;
        public string owner;
        public string state;
        public string customPhone;
        public string customContactName;
        public string tag;

        // autoPresentation
        public string autoBodyType;
        public string autoDriveTrain;
        public string autoFuelType;
        public string autoTransmission;
        public string autoPaint;

        /// <summary>
        /// Filled with int.TryParse when parsed, so a missing or non-numeric value leaves 0.
        /// </summary>
        public int year;
        public int odometer;
        public int days;
        public int pic_count;
        public int ads;
        public int motorized_type_id;

        /// <summary>
        /// Not set by the constructor, so these stay null on a Vehicle built without
        /// GetVehicleFromXmlEx.
        /// </summary>
        public string wantaMap;
        public string xstreet0Map;
        public string xstreet1Map;
        public string cityMap;
        public string regionMap;
        public string postalcodeMap;

        public string transmission;
        /// <summary>
        /// Kept as the raw text sent, separate from the numeric odometer.
        /// </summary>
        public string mileage;

        public string frameImage;

        public bool moreAdsByThisUser;
        public bool noRepliesToThisEmail;
        public bool contactByPhone;
        public bool contactByText;

        public List<string> images;
        public List<bool> images_frame;

        public string trim;

        public Vehicle()
        {
            tag = string.Empty;
            trim = string.Empty;
            id = string.Empty;
            status = string.Empty;
            stock = string.Empty;
            post_url = string.Empty;
            title = string.Empty;
            title_full = string.Empty;
            location = string.Empty;
            price = string.Empty;
            body = string.Empty;
            make = string.Empty;
            model = string.Empty;
            vin = string.Empty;
            odometer = 0;
            last_posted = string.Empty;
            days = 0;
            pic_count = 0;
            thumbnail = string.Empty;
            year = 0;
            condition = string.Empty;
            frameImage = string.Empty;

            images = new List<string>();
            images_frame = new List<bool>();

            motorized_type_id = 0;
            motorized_type = string.Empty;

            transmission = string.Empty;
            mileage = string.Empty;

            moreAdsByThisUser = false;
            noRepliesToThisEmail = false;
            owner = string.Empty;
            state = string.Empty;
            contactByPhone = false;
            contactByText = false;

            customContactName = "";
            customPhone = "";

            // autoPresentation
            autoBodyType = string.Empty;
            autoDriveTrain = string.Empty;
            autoFuelType = string.Empty;
            autoTransmission = string.Empty;
            autoPaint = string.Empty;
        }

        /// <summary>
        /// Parses an XML string whose vehicles root holds a vehicle element. Some elements are read
        /// without a null check and must be present: id, post_url, title, title_full, location,
        /// price, body, make, model, year, the six map elements, motorizedType, motorizedTypeId,
        /// condition_score and state. SelectSingleNode returns null for a missing one, and reading
        /// InnerText then throws NullReferenceException. The remaining elements are optional and
        /// leave the default when absent. Only the argument is read, never this instance.
        /// </summary>
        private Vehicle GetVehicleFromXmlEx(string XML)
        {
            Vehicle v = new Vehicle();

            XmlDocument xDoc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities that the
            // document refers to.
            xDoc.XmlResolver = null;
            xDoc.LoadXml(XML);

            // Only the first vehicle element is read; if there is none, xNode is null and the next
            // line throws.
            XmlNode xNode = xDoc.SelectSingleNode("/vehicles/vehicle");

            v.id = xNode.SelectSingleNode("id").InnerText;
            v.post_url = xNode.SelectSingleNode("post_url").InnerText;
            v.title = xNode.SelectSingleNode("title").InnerText;
            v.title_full = xNode.SelectSingleNode("title_full").InnerText;
            v.location = xNode.SelectSingleNode("location").InnerText;
            v.price = xNode.SelectSingleNode("price").InnerText;
            v.body = xNode.SelectSingleNode("body").InnerText;
            // The body arrives HTML-encoded, so "&amp;" inside the text becomes "&".
            v.body = System.Net.WebUtility.HtmlDecode(v.body);
            v.make = xNode.SelectSingleNode("make").InnerText;
            v.model = xNode.SelectSingleNode("model").InnerText;
            // TryParse writes 0 into year when the text is not an integer, for example "" or
            // "2015a".
            int.TryParse(xNode.SelectSingleNode("year").InnerText, out v.year);


            if (xNode.SelectSingleNode("VIN") != null)
            {
                v.vin = xNode.SelectSingleNode("VIN").InnerText;
            }

            if (xNode.SelectSingleNode("tags") != null)
            {
                v.tag = xNode.SelectSingleNode("tags").InnerText;
            }

            if (xNode.SelectSingleNode("trim") != null)
            {
                v.trim = xNode.SelectSingleNode("trim").InnerText;
            }
            v.wantaMap = xNode.SelectSingleNode("wantaMap").InnerText;
            v.xstreet0Map = xNode.SelectSingleNode("xstreet0Map").InnerText;
            v.xstreet1Map = xNode.SelectSingleNode("xstreet1Map").InnerText;
            v.cityMap = xNode.SelectSingleNode("cityMap").InnerText;
            v.regionMap = xNode.SelectSingleNode("regionMap").InnerText;
            v.postalcodeMap = xNode.SelectSingleNode("postalcodeMap").InnerText;
            v.motorized_type = xNode.SelectSingleNode("motorizedType").InnerText;
            int.TryParse(xNode.SelectSingleNode("motorizedTypeId").InnerText, out v.motorized_type_id);

            if (xNode.SelectSingleNode("transmission") != null)
            {
                v.transmission = xNode.SelectSingleNode("transmission").InnerText;
            }
            if (xNode.SelectSingleNode("mileage") != null)
            {
                v.mileage = xNode.SelectSingleNode("mileage").InnerText;
            }
            // Odometer stays 0 when the element is absent or not numeric.
            if (xNode.SelectSingleNode("odometer") != null)
            {
                int.TryParse(xNode.SelectSingleNode("odometer").InnerText, out v.odometer);
            }

            // Each flag element has its own exact, case-sensitive marker: "on" here, "A" for
            // noRepliesToThisEmail and "1" for the two contact flags. Any other text, such as
            // "On", sets false.
            if (xNode.SelectSingleNode("moreAdsByThisUser") != null)
            {
                string moreAdsByThisUser_ = xNode.SelectSingleNode("moreAdsByThisUser").InnerText;
                v.moreAdsByThisUser = moreAdsByThisUser_ == "on";
            }

            if (xNode.SelectSingleNode("noRepliesToThisEmail") != null)
            {
                string noRepliesToThisEmail_ = xNode.SelectSingleNode("noRepliesToThisEmail").InnerText;
                v.noRepliesToThisEmail = noRepliesToThisEmail_ == "A";
            }

            if (xNode.SelectSingleNode("contactByPhone") != null)
            {
                string contactByPhone = xNode.SelectSingleNode("contactByPhone").InnerText;
                v.contactByPhone = contactByPhone == "1";
            }

            if (xNode.SelectSingleNode("contactByText") != null)
            {
                string contactByText = xNode.SelectSingleNode("contactByText").InnerText;
                v.contactByText = contactByText == "1";
            }

            if (xNode.SelectSingleNode("customPhone") != null)
            {
                v.customPhone = xNode.SelectSingleNode("customPhone").InnerText;
            }

            if (xNode.SelectSingleNode("customContactName") != null)
            {
                v.customContactName = xNode.SelectSingleNode("customContactName").InnerText;
            }

            // Here the condition comes from condition_score, whereas the list XML parsed in
            // VehiclesList uses a condition element.
            v.condition = xNode.SelectSingleNode("condition_score").InnerText;
            v.state = xNode.SelectSingleNode("state").InnerText;

            // The mapped_* elements fill the auto presentation fields: exterior to autoPaint, body
            // to autoBodyType, drive to autoDriveTrain, fuel to autoFuelType and transmission to
            // autoTransmission.
            if (xNode.SelectSingleNode("mapped_exterior") != null)
            {
                v.autoPaint = xNode.SelectSingleNode("mapped_exterior").InnerText;
            }

            if (xNode.SelectSingleNode("mapped_body") != null)
            {
                v.autoBodyType = xNode.SelectSingleNode("mapped_body").InnerText;
            }

            if (xNode.SelectSingleNode("mapped_drive") != null)
            {
                v.autoDriveTrain = xNode.SelectSingleNode("mapped_drive").InnerText;
            }

            if (xNode.SelectSingleNode("mapped_fuel") != null)
            {
                v.autoFuelType = xNode.SelectSingleNode("mapped_fuel").InnerText;
            }

            if (xNode.SelectSingleNode("mapped_transmission") != null)
            {
                v.autoTransmission = xNode.SelectSingleNode("mapped_transmission").InnerText;
            }


            return v;
        }

        /// <summary>
        /// Returns a new Vehicle and leaves the instance it is called on unchanged. The login,
        /// domain, password and vehicle id are URL-encoded as query values, while domain is also
        /// placed unencoded as the host. GetResponse throws WebException when the request fails or
        /// the server answers with an error status. Errors from parsing the reply also reach the
        /// caller.
        /// </summary>
        public Vehicle LoadVehicle(string userName, string domain, string pass, string vehicleID)
        {
            string querySuf = @"&login=" + WebUtility.UrlEncode(userName) + "&domain=" + WebUtility.UrlEncode(domain) + "&pass=" + WebUtility.UrlEncode(pass);

            WebRequest clientRequest =
               WebRequest.Create(@"http://" + domain + "/dms/exchange/api/craigslist/vehiclexml?" + querySuf + @"&vehicle_id=" + WebUtility.UrlEncode(vehicleID));
            WebResponse webResponse = clientRequest.GetResponse();

            // Disposing the reader also closes the response stream it wraps.
            using (StreamReader sr = new StreamReader(webResponse.GetResponseStream()))
            {
                string response = sr.ReadToEnd();

                return GetVehicleFromXmlEx(response);
            }
        }

    }
}
