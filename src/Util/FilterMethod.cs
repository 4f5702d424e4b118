/*
 * Names three string-match modes: contains, starts with, ends with.
 */
namespace BRANOLIO.Util
{
    public enum FilterMethod
    {
        Contains,
        StartsWith,
        EndsWith,
    }
}
