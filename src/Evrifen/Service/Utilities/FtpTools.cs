using System;
using System.Net;

namespace Evrifen.Service.Utilities
{
    public static class FtpTools
    {
        /// <summary>Creates on the FTP server each level of the folder <paramref name="url"/> that is missing.</summary>
        public static void MakeFtpDir(string url, string user, string password)
        {
            var uri = new Uri(url);
            var path = uri.GetLeftPart(UriPartial.Authority);
            foreach (var segment in uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                path += "/" + segment;
                var request = (FtpWebRequest)WebRequest.Create(path);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.Credentials = new NetworkCredential(user, password);
                try
                {
                    request.GetResponse().Close();
                }
                catch (WebException ex) when ((ex.Response as FtpWebResponse)?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    // 550: the folder is already there
                }
            }
        }
    }
}
