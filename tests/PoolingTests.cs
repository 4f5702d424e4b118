/*
 * Checks Pool<T>, which hands out PooledObject<T> items made by a factory, reuses released ones,
 * shrinks back to its minimum and disposes what it holds. Also checks the GameObjectPool and
 * ComponentPool components. An item that is disposed returns to its own pool. The component pools
 * are configured while their holder is inactive, so the settings are in place when Awake runs.
 */
using System;
using BRANOLIO.Util.Pooling;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace BRANOLIO.Tests
{
	public class PoolingTests : SceneTest
	{
		private class Item : PooledObject<string>
		{
			public Item(string data, Pool<string> pool) : base(data, pool) { }
		}

		[Fact]
		public void PoolPreloadsReusesShrinksAndDisposes()
		{
			int made = 0;
			Pool<string> pool = null;
			// The factory reads pool only when it is called, which is after the assignment. Eager
			// loading with a minimum of 2 makes two items up front, and a third GetObject makes a
			// third.
			pool = new Pool<string>(() => new Item("item" + made++, pool), 2, LoadingMode.Eager);

			Assert.Equal(2, pool.AvailableCount);
			PooledObject<string> a = pool.GetObject(), b = pool.GetObject(), c = pool.GetObject();
			Assert.Equal(3, made);
			Assert.True(c.Active);
			// Disposing an item returns it to the pool rather than ending it, so the next
			// GetObject gives c back.
			c.Dispose();
			Assert.False(c.Active);
			Assert.Same(c, pool.GetObject());
			pool.ReleaseObject(a);
			pool.ReleaseObject(b);
			pool.ReleaseObject(c);
			// Shrink drops the pool back to its minimum of 2. a is the item dropped, so using it
			// later throws. Disposing the pool then empties it and disposes b as well.
			pool.Shrink();
			Assert.Equal(2, pool.AvailableCount);
			Assert.Throws<ObjectDisposedException>(a.OnRetrieved);
			pool.Dispose();
			Assert.Equal(0, pool.AvailableCount);
			Assert.Throws<ObjectDisposedException>(b.OnRetrieved);
		}

		[Fact]
		public void PoolRefusesNullAndDisposedUseAndForwardsToTheOwnPool()
		{
			Pool<string> own = null, other = new Pool<string>(() => null);
			own = new Pool<string>(() => new Item("item", own));
			PooledObject<string> item = own.GetObject();

			Assert.Throws<ArgumentNullException>(() => own.ReleaseObject(null));
			// Releasing into another pool forwards the item to its owner: other stays empty, and
			// own hands the same item back.
			other.ReleaseObject(item);
			Assert.Equal(0, other.AvailableCount);
			Assert.Same(item, own.GetObject());
			own.Dispose();
			Assert.Throws<ObjectDisposedException>(() => own.GetObject());
			Assert.Throws<ObjectDisposedException>(() => own.ReleaseObject(item));
			Assert.Throws<ObjectDisposedException>(own.Shrink);
			// An item disposed after its pool was disposed is itself disposed and refuses
			// OnRetrieved.
			item.Dispose();
			Assert.Throws<ObjectDisposedException>(item.OnRetrieved);
		}

		/// <summary>A pool component configured before its Awake, as a loaded scene object is.</summary>
		private static T AddPool<T>(Action<T> configure) where T : Component
		{
			GameObject holder = new GameObject("Pool");
			holder.SetActive(false);
			T pool = holder.AddComponent<T>();
			configure(pool);
			holder.SetActive(true);
			return pool;
		}

		[Fact]
		public void GameObjectPoolSpawnsRecyclesShrinksAndDisposes()
		{
			GameObject prefab = new GameObject("Bullet");
			prefab.SetActive(false);
			GameObjectPool pool = AddPool<GameObjectPool>(p => { p.prefab = prefab; p.minPoolSize = 1; p.shrinkAutomatically = true; p.loadingMode = LoadingMode.Eager; });
			Transform parent = new GameObject("Parent").transform;

			// The prefab is cleared after Awake, yet Spawn succeeds by drawing on the instance
			// preloaded for minPoolSize 1. Restoring the prefab lets the second Spawn make a new
			// instance.
			pool.prefab = null;
			PooledObject<GameObject> a = pool.Spawn(parent, new Vector3(1f, 2f, 3f), Quaternion.identity, new Vector3(2f, 2f, 2f));
			Assert.True(a.Data.activeSelf);
			Assert.Same(parent, a.Data.transform.parent);
			Assert.Equal(new Vector3(1f, 2f, 3f), a.Data.transform.localPosition);
			Assert.Equal(new Vector3(2f, 2f, 2f), a.Data.transform.localScale);
			pool.prefab = prefab;
			PooledObject<GameObject> b = pool.Spawn();
			pool.Recycle(a);
			// Recycle deactivates the object. With shrinkAutomatically, the next frame destroys a,
			// the item over the minimum, while b is kept and handed out again.
			Assert.False(a.Data.activeSelf);
			pool.Recycle(b);
			Host.RunFrame(0f);
			Assert.True(a.Data == null);
			Assert.Same(b, pool.Spawn());
			pool.Recycle(b);
			// Destroying the pool's GameObject destroys the pooled b by the next frame.
			Object.DestroyImmediate(pool.gameObject);
			Host.RunFrame(0f);
			Assert.True(b.Data == null);
		}

		[Fact]
		public void ComponentPoolSpawnsRecyclesShrinksAndDisposes()
		{
			GameObject prefab = new GameObject("Body", typeof(Rigidbody));
			prefab.SetActive(false);
			ComponentPool<Rigidbody> pool = AddPool<ComponentPool<Rigidbody>>(p => { p.prefab = prefab.GetComponent<Rigidbody>(); p.minPoolSize = 1; p.shrinkAutomatically = true; p.loadingMode = LoadingMode.Eager; });
			Transform parent = new GameObject("Parent").transform;

			// Runs the same sequence as the GameObject pool, with Rigidbody components as the
			// pooled data.
			pool.prefab = null;
			PooledObject<Rigidbody> a = pool.Spawn(parent, new Vector3(1f, 2f, 3f), Quaternion.identity, Vector3.one);
			Assert.True(a.Data.gameObject.activeSelf);
			Assert.Same(parent, a.Data.transform.parent);
			Assert.Equal(new Vector3(1f, 2f, 3f), a.Data.transform.localPosition);
			pool.prefab = prefab.GetComponent<Rigidbody>();
			PooledObject<Rigidbody> b = pool.Spawn();
			pool.Recycle(a);
			Assert.False(a.Data.gameObject.activeSelf);
			pool.Recycle(b);
			Host.RunFrame(0f);
			Assert.True(a.Data == null);
			Assert.Same(b, pool.Spawn());
			pool.Recycle(b);
			Object.DestroyImmediate(pool.gameObject);
			Host.RunFrame(0f);
			Assert.True(b.Data == null);
		}
	}
}
