using System;

/*
 * Extension methods for the double type
 */
namespace BRANOLIO.Extensions.System {
  public static class DoubleExtensions {
    /// <summary>Determines whether two values are equal within floating-point tolerance.</summary>
    public static bool AlmostEquals(this double value, double other) {
      return Math.Abs(value - other) <= Math.Max(Math.Abs(value), Math.Abs(other)) * 1E-15;
    }
  }
}
