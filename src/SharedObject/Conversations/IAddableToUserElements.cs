namespace Common.SharedObject.Conversations
{
    public interface IAddableToUserElements
    {
    }
}
