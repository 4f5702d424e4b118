/*
 * Contract for something loaded later, with a load event, an IsLoaded flag and IEnumerator-based
 * waits.
 */
using System;
using System.Collections;

namespace BRANOLIO.Util
{
    public interface IDelayedLoad
    {
        event Action<IDelayedLoad> OnLoad;
        bool IsLoaded { get; }
        IEnumerator WaitUntilLoaded();
        IEnumerator WaitUntilLoaded(Action<IDelayedLoad> onLoad);
    }
}
