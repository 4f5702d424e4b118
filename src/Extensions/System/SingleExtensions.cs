using System;

/*
 * Extension methods for the float type
 */
namespace BRANOLIO.Extensions.System {
  public static class SingleExtensions {
    /// <summary>Determines whether two values are equal within floating-point tolerance.</summary>
    public static bool AlmostEquals(this float value, float other) {
      return Math.Abs(value - other) <= Math.Max(Math.Abs(value), Math.Abs(other)) * 1E-6f;
    }

    /// <summary>Determines whether a value lies between two bounds, whichever of them is larger.</summary>
    public static bool IsBetween(this float value, float bound1, float bound2, bool inclusive = true) {
      float min = Math.Min(bound1, bound2);
      float max = Math.Max(bound1, bound2);
      return inclusive ? value >= min && value <= max : value > min && value < max;
    }
  }
}
