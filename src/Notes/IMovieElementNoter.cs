/*
 * Contract for notes on movie elements: creating a note, describing it, liking and disliking it,
 * and adding, removing, liking and disliking comments on the note or on its comments. Only Note
 * takes a nullable element id; every other member uses non-null Guid ids.
 */
using System;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Notes
{
	public interface IMovieElementNoter
    {
		ElementBaseLiked Note(Guid? elementId, int degree, string pattern, params object[] args);
		void AddDescriptionToNote(Guid elementId, string description);
		void LikeNote(Guid elementId, string liker);
		void DisLikeNote(Guid elementId, string liker);
		LocalComment AddCommentToNote(Guid elementId, string commentator, string comment);
		/// <summary>
		/// Unlike the other note-level members, this one is addressed by a parent comment id rather
		/// than an element id.
		/// </summary>
		void RemoveCommentFromNote(Guid commentParentId, Guid commentId);
		void LikeComment(Guid elementId, Guid commentId, string liker);
		void DisLikeComment(Guid elementId, Guid commentId, string liker);
		LocalComment AddCommentToComment(Guid elementId, Guid commentId, string commentator, string comment);
		void RemoveCommentFromComment(Guid elementId, Guid commentParentId, Guid commentId);
	}
}
