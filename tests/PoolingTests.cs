using BRANOLIO.Util.Pooling;
using UnityEngine;
using Xunit;

namespace BRANOLIO.Tests
{
	public class PoolingTests : SceneTest
	{
		[Fact]
		public void GameObjectPoolSpawnsAndRecycles()
		{
			GameObject prefab = new GameObject("Bullet");
			prefab.SetActive(false);
			GameObjectPool pool = new GameObject("Pool").AddComponent<GameObjectPool>();
			pool.prefab = prefab;

			PooledObject<GameObject> spawned = pool.Spawn(new Vector3(1f, 2f, 3f), Quaternion.identity, Vector3.one);

			Assert.True(spawned.Data.activeSelf);
			Assert.Equal(new Vector3(1f, 2f, 3f), spawned.Data.transform.position);
			pool.Recycle(spawned);
			Assert.False(spawned.Data.activeSelf);
			Assert.Same(spawned, pool.Spawn());
		}
	}
}
