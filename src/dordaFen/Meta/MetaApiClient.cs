/*
 * Client for a remote platform's REST endpoints, bound to one base URL at construction.
 * SearchMulti posts JSON and decodes a protobuf reply, GetPredefinedSlideshowQueries parses a JSON
 * list, and Shorten fetches short URLs asynchronously with a per-instance cache. Base URLs must
 * end in a slash, since the paths are appended directly.
 */
using ComputerBeacon.Json;
using de.dalmeren.vET2014A_LIGHT_MULTI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Text = de.dalmeren.vET2014A_LIGHT_MULTI.Text;

namespace dordaFen.Meta
{
	public class MetaApiClient {

		public const string PRODUCTION_URL = "http://api.platform.example/";
		public const string STAGE_URL = "http://stage.platform.example/";
		public const string TRUNK_URL = "http://trunk.platform.example/";

		private string _baseUrl;

		/// <summary>
		/// Guarded by _shortenCacheLock on every access, since Dictionary isn't safe for concurrent
		/// use.
		/// </summary>
		private Dictionary<string, string> _shortenCache = new Dictionary<string, string>();
		private object _shortenCacheLock = new object();

		public MetaApiClient (string baseUrl = PRODUCTION_URL) {
			_baseUrl = baseUrl;
			// Creating one runs its static constructor, which registers it with protobuf-net.
			new DateTimeOffsetSurrogate();
		}

		/// <summary>
		/// Blocking POST; sets "template" on the caller's request object, replacing any earlier
		/// value, before sending its UTF-8 JSON text. HTTP failures surface as WebException from
		/// UploadData.
		/// </summary>
		public MultiResult SearchMulti(JsonObject request) {

			var url = _baseUrl + "rest.ashx/search/";
			request["template"] = "ET2014A_LM.pb";

			using (var wc = new WebClient()) {
				var utf8Data = System.Text.Encoding.UTF8.GetBytes(request.ToString());
				var buffer = wc.UploadData(url, utf8Data);
				using (var stream = new MemoryStream(buffer)) {
					return ProtoBuf.Serializer.Deserialize<MultiResult>(stream);
				}
			}
		}

		/// <summary>
		/// Blocking GET. A null terminalName is sent as empty, while a null experience makes
		/// Uri.EscapeDataString throw. An empty reply throws, and a reply of another shape fails at
		/// the casts.
		/// </summary>
		public List<PredefinedQuery> GetPredefinedSlideshowQueries (string experience, string terminalName) {
			var url = _baseUrl + "rest.ashx/config/predefined/";
			url += $"?experience={Uri.EscapeDataString(experience)}&format=json&slideshow=true&terminal={Uri.EscapeDataString(terminalName??"")}";
			string res;
			using (var client = new WebClient()) {
				client.Encoding = System.Text.Encoding.UTF8;

				res = client.DownloadString(url);
			}
			if (string.IsNullOrEmpty(res)) {
				throw new Exception("server does not implement rest.ashx/config/predefined/ yet?");
			}
			var json = (JsonObject) Parser.Parse(res);
			var arr = (JsonArray) json["query_list"];
			var results = new List<PredefinedQuery>();
			foreach (JsonObject queryJson in arr) {
				results.Add(new PredefinedQuery() { id=(string) queryJson["id"], title=(string) queryJson["title"], type=(string)queryJson["type"] });
			}
			return results;
		}

		/// <summary>
		/// On a cache hit cb runs at once, on the caller's thread and inside the lock; on a miss it
		/// runs later from the download's completion, and then the result is cached. If the request
		/// fails cb is never called, and two misses for one URL both go to the network.
		/// </summary>
		public void Shorten(string url, Action<string> cb) {
			lock (_shortenCacheLock) {
				if (_shortenCache.ContainsKey(url)) {
					cb(_shortenCache[url]);
					return;
				}
			}

			var shortenUrl = "http://short.platform.example/api/url/?longUrl="+Uri.EscapeDataString(url);
			var client = new WebClient();
			client.Encoding = System.Text.Encoding.UTF8;
			client.DownloadStringCompleted += (object sender, DownloadStringCompletedEventArgs e) => {
				client.Dispose();
				if (e.Error != null) return;
				var json = (JsonObject)Parser.Parse(e.Result); 
				var shortUrl =(string) json["id"];
				cb(shortUrl);
				lock (_shortenCacheLock) {
					_shortenCache[url] = shortUrl;
				}
			};
			client.DownloadStringAsync(new Uri(shortenUrl));
		}


		public class PredefinedQuery
		{
			public string id;
			public string title;
			public string type;
		}

		public class ShortenResponse {
			public string id;
			public string longUrl;
		}

		/// <summary>
		/// Any other name, null included, falls to PRODUCTION_URL; "stage" gives STAGE_URL.
		/// </summary>
		public static string GetUrl(string serverName)
		{
			var url = "";
			switch (serverName) {
				case "bramedex": url = "http://api.mapvendor.example/"; break;
				case "bramedex-stage": url = "http://stage.mapvendor.example/"; break;
				case "bramedex-dev": url = "http://dev.mapvendor.example/"; break;
				case "trunk": url = TRUNK_URL; break;
				case "stage": url = STAGE_URL; break;
				default:url = PRODUCTION_URL; break;
			}
			return url;
		}
	}

}
