/*
 * Chooses whether Pool builds its minimum instances up front or on demand.
 */
namespace BRANOLIO.Util.Pooling
{
    public enum LoadingMode
    {
        Lazy = 0,
        Eager = 1
    }
}
