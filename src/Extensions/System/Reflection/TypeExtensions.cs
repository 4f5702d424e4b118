/*
 * Reflection is used to look up a public method, field or property on a Type by name and wrap it
 * in a strongly typed Action or Func delegate. The instance groups capture a target object at
 * creation, and the static groups pass a null target. Each helper does the lookup once, returns
 * null when no member with that name and signature is found, and otherwise returns a closure that
 * calls Invoke, GetValue or SetValue on every use. The two flag sets and the two empty arrays
 * below are shared, read-only in practice, by every helper in the class.
 */
using System;
using System.Reflection;

/*
 * Extension methods for the Type class from System.Reflection
 * Allows to pass values and get return from static/instance methods
 * and field/property setter/getter from a static or instance context.
 */
namespace BRANOLIO.Extensions.System.Reflection {
  /// <summary>
  /// The class holds no per-call state, so a returned delegate depends only on the MethodInfo,
  /// FieldInfo or PropertyInfo and the target object it captured. Callers must null-check the
  /// result before calling it, because a missing member is reported as null rather than as an
  /// exception.
  /// </summary>
  public static class TypeExtensions {
    #region Flags

    /// <summary>
    /// FlattenHierarchy lets the static lookups also find public static members declared on base
    /// classes. For example, GetStaticAction on a derived type can resolve a static method defined
    /// only on its parent. Without this flag, those inherited static members would not be returned.
    /// </summary>
    static BindingFlags PublicStaticFlags    = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

    /// <summary>
    /// FlattenHierarchy is not needed here because public instance members inherited from base
    /// classes are already included when only Instance and Public are set. Non-public members are
    /// never matched by either flag set.
    /// </summary>
    static BindingFlags PublicInstanceFlags  = BindingFlags.Public | BindingFlags.Instance;

    #endregion

    #region Common parameters

    /// <summary>
    /// An empty type array makes GetMethod select only the overload that takes no parameters.
    /// Passing null instead would mean something different to GetMethod, so this array is what pins
    /// the zero-argument case.
    /// </summary>
    static Type[] ParameterlessMethodArguments = new Type[0];

    /// <summary>
    /// This array is reused for every parameterless Invoke call, so those calls allocate no
    /// argument array of their own.
    /// </summary>
    static object[] NoArguments = new object[0];

    #endregion

    #region Public Instance Actions

    /// <summary>
    /// The method is resolved immediately, and only the MethodInfo and the instance are captured by
    /// the closure. Calling the returned Action repeats the reflective Invoke each time and does
    /// not look the method up again.
    /// </summary>
    public static Action GetInstanceAction(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, ParameterlessMethodArguments, null);

      // Returning null here, rather than throwing, keeps "no such method" distinguishable from a
      // failure that happens later during the call itself.
      return method == null ? null : new Action(() =>
      {
        // Exceptions thrown by the target method arrive wrapped in TargetInvocationException. If
        // the captured instance is null or is not of the looked-up type, Invoke throws
        // TargetException when the delegate is called, not when it is created.
        method.Invoke(instance, NoArguments);
      });
    }

