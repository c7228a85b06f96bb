/*
 * Builds the full locations of the JSON data files from one root. The root is a local folder under
 * the application base directory when the files-location app setting is present, and a fixed web
 * address otherwise.
 */
using System;
using System.Configuration;
using System.IO;

namespace Common.Resources
{
    public static class FilesResources
    {
        #region Files
        /// <summary>
        /// A missing setting yields null, which fails the pattern and picks the web fallback. The
        /// file names below are appended with no separator, so a configured folder value needs its
        /// own trailing one.
        /// </summary>
        private static readonly string Racine = ConfigurationManager.AppSettings["files-location"] is string folder ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder) : "http://bot.service.example/Files/";
        public static string Awards = $"{Racine}Awards.json";
        public static string MovieCategories = $"{Racine}MovieCategories.json";
        public static string MovieCategoriesBack = $"{Racine}movie.categories.back.json";
        public static string PatternsSentences = $"{Racine}PatternsSentences.json";
        public static string Vods = $"{Racine}vods.json";
        #endregion
    }
}
