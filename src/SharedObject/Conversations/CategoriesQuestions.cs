using System;
using System.Collections.Generic;
using Common.Datas;
using Common.SharedObject.Category;

namespace Common.SharedObject.Conversations
{
    /// <summary>The categories a member is asked to rate: those of the CategoriesResum collection.</summary>
    public class CategoriesQuestions
    {
        private static readonly Lazy<CategoriesQuestions> Lazy =
            new Lazy<CategoriesQuestions>(() => new CategoriesQuestions());

        public static CategoriesQuestions Instance => Lazy.Value;

        public List<CategoryResum> Entities { get; }

        private CategoriesQuestions()
        {
            Entities = MongoContext.Instance.CategoryResumFactory.GetItems();
        }
    }
}