    /// <summary>
    /// The generic argument T is the exact parameter-type list passed to GetMethod. For example, T
    /// = int finds Foo(int) but not Foo(string), and it yields null if only Foo(long) exists.
    /// </summary>
    public static Action<T> GetInstanceAction<T>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T)
              }, null);

      return method == null ? null : new Action<T>(parameter =>
      {
        // A fresh object array is built on each call, and any value-type argument is boxed into it
        // before Invoke runs.
        method.Invoke(instance, new object[] { parameter });
      });
    }

    /// <summary>
    /// The arities from two to nine all follow the one-argument pattern. Each type parameter, in
    /// order, forms the signature passed to GetMethod, and each delegate argument fills the
    /// matching slot of the Invoke array.
    /// </summary>
    public static Action<T1, T2> GetInstanceAction<T1, T2>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2)
              }, null);

      return method == null ? null : new Action<T1, T2>((p1, p2) =>
      {
        method.Invoke(instance, new object[] { p1, p2 });
      });
    }

    public static Action<T1, T2, T3> GetInstanceAction<T1, T2, T3>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3)
              }, null);

      return method == null ? null : new Action<T1, T2, T3>((p1, p2, p3) =>
      {
        method.Invoke(instance, new object[] { p1, p2, p3 });
      });
    }

    public static Action<T1, T2, T3, T4> GetInstanceAction<T1, T2, T3, T4>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4)
              }, null);

      return method == null ? null : new Action<T1, T2, T3, T4>((p1, p2, p3, p4) =>
      {
        method.Invoke(instance, new object[] { p1, p2, p3, p4 });
      });
    }

    /// <summary>
    /// Argument order matters. p1 through p5 are placed in the array in the same positions as
    /// typeof(T1) through typeof(T5) in the lookup, so swapping two types would resolve a different
    /// overload.
    /// </summary>
    public static Action<T1, T2, T3, T4, T5> GetInstanceAction<T1, T2, T3, T4, T5>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5)
              }, null);

      return method == null ? null : new Action<T1, T2, T3, T4, T5>((p1, p2, p3, p4, p5) =>
      {
        method.Invoke(instance, new object[] { p1, p2, p3, p4, p5 });
      });
    }

    public static Action<T1, T2, T3, T4, T5, T6> GetInstanceAction<T1, T2, T3, T4, T5, T6>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6)
              }, null);

      return method == null ? null : new Action<T1, T2, T3, T4, T5, T6>((p1, p2, p3, p4, p5, p6) =>
      {
        method.Invoke(instance, new object[] { p1, p2, p3, p4, p5, p6 });
      });
    }

    public static Action<T1, T2, T3, T4, T5,T6, T7> GetInstanceAction<T1, T2, T3, T4, T5, T6, T7>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7)
        }, null);

      return method == null ? null : new Action<T1, T2, T3, T4, T5, T6, T7>((p1, p2, p3, p4, p5, p6, p7) =>
      {
        method.Invoke(instance, new object[] { p1, p2, p3, p4, p5, p6, p7 });
      });
    }

    public static Action<T1, T2, T3, T4, T5, T6, T7, T8> GetInstanceAction<T1, T2, T3, T4, T5, T6, T7, T8>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7),
            typeof(T8)
        }, null);

      return method == null ? null : new Action<T1, T2, T3, T4, T5, T6, T7, T8>((p1, p2, p3, p4, p5, p6, p7, p8) =>
      {
        method.Invoke(instance, new object[] { p1, p2, p3, p4, p5, p6, p7, p8 });
      });
    }

    /// <summary>
    /// Nine is the highest arity offered for instance actions. A method with more parameters cannot
    /// be wrapped by this group.
    /// </summary>
    public static Action<T1, T2, T3, T4, T5, T6, T7, T8, T9> GetInstanceAction<T1, T2, T3, T4, T5, T6, T7, T8, T9>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7),
            typeof(T8),
            typeof(T9)
        }, null);

      return method == null ? null : new Action<T1, T2, T3, T4, T5, T6, T7, T8, T9>((p1, p2, p3, p4, p5, p6, p7, p8, p9) =>
      {
        method.Invoke(instance, new object[] { p1, p2, p3, p4, p5, p6, p7, p8, p9 });
      });
    }

    #endregion

    #region Public Instance Functions

    /// <summary>
    /// TResult is used only for the cast of the returned object and plays no part in the lookup. A
    /// method with the right name and no parameters is found whatever its actual return type is.
    /// </summary>
    public static Func<TResult> GetInstanceFunction<TResult>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, ParameterlessMethodArguments, null);

      return (method == null) ? null : new Func<TResult>(() =>
      {
        // The cast is an unbox for value types, so TResult must match the runtime type exactly.
        // For example, if the method returns int and TResult is long, the cast throws
        // InvalidCastException. A void method returns null from Invoke, and casting that null to a
        // value-type TResult throws as well.
        return (TResult) method.Invoke(instance, NoArguments);
      });
    }

    /// <summary>
    /// The one-argument function resolves the method as in the action group, using typeof(T) as the
    /// only parameter type. It then casts the Invoke result to TResult in the same way as the
    /// parameterless version.
    /// </summary>
    public static Func<T, TResult> GetInstanceFunction<T, TResult>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T)
              }, null);

      return method == null ? null : new Func<T, TResult>(parameter =>
      {
        return (TResult) method.Invoke(instance, new object[] { parameter });
      });
    }

    /// <summary>
    /// The overloads from two to nine arguments differ only in arity. The leading type parameters
    /// form the lookup signature, and TResult, always placed last, is used only to cast the result.
    /// </summary>
    public static Func<T1, T2, TResult> GetInstanceFunction<T1, T2, TResult>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2)
              }, null);

      return method == null ? null : new Func<T1, T2, TResult>((p1, p2) =>
      {
        return (TResult) method.Invoke(instance, new object[] { p1, p2 });
      });
    }

    public static Func<T1, T2, T3, TResult> GetInstanceFunction<T1, T2, T3, TResult>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3)
              }, null);

      return method == null ? null : new Func<T1, T2, T3, TResult>((p1, p2, p3) =>
      {
        return (TResult) method.Invoke(instance, new object[] { p1, p2, p3 });
      });
    }

    public static Func<T1, T2, T3, T4, TResult> GetInstanceFunction<T1, T2, T3, T4, TResult>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4)
              }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, TResult>((p1, p2, p3, p4) =>
      {
        return (TResult) method.Invoke(instance, new object[] { p1, p2, p3, p4 });
      });
    }

    public static Func<T1, T2, T3, T4, T5, TResult> GetInstanceFunction<T1, T2, T3, T4, T5, TResult>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5)
              }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, T5, TResult>((p1, p2, p3, p4, p5) =>
      {
        return (TResult) method.Invoke(instance, new object[] { p1, p2, p3, p4, p5 });
      });
    }

    public static Func<T1, T2, T3, T4, T5, T6, TResult> GetInstanceFunction<T1, T2, T3, T4, T5, T6, TResult>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6)
              }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, T5, T6, TResult>((p1, p2, p3, p4, p5, p6) =>
      {
        return (TResult) method.Invoke(instance, new object[] { p1, p2, p3, p4, p5, p6 });
      });
    }

    /// <summary>
    /// As in the other overloads, a null return type mismatch is not detected at creation time. It
    /// surfaces only as an InvalidCastException when the delegate is called.
    /// </summary>
    public static Func<T1, T2, T3, T4, T5, T6, T7, TResult> GetInstanceFunction<T1, T2, T3, T4, T5, T6, T7, TResult>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7)
        }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, T5, T6, T7, TResult>((p1, p2, p3, p4, p5, p6, p7) =>
      {
        return (TResult) method.Invoke(instance, new object[] { p1, p2, p3, p4, p5, p6, p7 });
      });
    }

    public static Func<T1, T2, T3, T4, T5, T6, T7, T8, TResult> GetInstanceFunction<T1, T2, T3, T4, T5, T6, T7, T8, TResult>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7),
            typeof(T8)
        }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, T5, T6, T7, T8, TResult>((p1, p2, p3, p4, p5, p6, p7, p8) =>
      {
        return (TResult) method.Invoke(instance, new object[] { p1, p2, p3, p4, p5, p6, p7, p8 });
      });
    }

    /// <summary>
    /// Nine parameters plus TResult is the largest instance function offered, which matches the
    /// ceiling of the instance action group.
    /// </summary>
    public static Func<T1, T2, T3, T4, T5, T6, T7, T8, T9, TResult> GetInstanceFunction<T1, T2, T3, T4, T5, T6, T7, T8, T9, TResult>(this Type type, object instance, string methodName) {
      var method = type.GetMethod(methodName, PublicInstanceFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7),
            typeof(T8),
            typeof(T9)
        }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, T5, T6, T7, T8, T9, TResult>((p1, p2, p3, p4, p5, p6, p7, p8, p9) =>
      {
        return (TResult) method.Invoke(instance, new object[] { p1, p2, p3, p4, p5, p6, p7, p8, p9 });
      });
    }

    #endregion

    #region Public Instance Field Accessors

    /// <summary>
    /// The field is resolved once, and each call to the returned Func reads its current value, not
    /// a snapshot taken when the delegate was created. A property with the same name is not found
    /// here, so the result is null in that case.
    /// </summary>
    public static Func<T> GetInstanceFieldGetter<T>(this Type type, object instance, string fieldName) {
      var field = type.GetField(fieldName, PublicInstanceFlags);

      return field == null ? null : new Func<T>(() => {
        // The same exact-type unboxing rule applies as for functions. For example, reading an int
        // field as Func<long> throws InvalidCastException.
        return (T)field.GetValue(instance);
      });
    }

    /// <summary>
    /// Unlike the property setter, no conversion is attempted before assignment. The value passed
    /// must already be assignable to the field's type, or SetValue throws ArgumentException.
    /// </summary>
    public static Action<T> GetInstanceFieldSetter<T>(this Type type, object instance, string fieldName) {
      var field = type.GetField(fieldName, PublicInstanceFlags);

      return field == null ? null : new Action<T>(parameter => {
        // A readonly field is still returned by GetField. Whether SetValue succeeds on it is
        // decided by the runtime, not by this code.
        field.SetValue(instance, parameter);
      });
    }

    #endregion

    #region Public Instance Property Accessors

    /// <summary>
    /// GetProperty by name alone can throw AmbiguousMatchException if the type exposes more than
    /// one public instance property with that name, for example indexers or a member hidden with
    /// new.
    /// </summary>
    public static Func<T> GetInstancePropertyGetter<T>(this Type type, object instance, string propertyName) {
      var property = type.GetProperty(propertyName, PublicInstanceFlags);

      return property == null ? null : new Func<T>(() => {
        // The null second argument means no index values, which fits ordinary non-indexed
        // properties.
        return (T) property.GetValue(instance, null);
      });
    }

    /// <summary>
    /// A property that exists but has no public setter is still returned by GetProperty. In that
    /// case the failure appears only when the returned Action is called.
    /// </summary>
    public static Action<T> GetInstancePropertySetter<T>(this Type type, object instance, string propertyName) {
      var property = type.GetProperty(propertyName, PublicInstanceFlags);

      return property == null ? null : new Action<T>(parameter => {
        // A value is passed through unchanged if it is null or already an instance of the property
        // type; otherwise Convert.ChangeType converts it first. For example, with a double
        // property and T = int, a value of 5 fails the instance check and becomes 5.0. A value
        // that does not implement IConvertible, or cannot be converted, makes ChangeType throw.
        property.SetValue(instance, parameter == null || property.PropertyType.IsInstanceOfType(parameter) ? parameter : Convert.ChangeType(parameter, property.PropertyType), null);
      });
    }

    #endregion

    #region Public Static Actions

    /// <summary>
    /// The static variants take no instance. The null target passed to Invoke is what makes these
    /// calls static.
    /// </summary>
    public static Action GetStaticAction(this Type type, string methodName) {
      // With PublicStaticFlags, a parameterless public static method found on a base type counts
      // as a match, as well as one declared on the given type itself.
      var method = type.GetMethod(methodName, PublicStaticFlags, null, ParameterlessMethodArguments, null);

      return method == null ? null : new Action(() => {
        method.Invoke(null, NoArguments);
      });
    }

    /// <summary>
    /// The one-argument static action resolves its method using typeof(T) in the same way as the
    /// instance version. It then invokes the method with a null target.
    /// </summary>
    public static Action<T> GetStaticAction<T>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T)
              }, null);

      return method == null ? null : new Action<T>(parameter => {
        method.Invoke(null, new object[] { parameter });
      });
    }

    /// <summary>
    /// The overloads from two to nine arguments mirror the instance actions argument for argument.
    /// The only differences are the flag set used for lookup and the null target passed to Invoke.
    /// </summary>
    public static Action<T1, T2> GetStaticAction<T1, T2>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2)
              }, null);

      return method == null ? null : new Action<T1, T2>((p1, p2) => {
        method.Invoke(null, new object[] { p1, p2 });
      });
    }

    public static Action<T1, T2, T3> GetStaticAction<T1, T2, T3>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3)
              }, null);

      return method == null ? null : new Action<T1, T2, T3>((p1, p2, p3) => {
        method.Invoke(null, new object[] { p1, p2, p3 });
      });
    }

    public static Action<T1, T2, T3, T4> GetStaticAction<T1, T2, T3, T4>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4)
              }, null);

      return method == null ? null : new Action<T1, T2, T3, T4>((p1, p2, p3, p4) => {
        method.Invoke(null, new object[] { p1, p2, p3, p4 });
      });
    }

    /// <summary>
    /// Each call still allocates and boxes into a new object array, just as the instance overloads
    /// do.
    /// </summary>
    public static Action<T1, T2, T3, T4, T5> GetStaticAction<T1, T2, T3, T4, T5>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5)
              }, null);

      return method == null ? null : new Action<T1, T2, T3, T4, T5>((p1, p2, p3, p4, p5) =>  {
        method.Invoke(null, new object[] { p1, p2, p3, p4, p5 });
      });
    }

    public static Action<T1, T2, T3, T4, T5, T6> GetStaticAction<T1, T2, T3, T4, T5, T6>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6)
              }, null);

      return method == null ? null : new Action<T1, T2, T3, T4, T5, T6>((p1, p2, p3, p4, p5, p6) => {
        method.Invoke(null, new object[] { p1, p2, p3, p4, p5, p6 });
      });
    }

    public static Action<T1, T2, T3, T4, T5, T6, T7> GetStaticAction<T1, T2, T3, T4, T5, T6, T7>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7)
        }, null);

      return method == null ? null : new Action<T1, T2, T3, T4, T5, T6, T7>((p1, p2, p3, p4, p5, p6, p7) => {
        method.Invoke(null, new object[] { p1, p2, p3, p4, p5, p6, p7 });
      });
    }

    public static Action<T1, T2, T3, T4, T5, T6, T7, T8> GetStaticAction<T1, T2, T3, T4, T5, T6, T7, T8>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7),
            typeof(T8)
        }, null);

      return method == null ? null : new Action<T1, T2, T3, T4, T5, T6, T7, T8>((p1, p2, p3, p4, p5, p6, p7, p8) => {
        method.Invoke(null, new object[] { p1, p2, p3, p4, p5, p6, p7, p8 });
      });
    }

    /// <summary>
    /// Nine arguments is also the upper bound for static actions.
    /// </summary>
    public static Action<T1, T2, T3, T4, T5, T6, T7, T8, T9> GetStaticAction<T1, T2, T3, T4, T5, T6, T7, T8, T9>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7),
            typeof(T8),
            typeof(T9)
        }, null);

      return method == null ? null : new Action<T1, T2, T3, T4, T5, T6, T7, T8, T9>((p1, p2, p3, p4, p5, p6, p7, p8, p9) => {
        method.Invoke(null, new object[] { p1, p2, p3, p4, p5, p6, p7, p8, p9 });
      });
    }

    #endregion

    #region Public Static Functions

    /// <summary>
    /// The result is cast to TResult in the same way as the instance functions, so the exact-type
    /// unboxing and null-from-void rules apply here too.
    /// </summary>
    public static Func<TResult> GetStaticFunction<TResult>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, ParameterlessMethodArguments, null);

      return (method == null) ? null : new Func<TResult>(() => {
        return (TResult) method.Invoke(null, NoArguments);
      });
    }

    /// <summary>
    /// The one-argument static function looks up its method by typeof(T), invokes it with a null
    /// target, and casts the result.
    /// </summary>
    public static Func<T, TResult> GetStaticFunction<T, TResult>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T)
              }, null);

      return method == null ? null : new Func<T, TResult>(parameter => {
        return (TResult) method.Invoke(null, new object[] { parameter });
      });
    }

    public static Func<T1, T2, TResult> GetStaticFunction<T1, T2, TResult>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2)
              }, null);

      return method == null ? null : new Func<T1, T2, TResult>((p1, p2) => {
        return (TResult) method.Invoke(null, new object[] { p1, p2 });
      });
    }

    public static Func<T1, T2, T3, TResult> GetStaticFunction<T1, T2, T3, TResult>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3)
              }, null);

      return method == null ? null : new Func<T1, T2, T3, TResult>((p1, p2, p3) => {
        return (TResult) method.Invoke(null, new object[] { p1, p2, p3 });
      });
    }

    public static Func<T1, T2, T3, T4, TResult> GetStaticFunction<T1, T2, T3, T4, TResult>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4)
              }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, TResult>((p1, p2, p3, p4) => {
        return (TResult) method.Invoke(null, new object[] { p1, p2, p3, p4 });
      });
    }

    public static Func<T1, T2, T3, T4, T5, TResult> GetStaticFunction<T1, T2, T3, T4, T5, TResult>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5)
              }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, T5, TResult>((p1, p2, p3, p4, p5) => {
        return (TResult) method.Invoke(null, new object[] { p1, p2, p3, p4, p5 });
      });
    }

    /// <summary>
    /// The static functions from two to nine arguments follow the same pattern. TResult is never
    /// part of the lookup signature.
    /// </summary>
    public static Func<T1, T2, T3, T4, T5, T6, TResult> GetStaticFunction<T1, T2, T3, T4, T5, T6, TResult>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6)
              }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, T5, T6, TResult>((p1, p2, p3, p4, p5, p6) => {
        return (TResult) method.Invoke(null, new object[] { p1, p2, p3, p4, p5, p6 });
      });
    }

    public static Func<T1, T2, T3, T4, T5, T6, T7, TResult> GetStaticFunction<T1, T2, T3, T4, T5, T6, T7, TResult>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7)
        }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, T5, T6, T7, TResult>((p1, p2, p3, p4, p5, p6, p7) => {
        return (TResult) method.Invoke(null, new object[] { p1, p2, p3, p4, p5, p6, p7 });
      });
    }

    public static Func<T1, T2, T3, T4, T5, T6, T7, T8, TResult> GetStaticFunction<T1, T2, T3, T4, T5, T6, T7, T8, TResult>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7),
            typeof(T8)
        }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, T5, T6, T7, T8, TResult>((p1, p2, p3, p4, p5, p6, p7, p8) => {
        return (TResult) method.Invoke(null, new object[] { p1, p2, p3, p4, p5, p6, p7, p8 });
      });
    }

    /// <summary>
    /// Nine parameters plus TResult is the largest static function offered, which matches the
    /// instance group.
    /// </summary>
    public static Func<T1, T2, T3, T4, T5, T6, T7, T8, T9, TResult> GetStaticFunction<T1, T2, T3, T4, T5, T6, T7, T8, T9, TResult>(this Type type, string methodName) {
      var method = type.GetMethod(methodName, PublicStaticFlags, null, new Type[] {
                  typeof(T1),
                  typeof(T2),
                  typeof(T3),
                  typeof(T4),
                  typeof(T5),
                  typeof(T6),
            typeof(T7),
            typeof(T8),
            typeof(T9)
        }, null);

      return method == null ? null : new Func<T1, T2, T3, T4, T5, T6, T7, T8, T9, TResult>((p1, p2, p3, p4, p5, p6, p7, p8, p9) => {
        return (TResult) method.Invoke(null, new object[] { p1, p2, p3, p4, p5, p6, p7, p8, p9 });
      });
    }

    #endregion

    #region Public Static Field Accessors

    /// <summary>
    /// The field is looked up with FlattenHierarchy, so a public static field declared on a base
    /// class is found too. Each call reads the field's current value.
    /// </summary>
    public static Func<T> GetStaticFieldGetter<T>(this Type type, string fieldName) {
      var field = type.GetField(fieldName, PublicStaticFlags);

      return field == null ? null : new Func<T>(() => {
        // A null target is what selects static field access. The cast follows the same exact-type
        // rule as the instance field getter.
        return (T)field.GetValue(null);
      });
    }

    /// <summary>
    /// As with the instance field setter, no conversion is applied. The value must already fit the
    /// field's type.
    /// </summary>
    public static Action<T> GetStaticFieldSetter<T>(this Type type, string fieldName) {
      var field = type.GetField(fieldName, PublicStaticFlags);

      return field == null ? null : new Action<T>(parameter => {
        // Public constants are static fields, so GetField can return them. Attempting to set one
        // fails inside SetValue when the delegate is called.
        field.SetValue(null, parameter);
      });
    }

    #endregion

    #region Public Static Property Accessors

    /// <summary>
    /// Inherited public static properties are found because of FlattenHierarchy. A name that
    /// matches more than one such property can make GetProperty throw.
    /// </summary>
    public static Func<T> GetStaticPropertyGetter<T>(this Type type, string propertyName) {
      var property = type.GetProperty(propertyName, PublicStaticFlags);

      return property == null ? null : new Func<T>(() => {
        // Both arguments are null: the first because there is no instance, and the second because
        // the property has no index values.
        return (T) property.GetValue(null, null);
      });
    }

    /// <summary>
    /// This setter uses the same pass-through-or-convert rule as the instance property setter,
    /// applied to a static property.
    /// </summary>
    public static Action<T> GetStaticPropertySetter<T>(this Type type, string propertyName) {
      var property = type.GetProperty(propertyName, PublicStaticFlags);

      return property == null ? null : new Action<T>(parameter => {
        // For example, a static decimal property set through Action<string> with "2.5" is
        // converted by Convert.ChangeType using the current culture, so "2.5" may fail where the
        // decimal separator differs. A null value skips conversion entirely.
        property.SetValue(null, parameter == null || property.PropertyType.IsInstanceOfType(parameter) ? parameter : Convert.ChangeType(parameter, property.PropertyType), null);
      });
    }

    #endregion
  }
}
