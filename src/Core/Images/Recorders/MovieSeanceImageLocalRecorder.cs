/*
 * Builds storage paths for a screening image from a MovieSeanceImageRequest. Every path ends in a
 * fixed .png name, so GetExtension is not used.
 */
using System;
using System.Configuration;

namespace Common.Core.Images.Recorders
{
    public class MovieSeanceImageLocalRecorder : ImageLocalRecorder
    {
        private readonly MovieSeanceImageRequest _request; 

        public MovieSeanceImageLocalRecorder(MovieSeanceImageRequest request)
        {
            _request = request;
        }

        protected override string GetExtension()
        {
            throw new NotSupportedException();
        }

        public override string GetLocalPathFile()
        {
            // For example, movie m1, room "Room_1", format "3D" and time "20_30" give
            // {images-local-location}\Movies\m1\Seances\{Date}\Room_1\3D\20_30.png.
            return $@"{ConfigurationManager.AppSettings["images-local-location"]}\Movies\{_request.MovieId}\Seances\{_request.Date}\{_request.Room}\{_request.Format}\{_request.Time}.png";
        }

        public override string GetPublicPathFile()
        {
            return $@"{ConfigurationManager.AppSettings["images-public-location"]}/Movies/{_request.MovieId}/Seances/{_request.Date}/{_request.Room}/{_request.Format}/{_request.Time}.png";
        }

        /// <summary>
        /// Folder part only; GetFtpFilePath appends the time-based file name to it.
        /// </summary>
        public override string GetFtpDirectoryPath()
        {
            return $@"{ConfigurationManager.AppSettings["ftp-host"]}/Movies/{_request.MovieId}/Seances/{_request.Date}/{_request.Room}/{_request.Format}";
        }

        public override string GetFtpFilePath()
        {
            return $@"{GetFtpDirectoryPath()}/{_request.Time}.png";
        }
    }
}
