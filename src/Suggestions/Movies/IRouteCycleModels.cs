/*
 * Collection of route cycle models, each added with a degree and a movie count, answering
 * presence, size and maximum-degree checks.
 */
using System.Collections.Generic;

namespace Common.Suggestions.Movies
{
    public interface IRouteCycleModels
    {
        void Add(int degree, int moviesCount);
        bool HasElements();
        bool HasDegree(int degree);
        bool IsMaxDegree(int degree);
        bool IsAfterMaxDegree(int degree);

        int Count();

        List<RouteCycleModel> GetElements();
    }
}
