using System;

namespace BRANOLIO.Util
{
    /// <summary>
    /// The filter method extension
    /// </summary>
    public static class FilterMethodExtensions
    {
        /// <summary>
        /// Determines whether or not a text matches the filter.
        /// </summary>
        /// <param name="filterMethod">The filter method to use</param>
        /// <param name="text">The string to check</param>
        /// <param name="filter">The string to check on</param>
        /// <returns>
        ///   <c>true</c> if [is filter matched] [the specified filter method]; otherwise, <c>false</c>.
        /// </returns>
        public static bool Matches(
            this FilterMethod filterMethod,
            string text,
            string filter)
        {
            return (filter == null)
                   || (filterMethod == FilterMethod.Contains
                       && text.Contains(filter))
                   || (filterMethod == FilterMethod.StartsWith
                       && text.StartsWith(filter))
                   || (filterMethod == FilterMethod.EndsWith
                       && text.EndsWith(filter));
        }
    }
}
