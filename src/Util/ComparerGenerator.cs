using System;
using System.Collections.Generic;

namespace BRANOLIO.Util
{
    /// <summary>
    /// The comparer generator
    /// </summary>
    public static class ComparerGenerator
    {
        /// <summary>
        /// Gets the IComparer for the T comparison Comparison.
        /// </summary>
        /// <typeparam name="T">The type of data</typeparam>
        /// <param name="comparison">The comparison method</param>

        public static IComparer<T> GetComparer<T>(Comparison<T> comparison)
        {
            return new ComparerImplementation<T>(comparison);
        }


        /// <summary>
        /// The comparer implemenation class
        /// </summary>
        /// <typeparam name="T">Type of data</typeparam>
        private class ComparerImplementation<T> : IComparer<T>
        {
            private readonly Comparison<T> _comparison;

            public ComparerImplementation(Comparison<T> comparison)
            {
                this._comparison = comparison;
            }

            public int Compare(T x, T y)
            {
                return this._comparison(x, y);
            }
        }
    }
}
