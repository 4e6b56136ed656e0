using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace dordaFen
{
    public static class Utilities
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// The image service scales a picture to the width and height given in its query.
        /// </summary>
        public static string ResizedUrl(string url, int width, int height)
        {
            return url + (url.Contains("?") ? "&" : "?") + "width=" + width + "&height=" + height;
        }

        /// <summary>
        /// The lower-case hex MD5 of the URL: a valid file name, the same for the same URL.
        /// </summary>
        public static string Url2CacheKey(string url)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(url));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// "850 m" under a kilometre, else kilometres with one decimal in the current culture.
        /// </summary>
        public static string FormatDistance(int metres)
        {
            if (metres < 1000)
            {
                return metres + " m";
            }

            return (metres / 1000.0).ToString("0.0", CultureInfo.CurrentCulture) + " km";
        }

        /// <summary>
        /// "45 min" under an hour, else hours and minutes such as "3:05 h".
        /// </summary>
        public static string FormatDuration(int minutes)
        {
            if (minutes < 60)
            {
                return minutes + " min";
            }

            return string.Format("{0}:{1:00} h", minutes / 60, minutes % 60);
        }

        public static double InterpolateDouble(double from, double to, double ratio)
        {
            return from + (to - from) * ratio;
        }

        /// <summary>
        /// A random element, or the default (null) for an empty list.
        /// </summary>
        public static T RandomItem<T>(this IList<T> list)
        {
            if (list.Count == 0)
            {
                return default(T);
            }

            lock (random)
            {
                return list[random.Next(list.Count)];
            }
        }

        /// <summary>
        /// Shuffles the list in place (Fisher-Yates).
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            lock (random)
            {
                for (int i = list.Count - 1; i > 0; i--)
                {
                    int j = random.Next(i + 1);
                    T tmp = list[i];
                    list[i] = list[j];
                    list[j] = tmp;
                }
            }
        }
    }
}
