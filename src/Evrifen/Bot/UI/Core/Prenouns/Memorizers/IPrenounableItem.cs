/*
 * Contract for items that expose a string key and a string identifier.
 */
namespace Evrifen.Bot.UI.Core.Prenouns.Memorizers
{
    public interface IPrenounableItem
    {
        string GetKey();

        string GetId();
    }
}
