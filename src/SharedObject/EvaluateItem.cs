/*
 * Defines one scored evaluation with its own comment thread and likes. It also defines a factory
 * that stamps new items with a fresh Guid and the current time, and a finder that searches one
 * cinema for an item by id. FindCategory walks the cinema's LocalCritics elements, and FindRole
 * walks each actor's EvaluateElement. Both scan every item and return null when nothing matches.
 */
using System;
using System.Collections.Generic;
using Common.Updaters.Notes;
using Evrifen.Service.Utilities;
using Common.Updaters;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class EvaluateItem : ILikeables, ICommentables
    {
        public EvaluateItem()
        {
            Comments = new List<LocalComment>();
            Likes = new List<Like>();
        }
        
        /// <summary>
        /// Nullable, so an item can exist without an id; such an item never matches a finder
        /// lookup, because Equals with a null Id is false.
        /// </summary>
        [DataMember]
        public Guid? Id { get; set; }
        [DataMember]
        public double Note { get; set; }
        [DataMember]
        public string Noter { get; set; }
        [DataMember]
        public string Comment { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public List<LocalComment> Comments { get; set; }
        [DataMember]
        public List<Like> Likes { get; set; }
    }

    public class EvaluateItemFactory : IEvaluateItemFactory
    {
        /// <summary>
        /// Comments and Likes come from the constructor as empty lists; Date uses DateTime.Now, so
        /// it is local time, not UTC.
        /// </summary>
        public EvaluateItem Create(double note, string noter, string comment)
        {
            return new EvaluateItem
            {
                Id = Guid.NewGuid(),
                Date = DateTime.Now,
                Note = note,
                Noter = noter,
                Comment = comment
            };
        }
    }

    public class EvaluateItemFinder : IEvaluateItemFinder
    {
        private readonly Cinemas.Cinema _cinema;

        public EvaluateItemFinder(Cinemas.Cinema movie)
        {
            _cinema = movie;
        }

        /// <summary>
        /// There is no early exit, so every item is visited; if two items share an id, the last one
        /// found is returned.
        /// </summary>
        public EvaluateItem FindCategory(Guid evaluteId)
        {
            EvaluateItem evaluteItemFinded = null;
            foreach (EvaluateElement evaluteElement in _cinema.LocalCritics.EvaluateElements)
            {
                foreach (EvaluateItem item in evaluteElement.Items)
                {
                    if (Equals(item.Id, evaluteId))
                    {
                        evaluteItemFinded = item;
                    }
                }
            }
            return evaluteItemFinded;
        }

        public EvaluateItem FindRole(Guid evaluteId)
        {
            EvaluateItem evaluteItemFinded = null;
            foreach (PersonBases.Actor actor in _cinema.Actors)
            {
                foreach (EvaluateItem item in actor.EvaluateElement.Items)
                {
                    if (Equals(item.Id, evaluteId))
                    {
                        evaluteItemFinded = item;
                    }
                }
            }
            return evaluteItemFinded;
        }
    }
}
