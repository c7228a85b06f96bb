/*
 * Base for storing images at paths built by subclasses, either locally or on an FTP server.
 * Subclasses supply the local, public and FTP paths; FilePath is the remote source when one was
 * given, and Extension is set only by the base64 upload. FTP credentials come from the ftp-user
 * and ftp-password app settings each time they are used. Directory creation always comes before
 * the write.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Evrifen.Service.Utilities;
using Evrifen.Teamcity.Loggers;
using NLog;

namespace Common.Core.Images.Recorders
{
    public abstract class ImageLocalRecorder : IImageLocalRecorder
    {
        /// <summary>
        /// Remote source address; null when the parameterless constructor was used.
        /// </summary>
        protected readonly string FilePath;
        /// <summary>
        /// Static, so one logger is shared by every recorder instance.
        /// </summary>
        static protected readonly IProviderLogger Logger = new TeamcityLogger(LogManager.GetCurrentClassLogger());
        /// <summary>
        /// Set only by SaveFileByFtpFromBase64 and kept on the instance, so later path calls on the
        /// same object use it too.
        /// </summary>
        protected string Extension;

        protected abstract string GetExtension();
        public abstract string GetLocalPathFile();
        public abstract string GetPublicPathFile();
        public abstract string GetFtpDirectoryPath();
        public abstract string GetFtpFilePath();

        protected ImageLocalRecorder(string remoteFile)
        {
            FilePath = remoteFile;
        }

        protected ImageLocalRecorder()
        {
            
        }

        /// <summary>
        /// GetDirectoryName returns null for a root path; that case is logged and nothing is
        /// created. DirectoryInfo.Create also builds any missing parent folders.
        /// </summary>
        public void CreateLocalPath()
        {
            var path = Path.GetDirectoryName(GetLocalPathFile());
            if (path == null)
            {
                Logger.Error("directory cannot be null");
                return;
            }

            var directory = new DirectoryInfo(path);
            if (!directory.Exists)
            {
                directory.Create();
            }
        }

        /// <summary>
        /// The folder must exist before DownloadFile writes the local file, which is why
        /// CreateLocalPath runs first.
        /// </summary>
        public void SaveFileToLocal()
        {
            CreateLocalPath();
            using (var client = new WebClient())
            {
                client.DownloadFile(FilePath, GetLocalPathFile());
            }
        }

        /// <summary>
        /// Downloads the remote file fully into memory, then uploads those bytes to the FTP file
        /// path with the same credentialed client.
        /// </summary>
        public void SaveFileByFtpFromRemote()
        {
            FtpTools.MakeFtpDir(GetFtpDirectoryPath(), ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"]);
            using (var ftp = new WebClient() { Credentials = new NetworkCredential(ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"]) })
            {
                var dataFile = ftp.DownloadData(FilePath);
                ftp.UploadData(GetFtpFilePath(), dataFile);
            }
        }

        /// <summary>
        /// Uploads bytes already in memory; the FTP directory is created first so the upload target
        /// exists.
        /// </summary>
        public void SaveFileByFtp(byte[] filedata)
        {
            FtpTools.MakeFtpDir(GetFtpDirectoryPath(), ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"]);
            using (var ftp = new WebClient() { Credentials = new NetworkCredential(ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"]) })
            {
                ftp.UploadData(GetFtpFilePath(), filedata);
            }
        }

        /// <summary>
        /// Parses a data URL, for example "data:image/png;base64,AAAA", where type is "png;base64"
        /// and becomes extension "png". A string that does not match leaves both groups empty and
        /// throws ArgumentNullException. Only the lower-case jpg, jpeg, bmp, gif and png are
        /// accepted, so "PNG" or "svg+xml" throw InvalidOperationException.
        /// </summary>
        public void SaveFileByFtpFromBase64(string base64String)
        {
            var match = Regex.Match(base64String, "data:image/(?<type>.+?),(?<data>.+)");
            var base64Data = match.Groups["data"].Value;
            var extension = match.Groups["type"].Value.Replace(";base64", string.Empty);

            if (Utility.IsNullOrEmpty(base64Data)) throw new ArgumentNullException(nameof(base64Data));
            if (Utility.IsNullOrEmpty(extension)) throw new ArgumentNullException(nameof(extension));
            if (new List<string> {"jpg", "jpeg", "bmp", "gif", "png"}.All(a => a != extension))
                throw new InvalidOperationException(nameof(extension));

            // Must come before GetFtpFilePath, since subclasses build the file name's extension
            // from Extension.
            SetExtension(extension);

            // Throws FormatException when the payload is not valid base64, before any FTP call is
            // made.
            var dataFile = Convert.FromBase64String(base64Data);

            MakeFtpDir();
            using (var ftp = GetClient())
            {
                ftp.UploadData(GetFtpFilePath(), dataFile);
            }
        }

        private void SetExtension(string extension)
        {
            Extension = extension;
        }

        protected void MakeFtpDir()
        {
            FtpTools.MakeFtpDir(GetFtpDirectoryPath(), ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"]);           
        }

        /// <summary>
        /// Returns a new client each call; the caller owns and disposes it.
        /// </summary>
        protected WebClient GetClient()
        {
            return new WebClient { Credentials = new NetworkCredential(ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"]) };                      
        } 
    }
}
