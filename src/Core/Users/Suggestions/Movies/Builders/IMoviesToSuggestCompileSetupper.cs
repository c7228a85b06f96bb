namespace Common.Core.Users.Suggestions.Movies.Builders
{
	/// <summary>
	/// Redéfini un suggestions suite à la visualisation d'un film pour un utilisateur
	/// </summary>
    public interface IMoviesToSuggestCompileSetupper
    {
		void Setup(string userid);
	}
}
