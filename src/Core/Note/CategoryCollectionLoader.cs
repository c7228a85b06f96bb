/*
 * Loads a category-to-image JSON file from a web address or local path, and maps category names to
 * image addresses under the movie-categories location.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using Common.Resources;
using Evrifen.Service.Utilities;

namespace Common.Core.Note
{
    public class CategoryCollectionLoader : ICollectionLoader
    {
        public CategoriesCollectionModel Model { get; }

        /// <summary>
        /// The first category whose trimmed, lower-cased name appears inside the request wins, so
        /// list order matters. With no match, DefaultAward is returned, not a category image.
        /// </summary>
        public string GetImage(string name)
        {
            var category = Model.Categories.FirstOrDefault(a => name.ToLower().Trim().Contains(a.Category.Name.ToLower().Trim()));
            return category == null ? ImagesResources.DefaultAward : $"{ImagesResources.MovieCategories}{category.Category.Image}";
        }

        public CategoryCollectionLoader(string pathFile)
        {           
            string content;

            if (Utility.IsNullOrEmpty(pathFile)) 
                throw new ArgumentNullException(nameof(pathFile));

            // Any path containing "http" is downloaded; anything else must be an existing file, or
            // FileNotFoundException is thrown.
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

            // Empty content throws ArgumentNullException.
            if (Utility.IsNullOrEmpty(content)) throw new ArgumentNullException(nameof(content));

            Model = new JavaScriptSerializer().Deserialize<CategoriesCollectionModel>(content);            
        }
    }
}
