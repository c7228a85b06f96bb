using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using MongoDB.Bson;

namespace Evrifen.Service.Utilities
{
    public static class Utility
    {
        private static readonly Random Random = new Random();

        public const string UrlPattern = @"^(https?|ftp)://[^\s/$.?#][^\s]*$";

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>A random entry of the list <paramref name="choices"/>, cut by <paramref name="separator"/>, without the blanks that lead it.</summary>
        public static string GetRndStr(string choices, string separator)
        {
            var entries = choices.Split(new[] { separator }, StringSplitOptions.None);
            lock (Random)
            {
                return entries[Random.Next(entries.Length)].TrimStart();
            }
        }

        /// <summary>Collapses each run of blanks into one space; line breaks stay.</summary>
        public static string RemoveBlankSpace(string value)
        {
            return value == null ? null : Regex.Replace(value, @"[^\S\r\n]{2,}", " ");
        }

        public static string GetUserNameOfEmail(this string email)
        {
            if (email == null) return null;
            var at = email.IndexOf('@');
            return at < 0 ? email : email.Substring(0, at);
        }

        public static List<T> ConvertToList<T>(string values, char separator)
        {
            var converter = TypeDescriptor.GetConverter(typeof(T));
            return values.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries)
                .Select(a => (T)converter.ConvertFromInvariantString(a.Trim()))
                .ToList();
        }

        public static DateTime GetDateTime(DateTime date, string timeZoneId)
        {
            return TimeZoneInfo.ConvertTime(date, TimeZoneInfo.FindSystemTimeZoneById(timeZoneId));
        }

        public static DateTime ParisDateTime(DateTime date)
        {
            return GetDateTime(date, "Romance Standard Time");
        }

        public static T ToEnum<T>(this string value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        public static bool IsObjectId(this string value)
        {
            return ObjectId.TryParse(value, out _);
        }

        public static bool IsNumeric(this string value)
        {
            return double.TryParse(value, out _);
        }

        public static IEnumerable<T> WithoutLast<T>(this IEnumerable<T> source)
        {
            var items = source.ToList();
            return items.Take(items.Count - 1);
        }
    }
}
