namespace Evrifen.Bot.UI.Core.Prenouns.Memorizers
{
    public interface IPrenounMemorizer
    {
        /// <summary>
        /// To remember item to cues who is replace by prenoun.
        /// </summary>
        /// <param name="item">The item saved to call later by prenoun.</param>
        void Save(IPrenounableItem item);

        T GetResponse<T>();        
    }
}
