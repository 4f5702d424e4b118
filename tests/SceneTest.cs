using UnityEngine;
using Xunit;

// The stand-in's engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRANOLIO.Tests
{
	/// <summary>Each test starts in a clean scene.</summary>
	public abstract class SceneTest
	{
		protected SceneTest()
		{
			Host.ClearScene();
		}
	}
}
