using System;
using System.Linq;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class MovieLikedEvaluatorItemRepositoryPusher : MovieLikedEvaluatorRepositoryPusher
    {
        public MovieLikedEvaluatorItemRepositoryPusher(UserConversations user, IAddableToUserElements element, String movieUrl) : base(user, element, movieUrl)
        {
        }

        public override bool AreadyExist()
        {
            return Movie.LocalCritics.Elements.Any(a =>
            {
                var itemLiked = ElementToAdd as MovieItemLiked;
                if (itemLiked == null) return false;
                return a.Type == itemLiked.Type;
            });
        }

        public override void Push()
        {
            if (Movie.LocalCritics == null)
            {
                Movie.LocalCritics = new MovieLikedEvaluatePack();
            }
            if (Movie.LocalCritics.Elements.All(a =>
            {
                var itemLiked = ElementToAdd as MovieItemLiked;
                if (itemLiked == null) return false;
                return a.Type != itemLiked.Type;
            }))
            {
                Movie.LocalCritics.Elements.Add(ElementToAdd as MovieItemLiked);
            }
            else
            {
                Movie.LocalCritics.Elements = Movie.LocalCritics.Elements.Where(a =>
                {
                    var itemLiked = ElementToAdd as MovieItemLiked;
                    if (itemLiked == null) return false;
                    return a.Type != itemLiked.Type;
                }).ToList();
                Movie.LocalCritics.Elements.Add(ElementToAdd as MovieItemLiked);
            }
            Commit();
        }

        public override void Update()
        {
            if (Movie.LocalCritics == null)
            {
                return;
            }
            Movie.LocalCritics.Elements = Movie.LocalCritics.Elements.Where(a =>
            {
                var itemLiked = ElementToAdd as MovieItemLiked;
                if (itemLiked == null) return false;
                return a.Type != itemLiked.Type;
            }).ToList();
            Movie.LocalCritics.Elements.Add(ElementToAdd as MovieItemLiked);
            Commit();
        }

        public override void Remove()
        {
            if (Movie.LocalCritics.Elements == null)
            {
                return;
            }
            Movie.LocalCritics.Elements.RemoveAll(a =>
            {
                var itemLiked = ElementToAdd as MovieItemLiked;
                if (itemLiked == null) return false;
                return a.Type == itemLiked.Type;
            });
            Commit();
        }
    }
}
