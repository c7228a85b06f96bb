namespace Common.Core.Extractors
{
    public interface IEntityExtractable
    {
    }
}
