/*
 * Gathers the ids of every user an activity batch refers to. That is the acting user of each
 * activity plus, depending on its Type, the commentator, parent commentator, noter, liker or
 * reacting user named in its data. Each handled Type must match its concrete data class, because a
 * mismatch throws InvalidCastException and stops the whole batch. Types with no case here, such as
 * the add-as and news activities, contribute only UserId. Duplicates are removed once at the end.
 */
namespace Common.Core.Activities.Extractors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Datas.CollectionFactories.Activities;

    using Models;

    public class ActivitiesUserIdsExtractor : IActivitiesEntityIdsExtractor
    {
        #region Public Methods and Operators

        public IEnumerable<string> GetUserIds(IEnumerable<ActivityData> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // Repeats are allowed while collecting, and the final Distinct removes them.
            var result = new List<string>();

            foreach (var item in data)
            {
                // The acting user is added for every activity, whatever its Type.
                result.Add(item.UserId);

                // The switch relies on Type to choose the data class, and the as-cast in each case
                // checks that the object really is that class.
                switch (item.Type)
                {
                    // A movie comment adds its commentator, who may be the same person as UserId.
                    case ActivityModelType.CommentOnMovie:
                        {
                            var comment = item as CommentOnMovieData;
                            if (comment == null)
                            {
                                throw new InvalidCastException(nameof(item));
                            }

                            result.Add(comment.CommentatorId);
                            break;
                        }

                    // A note comment involves two further users: the one who wrote the note and
                    // the one who commented on it.
                    case ActivityModelType.CommentOnCategoryNote:
                        {
                            var comment = item as CommentOnCategoryNoteData;
                            if (comment == null)
                            {
                                throw new InvalidCastException(nameof(item));
                            }

                            result.Add(comment.CategoryNoterId);
                            result.Add(comment.CommentatorId);
                            break;
                        }

                    // This mirrors the category-note case, with the role noter in place of the
                    // category noter.
                    case ActivityModelType.CommentOnRoleNote:
                        {
                            var comment = item as CommentOnRoleNoteData;
                            if (comment == null)
                            {
                                throw new InvalidCastException(nameof(item));
                            }

                            result.Add(comment.RoleNoterId);
                            result.Add(comment.CommentatorId);
                            break;
                        }

                    // Reactions add the parent commentator and the reacting user. The
                    // category-note and role-note variants also add the noter, while the movie
                    // variant does not.
                    case ActivityModelType.ReactionOnCommentCategoryNote:
                        {
                            var comment = item as ReactionOnCommentCategoryData;
                            if (comment == null)
                            {
                                throw new InvalidCastException(nameof(item));
                            }

                            result.Add(comment.CategoryNoterId);
                            result.Add(comment.CommentatorParentId);
                            result.Add(comment.ReactionUserId);
                            break;
                        }
                    case ActivityModelType.ReactionOnCommentMovie:
                        {
                            var comment = item as ReactionOnCommentMovieData;
                            if (comment == null)
                            {
                                throw new InvalidCastException(nameof(item));
                            }

                            result.Add(comment.CommentatorParentId);
                            result.Add(comment.ReactionUserId);
                            break;
                        }
                    case ActivityModelType.ReactionOnCommentRoleNote:
                        {
                            var comment = item as ReactionOnCommentRoleNoteData;
                            if (comment == null)
                            {
                                throw new InvalidCastException(nameof(item));
                            }

                            result.Add(comment.CommentatorParentId);
                            result.Add(comment.ReactionUserId);
                            result.Add(comment.RoleNoterId);
                            break;
                        }
                    // Likes add the liker, and for category or role notes they also add the note's
                    // author.
                    case ActivityModelType.LikeOnMovie:
                        {
                            var like = item as LikeOnMovieData;
                            if (like == null)
                            {
                                throw new InvalidCastException(nameof(item));
                            }

                            result.Add(like.LikerId);
                            break;
                        }

                    case ActivityModelType.LikeOnCategoryNote:
                        {
                            var like = item as LikeOnCategoryNoteData;
                            if (like == null)
                            {
                                throw new InvalidCastException(nameof(item));
                            }

                            result.Add(like.CategoryNoterId);
                            result.Add(like.LikerId);
                            break;
                        }

                    case ActivityModelType.LikeOnRoleNote:
                        {
                            var like = item as LikeOnRoleNoteData;
                            if (like == null)
                            {
                                throw new InvalidCastException(nameof(item));
                            }

                            result.Add(like.RoleNoterId);
                            result.Add(like.LikerId);
                            break;
                        }

                    // A note on a movie adds its noter, which may equal UserId, and the final
                    // Distinct absorbs such a repeat.
                    case ActivityModelType.NoteOnMovieCategory:
                        {
                            var note = item as NoteOnMovieCategoryData;
                            if (note == null)
                            {
                                throw new InvalidCastException(nameof(item));
                            }

                            result.Add(note.CategoryNoterId);
                            break;
                        }
                    case ActivityModelType.NoteOnMovieRole:
                        {
                            var note = item as NoteOnMovieRoleData;
                            if (note == null)
                            {
                                throw new InvalidCastException(nameof(item));
                            }

                            result.Add(note.RoleNoterId);
                            break;
                        }
                }
            }

            // For example, a CommentOnMovie by u1 with commentator u2 and a LikeOnMovie by u1 with
            // liker u2 collect u1, u2, u1, u2, which Distinct reduces to u1, u2. A null id, if
            // present, passes through as a single entry.
            return result.Distinct().ToList();
        }

        #endregion
    }
}
