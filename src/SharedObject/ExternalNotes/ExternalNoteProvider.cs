/*
 * Site names for external notes. ExternalNoteProviderClassified keys its display order on these
 * exact strings.
 */
namespace Common.SharedObject.ExternalNotes
{
    public static class ExternalNoteProvider
    {
        public static string Allocine = "AlloCiné";
        public static string ImDb = "IMDb";
        public static string SensCritique = "SensCritique";
        public static string RottenTomatoes = "Rotten Tomatoes";
        public static string LInternaute = "L'Internaute";
    }
}
