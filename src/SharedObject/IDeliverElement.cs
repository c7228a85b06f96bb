namespace Common.SharedObject
{
    public interface IDeliverElement
    {
    }
}
