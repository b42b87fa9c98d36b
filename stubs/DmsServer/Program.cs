/*
 * DmsServer: a stand-in for the dealer's inventory server (the DMS), which can't be had here.
 * It serves, on http://127.0.0.1:PORT/, every /dms/exchange/api/craigslist/ endpoint that ZentaNor
 * calls, from the files in data/ (one dealer, its vehicles and their images, regions, posting accounts,
 * card info). Every call carries ?domain=..&login=..&pass=..: the domain must equal the Host the
 * server was called under (127.0.0.1:PORT), login and password those of data/dealer.xml.
 * Posts given to registerpost are kept in memory and appended to STATE_DIR/posts.txt; setdomaininfo
 * saves to STATE_DIR/domaininfo.xml. STATE_DIR defaults to DmsServer in the temp folder.
 * Usage: mono DmsServer.exe PORT [STATE_DIR]
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;

namespace DmsServer
{
    static class Program
    {
        const string Api = "/dms/exchange/api/craigslist/";
        // The refusal PostingAccount.GetAccount compares with; the other XML readers find nothing in it.
        const string AuthFailure = "<?xml version ='1.0' encoding ='UTF-8' ?><error>Authorization failure</error>";
        static readonly string[] XmlAnswers = { "vehiclelist", "vehiclexml", "getclaccount", "getclaccountslist", "ccinfo", "getstatistic", "getdomaininfo", "setdomaininfo" };
        // Elements of a vehicle in the list, each from the vehicles.tsv field of the same name.
        static readonly string[] ListFields = { "id", "motorized_type_id", "motorized_type", "year", "status", "stock", "price", "title", "condition", "vin", "odometer", "days", "trim", "make", "model", "body", "owner", "tags" };
        // Elements of vehiclexml and the vehicles.tsv field each is taken from.
        static readonly string[,] FullFields =
        {
            { "id", "id" }, { "title", "title" }, { "price", "price" }, { "body", "body" }, { "make", "make" }, { "model", "model" },
            { "year", "year" }, { "VIN", "vin" }, { "tags", "tags" }, { "trim", "trim" }, { "motorizedType", "motorized_type" },
            { "motorizedTypeId", "motorized_type_id" }, { "transmission", "transmission" }, { "mileage", "odometer" }, { "odometer", "odometer" },
            { "condition_score", "score" }, { "state", "condition" }, { "mapped_exterior", "exterior" }, { "mapped_body", "bodytype" },
            { "mapped_drive", "drive" }, { "mapped_fuel", "fuel" }
        };

        static string dataDir, stateDir;
        static XmlElement dealer;
        static List<Dictionary<string, string>> vehicles;
        static List<NameValueCollection> posts = new List<NameValueCollection>();

        static void Main(string[] args)
        {
            dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            stateDir = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "DmsServer");
            Directory.CreateDirectory(stateDir);
            dealer = LoadXml(Path.Combine(dataDir, "dealer.xml"));
            string savedInfo = Path.Combine(stateDir, "domaininfo.xml");
            if (File.Exists(savedInfo))
            {
                dealer.ReplaceChild(dealer.OwnerDocument.ImportNode(LoadXml(savedInfo), true), dealer["domaininfo"]);
            }
            // vehicles.tsv: a header line of field names, then one vehicle a line, fields separated by tabs.
            string[] rows = File.ReadAllLines(Path.Combine(dataDir, "vehicles.tsv"));
            string[] names = rows[0].Split('\t');
            vehicles = rows.Skip(1).Where(r => r != "").Select(r => names.Zip(r.Split('\t'), (n, x) => new { n, x }).ToDictionary(f => f.n, f => f.x)).ToList();
            foreach (Dictionary<string, string> v in vehicles)
            {
                v["title"] = v["year"] + " " + v["make"] + " " + v["model"];
            }
            foreach (string file in new[] { Path.Combine(dataDir, "posts.txt"), Path.Combine(stateDir, "posts.txt") })
            {
                if (File.Exists(file))
                {
                    posts.AddRange(File.ReadAllLines(file).Where(l => l != "").Select(l => HttpUtility.ParseQueryString(l)));
                }
            }

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("DMS stand-in on http://127.0.0.1:{0}{1} ({2} vehicles, {3} posts, state in {4})", args[0], Api, vehicles.Count, posts.Count, stateDir);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context.Request, context.Response);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, context.Request.Url.AbsolutePath, context.Response.StatusCode);
                context.Response.Close();
            }
        }

        static void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            NameValueCollection q = request.QueryString;
            string path = request.Url.AbsolutePath;
            string name = path.StartsWith(Api) ? path.Substring(Api.Length).Trim('/') : "";
            if (q["domain"] != request.Headers["Host"] || q["login"] != dealer.GetAttribute("login") || q["pass"] != dealer.GetAttribute("pass"))
            {
                // Refused the way each caller tests for it.
                if (name == "registerpost")
                    Send(response, "text/json", "{\"isComplete\":false,\"errorMessage\":\"Authorization failure\"}");
                else if (XmlAnswers.Contains(name))
                    Send(response, "text/xml", AuthFailure);
                else
                    response.StatusCode = 403;
                return;
            }
            Dictionary<string, string> vehicle = vehicles.FirstOrDefault(v => v["id"] == q["vehicle_id"]);
            if (vehicle == null && (name == "vehiclexml" || name == "vehicleimagepack" || name == "thumbnail"))
            {
                response.StatusCode = 404;
                return;
            }
            switch (name)
            {
                case "vehiclelist":
                    Send(response, "text/xml", VehicleList(request.Headers["Host"], q));
                    break;
                case "vehiclexml":
                    Send(response, "text/xml", VehicleXml(vehicle));
                    break;
                case "thumbnail":
                    string[] images = Images(vehicle);
                    string image = Path.Combine(dataDir, "images", images.Length > 0 ? images[0] : "nophoto.png");
                    Send(response, image.EndsWith(".png") ? "image/png" : "image/jpeg", File.ReadAllBytes(image));
                    break;
                case "vehicleimagepack":
                    Send(response, "application/zip", ImagePack(vehicle));
                    break;
                case "getclaccount":
                    // The active account that holds the fewest posts goes next.
                    XmlElement account = dealer["claccounts"].ChildNodes.OfType<XmlElement>().Where(a => a["status"].InnerText == "Active")
                        .OrderBy(a => posts.Count(p => p["cl_account_id"] == a["id"].InnerText)).FirstOrDefault();
                    Send(response, "text/xml", account == null ? "" : account.OuterXml);
                    break;
                case "getclaccountslist":
                    Send(response, "text/xml", dealer["claccounts"].OuterXml);
                    break;
                case "ccinfo":
                    Send(response, "text/xml", dealer["ccinfo"].OuterXml);
                    break;
                case "registerpost":
                    Send(response, "text/json", RegisterPost(q));
                    break;
                case "getstatistic":
                    Send(response, "text/xml", Statistic(q["post_ids"]));
                    break;
                case "regions":
                    Send(response, "text/xml", File.ReadAllText(Path.Combine(dataDir, "regions.xml")));
                    break;
                case "posttypes":
                case "postcategories":
                    Send(response, "application/json", File.ReadAllText(Path.Combine(dataDir, name + ".json")));
                    break;
                case "setdomaininfo":
                    XmlElement info = dealer["domaininfo"];
                    info["notification_email"].InnerText = q["notification_email"] ?? info["notification_email"].InnerText;
                    info["monthly_limit"].InnerText = q["monthly_limit"] ?? info["monthly_limit"].InnerText;
                    File.WriteAllText(Path.Combine(stateDir, "domaininfo.xml"), info.OuterXml);
                    goto case "getdomaininfo";
                case "getdomaininfo":
                    Send(response, "text/xml", dealer["domaininfo"].OuterXml);
                    break;
                default:
                    response.StatusCode = 404;
                    break;
            }
        }

        static string VehicleList(string host, NameValueCollection q)
        {
            string auth = "domain=" + HttpUtility.UrlEncode(q["domain"]) + "&login=" + HttpUtility.UrlEncode(q["login"]) + "&pass=" + HttpUtility.UrlEncode(q["pass"]);
            var doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.ImportNode(dealer["vehicles"], true));
            Add(root, "count", vehicles.Count.ToString());
            foreach (Dictionary<string, string> v in vehicles)
            {
                XmlElement e = Add(root, "vehicle", null);
                foreach (string field in ListFields)
                {
                    Add(e, field, v[field]);
                }
                List<NameValueCollection> held = posts.Where(p => p["vehicle_id"] == v["id"]).ToList();
                Add(e, "ads", held.Count.ToString());
                Add(e, "last_posted", held.Count == 0 ? "" : held.Max(p => long.Parse(p["time"])).ToString());
                Add(e, "pic_count", Images(v).Length.ToString());
                Add(e, "thumbnail", "http://" + host + Api + "thumbnail?" + auth + "&vehicle_id=" + v["id"]);
                XmlElement history = Add(e, "posting_history", null);
                foreach (NameValueCollection p in held)
                {
                    Add(Add(history, "history_item", null), "cl_post_id", p["cl_post_id"]);
                }
            }
            return doc.OuterXml;
        }

        static string VehicleXml(Dictionary<string, string> v)
        {
            var doc = new XmlDocument();
            XmlElement e = Add(Add(doc, "vehicles", null), "vehicle", null);
            for (int i = 0; i < FullFields.GetLength(0); i++)
            {
                Add(e, FullFields[i, 0], v[FullFields[i, 1]]);
            }
            Add(e, "title_full", (v["title"] + " " + v["trim"]).Trim());
            Add(e, "post_url", dealer.GetAttribute("website") + "/inventory/" + v["id"]);
            Add(e, "mapped_transmission", v["transmission"].ToLower().Contains("manual") ? "manual" : "automatic");
            // The dealer's address and contact go with every vehicle.
            foreach (XmlNode n in dealer["vehicle"].ChildNodes)
            {
                e.AppendChild(doc.ImportNode(n, true));
            }
            return doc.OuterXml;
        }

        static byte[] ImagePack(Dictionary<string, string> v)
        {
            var stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                string[] images = Images(v);
                for (int i = 0; i < images.Length; i++)
                {
                    byte[] bytes = File.ReadAllBytes(Path.Combine(dataDir, "images", images[i]));
                    using (Stream entry = zip.CreateEntry((i + 1).ToString("00") + Path.GetExtension(images[i])).Open())
                    {
                        entry.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            return stream.ToArray();
        }

        static string RegisterPost(NameValueCollection q)
        {
            if (!vehicles.Any(v => v["id"] == q["vehicle_id"]))
            {
                return "{\"isComplete\":false,\"errorMessage\":\"Unknown vehicle\"}";
            }
            NameValueCollection post = HttpUtility.ParseQueryString("");
            foreach (string key in q.AllKeys.Where(k => k != null && k != "domain" && k != "login" && k != "pass"))
            {
                post[key] = q[key];
            }
            post["time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            posts.Add(post);
            File.AppendAllText(Path.Combine(stateDir, "posts.txt"), post + "\n");
            return "{\"isComplete\":true}";
        }

        // Figures of the held posts named in postIds.
        static string Statistic(string postIds)
        {
            string[] ids = (postIds ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var doc = new XmlDocument();
            XmlElement root = Add(doc, "_vehiclesList", null);
            foreach (NameValueCollection p in posts.Where(p => ids.Contains(p["cl_post_id"])))
            {
                int clicks = Number(p["clicks"]), leads = Number(p["leads_generated"]);
                XmlElement e = Add(root, "vehicle", null);
                Add(e, "id", p["vehicle_id"]);
                Add(e, "cl_post_id", p["cl_post_id"]);
                Add(e, "bounce_rate", Number(p["bounce_rate"]).ToString());
                Add(e, "conversion_ratio", clicks == 0 ? "0" : (100.0 * leads / clicks).ToString("0.#", CultureInfo.InvariantCulture));
                Add(e, "clicks", clicks.ToString());
                Add(e, "leads_generated", leads.ToString());
            }
            return doc.OuterXml;
        }

        static string[] Images(Dictionary<string, string> v)
        {
            return v["images"].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static int Number(string text)
        {
            int n;
            int.TryParse(text, out n);
            return n;
        }

        static XmlElement LoadXml(string path)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            return doc.DocumentElement;
        }

        static XmlElement Add(XmlNode parent, string name, string text)
        {
            XmlElement e = (parent as XmlDocument ?? parent.OwnerDocument).CreateElement(name);
            if (text != null)
            {
                e.InnerText = text;
            }
            parent.AppendChild(e);
            return e;
        }

        static void Send(HttpListenerResponse response, string contentType, string text)
        {
            Send(response, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        static void Send(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
