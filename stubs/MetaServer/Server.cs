// Stand-in for the search service, its image service, the link shortener and the QR code service,
// which can't be had here: an HTTP server that answers from data.json and images/. It is reached as
// the program's HTTP proxy, so it answers requests addressed to any host and the hosts in the code
// stay as they are.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using de.dalmeren.vET2014A_LIGHT_MULTI;
using dordaFen.Meta;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QRCoder;

namespace MetaServer
{
    public class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        private readonly string folder;

        private readonly Dictionary<string, Experience> experiences;

        private readonly Dictionary<string, string> shortUrls = new Dictionary<string, string>();

        public Server(int port, string folder)
        {
            this.folder = folder;
            // Registers the DateTimeOffset surrogate, as the program's client does.
            new DateTimeOffsetSurrogate();
            experiences = JsonConvert.DeserializeObject<Dictionary<string, Experience>>(File.ReadAllText(Path.Combine(folder, "data.json")));
            listener.Prefixes.Add("http://+:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    if (!listener.IsListening)
                    {
                        return;
                    }

                    continue;
                }

                ThreadPool.QueueUserWorkItem(state => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var query = request.QueryString;
                switch (request.Url.AbsolutePath)
                {
                    case "/rest.ashx/config/predefined/":
                        Send(response, "application/json", JsonConvert.SerializeObject(Predefined(query["experience"], query["terminal"])));
                        break;
                    case "/rest.ashx/search/":
                        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                        using (var buffer = new MemoryStream())
                        {
                            ProtoBuf.Serializer.Serialize(buffer, Search(JObject.Parse(reader.ReadToEnd())));
                            Send(response, "application/x-protobuf", buffer.ToArray());
                        }

                        break;
                    case "/api/url/":
                        Send(response, "application/json", JsonConvert.SerializeObject(Shorten(request.Url.Host, query["longUrl"])));
                        break;
                    case "/qr.ashx":
                        SendQrCode(response, query["data"], int.Parse(query["size"]));
                        break;
                    default:
                        SendImage(response, request.Url.AbsolutePath, query);
                        break;
                }
            }
            catch (Exception ex)
            {
                response.StatusCode = 500;
                Send(response, "text/plain", ex.Message);
            }
            finally
            {
                response.Close();
            }
        }

        private object Predefined(string experienceName, string terminal)
        {
            Experience experience;
            var queries = experiences.TryGetValue(experienceName ?? "", out experience)
                ? experience.queries.Where(q => q.terminals.Contains(terminal ?? ""))
                : Enumerable.Empty<Query>();
            return new { query_list = queries.Select(q => new { q.id, q.title, q.type }) };
        }

        private MultiResult Search(JObject request)
        {
            var name = (string)request["experience"];
            var reply = new MultiResult();
            Experience experience;
            if (!experiences.TryGetValue(name ?? "", out experience))
            {
                reply.status = "INVALID_EXPERIENCE";
                reply.message = "Die Experience \"" + name + "\" ist unbekannt.";
                return reply;
            }

            foreach (JObject parameter in request["parameters"])
            {
                reply.results.Add(Find(experience, parameter));
            }

            reply.status = "OK";
            reply.count = reply.results.Sum(r => r.count);
            reply.overallcount = reply.results.Sum(r => r.overallcount);
            return reply;
        }

        /// <summary>
        /// The listings of a predefined query's type, or of the type and q terms sent, nearest first
        /// where a position is sent, at most limit.
        /// </summary>
        private static Result Find(Experience experience, JObject parameter)
        {
            var type = (string)parameter["type"];
            if (parameter["predefined"] != null)
            {
                type = experience.queries.Single(q => q.id == (string)parameter["predefined"]).type;
            }

            var terms = ((string)parameter["q"] ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var matches = experience.items.Where(i => (type == null || i.type == type) && terms.All(t => Matches(i, t)));
            if (parameter["latitude"] != null && parameter["longitude"] != null)
            {
                var latitude = XmlConvert.ToDouble((string)parameter["latitude"]);
                var longitude = XmlConvert.ToDouble((string)parameter["longitude"]);
                matches = matches.OrderBy(i => Distance(i, latitude, longitude));
            }

            var found = matches.ToList();
            var result = new Result { status = "OK", overallcount = found.Count };
            result.items.AddRange(found.Take((int?)parameter["limit"] ?? found.Count));
            result.count = result.items.Count;
            return result;
        }

        /// <summary>
        /// systag:has_image: a media object of an image type; any other key:value, an attribute
        /// with that key and value (highlight:true).
        /// </summary>
        private static bool Matches(Item item, string term)
        {
            if (term == "systag:has_image")
            {
                return item.media_objects.Any(m => m.type != null && m.type.StartsWith("image/"));
            }

            var parts = term.Split(new[] { ':' }, 2);
            return parts.Length == 2 && item.attributes.Any(a => a.key == parts[0] && a.value == parts[1]);
        }

        /// <summary>
        /// A measure for ordering, in degrees of latitude; listings without a position come last.
        /// </summary>
        private static double Distance(Item item, double latitude, double longitude)
        {
            var position = item.geo == null ? null : item.geo.main;
            if (position == null || position.latitude == null || position.longitude == null)
            {
                return double.MaxValue;
            }

            var north = position.latitude.Value - latitude;
            var east = (position.longitude.Value - longitude) * Math.Cos(latitude * Math.PI / 180);
            return Math.Sqrt(north * north + east * east);
        }

        private object Shorten(string host, string longUrl)
        {
            lock (shortUrls)
            {
                string id;
                if (!shortUrls.TryGetValue(longUrl, out id))
                {
                    id = "http://" + host + "/" + (shortUrls.Count + 1);
                    shortUrls[longUrl] = id;
                }

                return new { id, longUrl };
            }
        }

        /// <summary>
        /// The picture named by the path's last part, scaled to the width and height asked, as JPEG.
        /// </summary>
        private void SendImage(HttpListenerResponse response, string path, NameValueCollection query)
        {
            var file = Path.Combine(folder, "images", Path.GetFileName(path));
            if (!File.Exists(file))
            {
                response.StatusCode = 404;
                return;
            }

            using (var picture = Image.FromFile(file))
            using (var scaled = new Bitmap(picture, int.Parse(query["width"]), int.Parse(query["height"])))
            using (var buffer = new MemoryStream())
            {
                scaled.Save(buffer, ImageFormat.Jpeg);
                Send(response, "image/jpeg", buffer.ToArray());
            }
        }

        /// <summary>
        /// The QR code of data as PNG, about size pixels wide.
        /// </summary>
        private static void SendQrCode(HttpListenerResponse response, string data, int size)
        {
            using (var code = new QRCodeGenerator().CreateQrCode(data, QRCodeGenerator.ECCLevel.M))
            {
                var pixelsPerModule = Math.Max(1, size / code.ModuleMatrix.Count);
                Send(response, "image/png", new PngByteQRCode(code).GetGraphic(pixelsPerModule));
            }
        }

        private static void Send(HttpListenerResponse response, string contentType, string text)
        {
            Send(response, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        private static void Send(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        private class Experience
        {
            public List<Query> queries = new List<Query>();

            public List<Item> items = new List<Item>();
        }

        private class Query
        {
            public string id;

            public string title;

            public string type;

            public List<string> terminals = new List<string>();
        }
    }
}
