/*
 * Base loader for JSON image collections. The constructor reads the JSON from a web address or
 * local file and deserializes it into Model. GetImage maps a free-text name to an image path,
 * prefixed by the directory a subclass supplies.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using Common.Resources;
using Evrifen.Service.Utilities;

namespace Common.Core.Images.Collections
{
    public abstract class ImagesCollectionLoader : Note.ICollectionLoader
    {
        public ImagesCollectionModel Model { get; }

        /// <summary>
        /// Picks the first entry whose trimmed, lower-cased name is a substring of the trimmed,
        /// lower-cased request, so the entry order decides ties. For example, "Best Picture Oscar"
        /// matches an entry named "oscar". With no match, DefaultAward is returned without the
        /// directory prefix.
        /// </summary>
        public string GetImage(string name)
        {
            var item = Model.Images.FirstOrDefault(a => name.ToLower().Trim().Contains(a.Image.Name.ToLower().Trim()));
            return item == null ? ImagesResources.DefaultAward : $"{GetDirectory()}{item.Image.Path}";
        }

        protected abstract string GetDirectory();

        protected ImagesCollectionLoader(string pathFile)
        {           
            string content;

            if (Utility.IsNullOrEmpty(pathFile)) 
                throw new ArgumentNullException(nameof(pathFile));

            // Any path containing "http" anywhere is downloaded; all others must be an existing
            // local file, or FileNotFoundException is thrown.
            if (pathFile.Contains("http"))
            {
                using (var client = new WebClient())
                {
                    content = client.DownloadString(pathFile);
                }
            }
            else
            {
                if(!File.Exists(pathFile))                
                    throw new FileNotFoundException(pathFile);

                content = File.ReadAllText(pathFile); 
            }

            // An empty body is rejected before deserialization.
            if (Utility.IsNullOrEmpty(content)) throw new ArgumentNullException(nameof(content));

            Model = new JavaScriptSerializer().Deserialize<ImagesCollectionModel>(content);            
        }
    }
}
