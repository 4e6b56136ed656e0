/*
 * Supplies randomly chosen images, each sized to the pixel dimensions of an attached screen, and
 * refreshes them on a background thread. GetImage starts a refresh through UpdateInBackground.
 * That method starts at most one thread at a time and at most one every two minutes. The thread
 * skips the refresh when the current list is under five minutes old. Otherwise it runs a
 * multi-query search, turns hits into ImageInfo entries and downloads each image once per screen
 * size, either to files in a temp folder or into memory. It then prunes stale cache files.
 * _bgThread, guarded by _lock, marks a running refresh. Each image's size dictionary is locked
 * because the thread fills it while GetImage reads it. Failures are kept in LastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using ComputerBeacon.Json;
using System.ServiceModel;
using System.Collections.Specialized;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using de.dalmeren.vET2014A_LIGHT_MULTI;
using DateTimeOffset = System.DateTimeOffset;
namespace dordaFen
{
	public class ImagesProvider
	{
		/// <summary>
		/// One displayable image plus its downloaded renditions; imageDataByResolution is keyed by
		/// exact screen size and is locked on itself for every read and write.
		/// </summary>
		public class ImageInfo
		{
			public string title;
			public string url;
			public string pagesUrl;
			public string copyright;
			public Dictionary<Size, ImageRef> imageDataByResolution;
			public string time;

			/// <summary>
			/// Meta2ImageInfos sets time to a string.Join result, which is an empty string rather
			/// than null when there are no parts, so those images take the formatted branch.
			/// </summary>
			public string fulltitle
			{
				get
				{
					if (this.time != null)
						return string.Format("{0} {1}", this.title, this.time);
					return this.title;
				}
			}

			/// <summary>
			/// Returns null when no rendition exists for exactly this size; for a FileImageRef the
			/// file is read while the dictionary lock is held.
			/// </summary>
			public byte[] GetDataForRes(Size res)
			{
				lock (imageDataByResolution)
				{
					if (imageDataByResolution.ContainsKey(res))
						return imageDataByResolution[res].GetBytes();
				}
				return null;
			}

			public bool HasDataForRes(Size res)
			{
				lock (imageDataByResolution)
				{
					return imageDataByResolution.ContainsKey(res);
				}
			}
		}

		public abstract class ImageRef
		{
			public abstract byte[] GetBytes();
		}
		public class MemoryImageRef : ImageRef
		{
			private readonly byte[] _blob;

			public MemoryImageRef(byte[] blob)
			{
				this._blob = blob;
			}

			public override byte[] GetBytes()
			{
				return _blob;
			}
		}
		public class FileImageRef : ImageRef
		{
			private readonly string _filename;

			public FileImageRef(string filename)
			{
				this._filename = filename;
			}

			/// <summary>
			/// Reads the whole file on each call; nothing is kept in memory between calls.
			/// </summary>
			public override byte[] GetBytes()
			{
				return File.ReadAllBytes(this._filename);
			}
		}

		public ImagesProvider()
		{
			this.MetaApi = new dordaFen.Meta.MetaApiClient(Meta.MetaApiClient.GetUrl(AppConfig.MetaServer));
		}

		/// <summary>
		/// Returns a random image that has a rendition for exactly this size. It returns null
		/// before the first refresh has produced a list, or when no image has been downloaded at
		/// that size yet.
		/// </summary>
		public ImageInfo GetImage(Size resolution)
		{
			UpdateInBackground();

			if (_images != null)
			{
				List<ImageInfo> images = _images.Where(x => x.HasDataForRes(resolution)).ToList();
				ImageInfo image = images.RandomItem();
				if (image != null)
					return image;
			}
			return null;
		}

		/// <summary>
		/// Replaced as a whole by the background thread after each successful search; entries fill
		/// in with renditions afterwards.
		/// </summary>
		List<ImageInfo> _images = null;
		DateTimeOffset _imagesTimestamp;
		object _lock = new object();
		Thread _bgThread = null;
		bool DiskCache = true;

		public Meta.MetaApiClient MetaApi { get; private set; }
		public Exception LastException { get; private set; }
		/// <summary>
		/// Environment.TickCount in milliseconds at the last thread start; 0 means no thread has
		/// started yet.
		/// </summary>
		long lastUpdateTicks = 0;
		void UpdateInBackground()
		{
			// A cheap check without the lock; the check is repeated inside the lock so two
			// concurrent callers cannot both start a thread.
			if (_bgThread != null)
				return; // still running, don't restart
			lock (_lock)
			{
				if (_bgThread != null)
					return;
				// 120000 ms is two minutes. Example: a start at tick 1,000,000 blocks a call at
				// 1,100,000 (1,120,000 > 1,100,000), and a call at 1,130,000 starts a new thread.
				if (lastUpdateTicks != 0 && (lastUpdateTicks + 120000) > Environment.TickCount)
					return;
				lastUpdateTicks = Environment.TickCount;
				_bgThread = new Thread(UpdateInBackgroundStart);
				_bgThread.Name = "bgupdate-" + Environment.TickCount;
				// A background thread does not keep the process alive on exit.
				_bgThread.IsBackground = true;
				_bgThread.Start();
			}
		}

		void UpdateInBackgroundStart()
		{
			// Cleared first so IsConnectionError describes only the latest run.
			this.LastException = null;

			// This early return bypasses the try/finally below, so it must clear _bgThread itself,
			// or no later refresh could start. Example: after a fetch at minute 0, threads started
			// at minutes 2 and 4 exit here, and the first thread started after minute 5 fetches
			// again.
			if (_images != null && DateTimeOffset.Now - _imagesTimestamp < TimeSpan.FromMinutes(5))
			{
				lock (_lock)
				{
					_bgThread = null;
				}
				return;
			}

			try
			{
				// If the search throws, _images is not assigned and the previous list stays in
				// use.
				_images = GetImagesFromMeta_Multi();
				_imagesTimestamp = DateTimeOffset.Now;

				Log("info", "got " + _images.Count + " images");

				// Cache file names belonging to current images, passed to PruneCache so they
				// survive.
				var cacheKeysNotToKill = new Dictionary<string, bool>();
				foreach (var image in _images)
				{
					foreach (var screen in Screen.AllScreens)
					{
						string url = Utilities.ResizedUrl(image.url, screen.Bounds.Size.Width, screen.Bounds.Size.Height);
						try
						{
							// Two screens of the same size share one rendition: the second pass
							// finds it and skips, and the first pass has already recorded the
							// cache key.
							if (image.HasDataForRes(screen.Bounds.Size)) continue;

							if (DiskCache)
							{
								string folder = Path.Combine(Path.GetTempPath(), "dordaFen");
								Directory.CreateDirectory(folder);

								string cacheKey = Utilities.Url2CacheKey(url);
								string filename = Path.Combine(folder, cacheKey);
								var fileinfo = new FileInfo(filename);
								// A non-empty cached file is reused, including one left by an
								// earlier run; an empty file counts as missing.
								if (!fileinfo.Exists || fileinfo.Length == 0)
								{
									Log("debug", "loading " + url);
									byte[] imageData;
									using (var client = new WebClient()) imageData = client.DownloadData(url);
									// Writing to a .tmp file, deleting the target and then moving
									// means the cache name only ever holds a complete download.
									// File.Move fails when the target exists, hence the delete.
									File.WriteAllBytes(filename + ".tmp", imageData);
									File.Delete(filename);
									File.Move(filename + ".tmp", filename);
								}
								lock (image.imageDataByResolution)
								{
									image.imageDataByResolution[screen.Bounds.Size] = new FileImageRef(filename);
								}
								cacheKeysNotToKill[cacheKey] = true;
							}
							else
							{
								byte[] imageData;
								using (var client = new WebClient()) imageData = client.DownloadData(url);
								lock (image.imageDataByResolution)
								{
									image.imageDataByResolution[screen.Bounds.Size] = new MemoryImageRef(imageData);
								}
							}
						}
						catch (Exception)
						{
							Log("error", "error loading " + url);
						}
					}
				}

				if (DiskCache)
				{
					// Runs only after every image and screen has been handled, so the keep set is
					// complete.
					PruneCache(cacheKeysNotToKill);
				}
			}
			catch (Exception ex)
			{
				Log("error", "UpdateInBackgroundStart exploded: " + ex);
				this.LastException = ex;
			}
			finally
			{
				Log("debug", "UpdateInBackgroundStart finally done");
				// Clearing _bgThread here lets the next GetImage start a refresh after a success
				// or a failure.
				lock (_lock)
				{
					_bgThread = null;
				}
			}
		}

		/// <summary>
		/// Deletes a cache file only when it is outside the keep set and both its last access and
		/// last write are over three days old; a file touched two days ago stays. Delete errors,
		/// such as a file in use, are ignored. Leftover .tmp files are removed by the same rule.
		/// </summary>
		void PruneCache(IDictionary<string, bool> cacheKeysNotToKill)
		{
			string folder = Path.Combine(Path.GetTempPath(), "dordaFen");
			var dir = new DirectoryInfo(folder);
			if (!dir.Exists) return;

			var cutoffDate = DateTime.Now.AddDays(-3);
			var files = dir.GetFiles();
			foreach (var file in files)
			{
				if (cacheKeysNotToKill.ContainsKey(file.Name)) continue;
				if (file.LastAccessTime > cutoffDate) continue;
				if (file.LastWriteTime > cutoffDate) continue;
				try
				{
					file.Delete();
				}
				catch
				{
				}
			}
		}


		void Log(string level, string p)
		{
		}
		/// <summary>
		/// Emits one escaped key=value pair per value, joined with "&amp;"; key "a" with values "x"
		/// and "y z" gives "a=x&amp;a=y%20z".
		/// </summary>
		static string ToQueryString(NameValueCollection nvc)
		{
			var array = (
				from key in nvc.AllKeys
				from value in nvc.GetValues(key)
				select string.Format(
					"{0}={1}",
					Uri.EscapeDataString(key),
					Uri.EscapeDataString(value))
				).ToList();
			return string.Join("&", array.ToArray());
		}

		/// <summary>
		/// Builds a JSON request holding the experience and a parameters array with one sub-query
		/// per predefined slideshow query. It tries the terminal's queries first and falls back to
		/// those for an empty terminal when that list is empty.
		/// </summary>
		List<ImageInfo> GetImagesFromMeta_Multi()
		{
			var json_params = new JsonObject();
			json_params["experience"] = AppConfig.Experience;
			var parameters = new JsonArray();
			json_params["parameters"] = parameters;
			try
			{
				var predefined = MetaApi.GetPredefinedSlideshowQueries(AppConfig.Experience, AppConfig.Terminal);
				if (predefined != null && predefined.Count == 0)
				{
					predefined = MetaApi.GetPredefinedSlideshowQueries(AppConfig.Experience, "");
				}

				if (predefined != null)
					foreach (var query in predefined)
					{
						var and_query = new JsonObject();
						and_query["limit"] = 10;
						and_query["predefined"] = query.id;
						if (AppConfig.HasCoordinate && query.type != "Article" && query.type != "Package")
						{
							// XmlConvert writes culture-invariant numbers, so the decimal
							// separator is "." on any system locale.
							and_query["latitude"] = XmlConvert.ToString(AppConfig.Latitude);
							and_query["longitude"] = XmlConvert.ToString(AppConfig.Longitude);
						}
						parameters.Add(and_query);
					}

				// A lone query gets a limit of 100 instead of 10, so one query still fills the
				// slideshow.
				if (parameters.Count == 1)
				{
					((JsonObject)parameters[0])["limit"] = 100;
				}
			}
			catch
			{
			}

			// Reached when the predefined lookup failed before adding anything or returned no
			// queries; a default POI query with limit 30 is used instead.
			if (parameters.Count == 0)
			{
				var and_query = new JsonObject();
				and_query["limit"] = 30;
				and_query["type"] = "POI";
				and_query["q"] = "systag:has_image highlight:true";
				parameters.Add(and_query);
			}

			var res = MetaApi.SearchMulti(json_params);
			// The invalid-experience check runs first, since a refused experience comes without
			// results; then the empty-result and no-hits checks. Each throws and so leaves the old
			// _images unchanged.
			if (res != null && res.status == "INVALID_EXPERIENCE") throw new Exception(res.message);
			if (res == null || res.results == null || res.results.Count == 0) throw new Exception("Es wurden keine Daten geladen.");

			if (!ContainsSomeData(res)) throw new Exception("Es wurden keine Treffer gefunden.");

			// The MultiResult overload is chosen, which flattens all sub-results before the list
			// is shuffled.
			var lst = ImagesProvider.Meta2ImageInfos(res);
			lst.Shuffle();
			return lst;
		}
		/// <summary>
		/// Each item contributes at most one image, taken from its first media object whose type
		/// starts with "image/". Items without such media are skipped.
		/// </summary>
		static List<ImageInfo> Meta2ImageInfos(Meta.IResult res)
		{
			var ret = new List<ImageInfo>();
			if (res.iitems != null)
				foreach (var item in res.iitems)
				{
					if (item.imedia_objects == null || item.imedia_objects.Count == 0) continue;
					foreach (var media in item.imedia_objects)
					{
						if (media.type != null && media.type.StartsWith("image/"))
						{
							// eine valide URL entdeckt!
							var subtitle_parts = new List<string>();

							// Events use interval_start, or interval_first_match_start as a
							// fallback. The date text is formatted with the current culture's
							// names.
							if (item.type == "Event")
							{
								// zeit anzeigen
								string t = item.GetAttribute("interval_start", null)
									?? item.GetAttribute("interval_first_match_start", null);
								if (t != null)
								{
									DateTimeOffset dto = DateTimeOffset.Parse(t);
									subtitle_parts.Add(dto.ToString("dddd, d. MMMM HH:mm"));
								}
							}

							if (item.categories != null && item.categories.Count > 0)
								subtitle_parts.Add(string.Join(", ", item.categories));
							if (item.type == "Tour")
							{
								if (item.length != null && item.length > 0)
									subtitle_parts.Add(Utilities.FormatDistance(item.length.Value));
								if (item.duration != null && item.duration > 0)
									subtitle_parts.Add(Utilities.FormatDuration((int)item.duration.Value));

								if (!string.IsNullOrEmpty(item.difficultyText))
									subtitle_parts.Add(item.difficultyText);
							}

							// Example: categories ["Museum", "Park"] alone give the subtitle
							// "Museum, Park"; a Tour also appends distance, duration and
							// difficulty, joined with " · ".
							var subtitle = string.Join(" · ", subtitle_parts);

							// Example: source "S" and organisation "O" give "Bild © S,
							// Organisation: O"; ", " is added only when something precedes it.
							var copyright = "";

							if (!string.IsNullOrEmpty(media.source))
							{
								copyright += "Bild © " + media.source;
							}

							var org = item.organisationName;
							if (!string.IsNullOrEmpty(org))
							{
								if (copyright.Length > 0) copyright += ", ";
								copyright += "Organisation: " + org;
							}

							if (item.isource != null && !string.IsNullOrEmpty(item.isource.value))
							{
								if (copyright.Length > 0) copyright += ", ";
								copyright += "Datenquelle: " + item.isource.value;
							}

							ret.Add(new ImageInfo()
							{
								title = item.title + (string.IsNullOrEmpty(item.city) ? "" : ", " + item.city),
								time = subtitle,
								pagesUrl = string.Format("http://pages.example/de/{0}/wlan/detail/{1}/{2}/s", Uri.EscapeDataString(AppConfig.Experience), item.type, item.global_id),
								url = media.url,
								imageDataByResolution = new Dictionary<System.Drawing.Size, ImageRef>(),
								copyright = copyright,
							});
							break;
						}
					}
				}
			return ret;
		}
		static List<ImageInfo> Meta2ImageInfos(MultiResult mres)
		{
			var ret = new List<ImageInfo>();
			if (mres != null && mres.results != null)
				foreach (var r in mres.results)
					ret.AddRange(Meta2ImageInfos(r));
			return ret;
		}

		/// <summary>
		/// True when any sub-result has items, even if none of them has image media; in that case
		/// the caller gets an empty list, and GetImage returns null.
		/// </summary>
		static bool ContainsSomeData(MultiResult mres)
		{
			foreach (var r in mres.results)
				if (r.items != null && r.items.Count > 0) return true;
			return false;
		}

		/// <summary>
		/// Only a WebException thrown directly counts; the plain Exceptions thrown by
		/// GetImagesFromMeta_Multi report false.
		/// </summary>
		public bool IsConnectionError
		{
			get
			{
				var ex = this.LastException;
				if (ex == null) return false;
				if (ex is WebException) return true;
				return false;
			}
		}
	}
}
