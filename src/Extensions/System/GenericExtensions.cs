/*
 * Extension methods for values of any type
 */
namespace BRANOLIO.Extensions.System {
  public static class GenericExtensions {
    /// <summary>Determines whether a value is null; a value type never is.</summary>
    public static bool IsNull<T>(this T value) {
      return value == null;
    }
  }
}
