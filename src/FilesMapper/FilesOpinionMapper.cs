/*
 * Rates a critic sentence as excellent, just good, bad or none by matching it against three lists
 * of regular expressions. The lists are read from fixed text files when the single instance is
 * first requested, one expression per line, and are held for the life of the process. GetOpinion
 * tries the lists in that order and returns the first category with any match, so a sentence
 * matching both an excellent and a bad expression rates Excellent. Editing the files takes effect
 * only after a restart.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Common.SharedObject.Critics;
using Evrifen.Service.Utilities;

namespace Common.FilesMapper
{
    public class FilesOpinionMapper
    {
        private static FilesOpinionMapper instance;
        private static readonly string Directory = ConfigurationManager.AppSettings["critics-location"] is string folder ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder) : @"D:\CineBotData\Critics\";
        /// <summary>
        /// Created on first access with no locking, so concurrent first calls may each build and
        /// load an instance.
        /// </summary>
        public static FilesOpinionMapper Instance
        {
            get
            {
                if (instance != null) return instance;
                instance = new FilesOpinionMapper();
                return instance;
            }
        }

        public List<string> ExcellentOpinionExpressions { get; private set; }
        public List<string> JustGoodOpinionExpressions { get; private set; }
        public List<string> BadOpinionExpressions { get; private set; }

        private FilesOpinionMapper()
        {
            ExcellentOpinionExpressions = GetOpinionExpressions("quality-movie-excellent.txt");
            JustGoodOpinionExpressions = GetOpinionExpressions("quality-movie-just-good.txt");
            BadOpinionExpressions = GetOpinionExpressions("quality-movie-bad.txt");
        }

        public MovieOpinionEnum GetOpinion(string sentence)
        {
            // Each line is lower-cased, cut at the first "//" and trimmed, then used as a pattern.
            // Example: "chef-d'oeuvre // note" becomes "chef-d'oeuvre". An invalid pattern makes
            // Regex.IsMatch throw.
            if (ExcellentOpinionExpressions.Select(a => a.ToLower()).Any(b => Regex.IsMatch(sentence.ToLower(), b.Split(new[]{"//"}, StringSplitOptions.None)[0].Trim())))
            {
                return MovieOpinionEnum.Excellent;
            }
            if (JustGoodOpinionExpressions.Select(a => a.ToLower()).Any(b => Regex.IsMatch(sentence.ToLower(), b.Split(new[]{"//"}, StringSplitOptions.None)[0].Trim())))
            {
                return MovieOpinionEnum.JustGood;
            }
            if (BadOpinionExpressions.Select(a => a.ToLower()).Any(b => Regex.IsMatch(sentence.ToLower(), b.Split(new[] { "//" }, StringSplitOptions.None)[0].Trim())))
            {
                return MovieOpinionEnum.Bad;
            }

            return MovieOpinionEnum.None;
        }

        private List<string> GetOpinionExpressions(string filename)
        {
            var pathFile = Path.Combine(Directory, filename);
            // A missing file gives an empty list, so that category never matches. Encoding.Default
            // is the system ANSI code page on .NET Framework.
            return File.Exists(pathFile) ? File.ReadAllLines(pathFile, Encoding.Default).Select(a => Utility.RemoveBlankSpace(a.Trim())).ToList() : new List<string>();
        }
    }
}
