/*
 * Plays the host for a few frames through the Unity engine stand-in: a GameObjectPool spawns and
 * recycles, a Timer follows the clock and CoroutineExtensions.Delay fires after its seconds.
 */
using System;
using BRANOLIO.Extensions.UnityEngine;
using BRANOLIO.Util;
using BRANOLIO.Util.Pooling;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		GameObject prefab = new GameObject("Bullet");
		prefab.SetActive(false);
		GameObjectPool pool = new GameObject("Pool").AddComponent<GameObjectPool>();
		pool.prefab = prefab;
		Timer timer = Timer.Create();
		CoroutineExtensions.Delay(() => Console.WriteLine("Delay fired at " + timer.TimeSinceStartup + " s"), 0.5f);

		for (int frame = 1; frame <= 4; frame++)
		{
			Host.RunFrame(0.25f);
			PooledObject<GameObject> bullet = pool.Spawn(new Vector3(frame, 0f, 0f), Quaternion.identity, Vector3.one);
			Console.WriteLine("Frame " + frame + ": timer " + timer.TimeSinceStartup + " s, spawned " + bullet.Data.name
				+ " #" + bullet.Data.GetInstanceID() + " at " + bullet.Data.transform.position);
			pool.Recycle(bullet);
		}
	}
}
