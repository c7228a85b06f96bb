/*
 * Factory contract converting a Vod into a VodWithImage.
 */
using Common.SharedObject;

namespace Common.Factories
{
    public interface IVodWithImageFactory
    {
        VodWithImage Create(Vod vod);
    }
}
