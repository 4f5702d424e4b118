using System;

/*
 * Extension methods for the Exception class
 */
namespace BRANOLIO.Extensions.System {
  public static class ExceptionExtensions {
    /// <summary>
    /// Gets the text of an exception: type, message, stack trace and inner exceptions.
    /// A null exception gives an empty string.
    /// </summary>
    public static string GenerateLog(this Exception e) {
      return e == null ? string.Empty : e.ToString();
    }
  }
}
