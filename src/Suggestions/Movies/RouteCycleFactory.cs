/*
 * Builds a route of tag degrees to draw movies from. Build keeps those of degrees 5, 4 and 3 for
 * which the user has liked tags. It then walks them repeatedly, adding a degree with 3 movies when
 * it is the route's highest and with 1 movie when it follows the highest, until the requested
 * count is used up. RouteCycleModels is the list of degree and count pairs, together with the
 * queries the walk needs.
 */
using Common.SharedObject.Conversations;
using System.Collections.Generic;
using System.Linq;

namespace Common.Suggestions.Movies
{
    public class RouteCycleFactory
    {
        IUserSuggestable _user;

        int _moviesCount;

        public IRouteCycleModels RouteCycle { get; private set; }

        List<int> _degrees = new List<int> { 5, 4, 3 };

        RouteCycleFactory()
        {
            RouteCycle = new RouteCycleModels();
        }

        public RouteCycleFactory(IUserSuggestable user, int moviesCount)

            : this()
        {
            _user = user;
            _moviesCount = moviesCount;
        }

        public void Build()
        {
            _degrees = _degrees.Where(degree => _user.GetTagsLiked().HasElements(degree)).ToList();

            if (!_degrees.Any()) return;

            // The loop stops only once the count reaches zero or below, so the route can ask for
            // more movies than requested. With all three degrees and 10 movies, it becomes 5x3,
            // 4x1, 3x1, 5x3, 4x1, 5x3, 4x1, which is 13 movies in all.
            while (_moviesCount > 0)
            {
                int step = 0;

                _degrees.ForEach(degree =>
                {
                    if(!RouteCycle.HasElements() || RouteCycle.IsMaxDegree(degree))
                    {
                        RouteCycle.Add(degree, 3);

                        _moviesCount = _moviesCount - 3;

                        step++;
                    }
                    else if (RouteCycle.Count() == 2 || RouteCycle.IsAfterMaxDegree(degree))
                    {
                        RouteCycle.Add(degree, 1);

                        _moviesCount--;

                        step++;
                    }
                });

                if(step % 6 == 0)
                {
                    var nextDegrees = _degrees.Where(degree => !RouteCycle.HasDegree(degree));

                    if(nextDegrees.Any())

                        RouteCycle.Add(nextDegrees.Max(), 1);
                }
            }
        }

        public bool HasRoute() => RouteCycle.HasElements();
    }

    public class RouteCycleModel
    {
        public int TagDegree { get; set; }

        public int MoviesCount { get; set; }
    }

    public class RouteCycleModels : List<RouteCycleModel>, IRouteCycleModels
    {
        public void Add(int degree, int moviesCount) => base.Add(new RouteCycleModel { TagDegree = degree, MoviesCount = moviesCount });

        public bool HasElements() => this.Any();
        public bool HasDegree(int tagDegree) => this.Any(a => a.TagDegree == tagDegree);
        public bool IsMaxDegree(int tagDegree) => this.Max(a => a.TagDegree) == tagDegree;

        int IRouteCycleModels.Count() => this.Count;

        public List<RouteCycleModel> GetElements() => this.ToList();

        public bool IsAfterMaxDegree(int degree)
        {
            int max = this.Max(a => a.TagDegree);

            // The degree must be below the maximum, and no entry other than the maximum may be
            // higher than it: after 5 then 4, a 4 qualifies but a 3 does not.
            return degree < max && this.All(a => a.TagDegree == max || degree >= a.TagDegree);
        }
    }
}
