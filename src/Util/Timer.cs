/*
 * MonoBehaviour that copies Time.realtimeSinceStartup into TimeSinceStartup in Awake and then once
 * per frame in Update. The value is therefore set as soon as the component exists, and between
 * frames it holds the reading from the last Update.
 */
using UnityEngine;

namespace BRANOLIO.Util {
  /// <summary><see cref="ITimer"/> implementation.</summary>
  public class Timer: MonoBehaviour, ITimer {

    /// <summary>Gets <see cref="Time.realtimeSinceStartup"/>.</summary>
    public float TimeSinceStartup {
      get;
      protected set;
    }

    /// <summary>Creates a new GameObject with a timer attached to it.</summary>
    /// <returns>Reference to the created <see cref="BRANOLIO.Util.Timer"/>.</returns>
    public static Timer Create() {
      GameObject gameObject = new GameObject( "Timer" );
      return gameObject.AddComponent< Timer >();
    }

    /// <summary>Gets the current time.</summary>
    protected virtual void Awake() {
      TimeSinceStartup = Time.realtimeSinceStartup;
    }

    /// <summary>Updates the current time.</summary>
    protected virtual void Update() {
      TimeSinceStartup = Time.realtimeSinceStartup;
    }
  }
}
