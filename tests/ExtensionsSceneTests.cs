/*
 * Checks the scene helpers that move, create, find, parent and instantiate GameObjects and
 * components, plus the argument checks they make on null or destroyed objects. Each test builds
 * its own objects in the scene the SceneTest base supplies, then asserts the resulting hierarchy
 * and poses. Near compares positions to within 1e-4, so float error is tolerated. It compares
 * rotations by where they send forward and up, which treats q and −q as the same rotation.
 */
using BRANOLIO.Extensions.UnityEngine;
using UnityEngine;
using Xunit;

namespace BRANOLIO.Tests
{
	public class ExtensionsSceneTests : SceneTest
	{
		/// <summary>
		/// A quarter turn about up. It sends +x to −z and +z to +x, which the traced positions
		/// below depend on.
		/// </summary>
		private static readonly Quaternion Turn = Quaternion.AngleAxis(90f, new Vector3(0f, 1f, 0f));

		private static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True((expected - actual).magnitude < 1e-4f, "expected " + expected + ", got " + actual);
		}

		private static void Near(Quaternion expected, Quaternion actual)
		{
			Near(expected * Vector3.forward, actual * Vector3.forward);
			Near(expected * new Vector3(0f, 1f, 0f), actual * new Vector3(0f, 1f, 0f));
		}

		[Fact]
		public void TeleportSetsPoseAndZeroesVelocities()
		{
			// The parent sits at x = 5, so ending at world (1,2,3) shows that Teleport sets the
			// world position, not the local one.
			Transform parent = new GameObject("Parent").transform;
			parent.position = new Vector3(5f, 0f, 0f);
			Transform transform = parent.CreateChild("Walker").transform;
			// The velocities start non-zero, so the zero asserts prove that Teleport clears them.
			Rigidbody body = new GameObject("Body").AddComponent<Rigidbody>();
			body.velocity = Vector3.one;
			body.angularVelocity = Vector3.one;

			transform.Teleport(new Vector3(1f, 2f, 3f), Turn);
			body.Teleport(new Vector3(4f, 5f, 6f), Turn);

			Near(new Vector3(1f, 2f, 3f), transform.position);
			Near(Turn, transform.rotation);
			Near(new Vector3(4f, 5f, 6f), body.transform.position);
			Near(Turn, body.transform.rotation);
			Assert.Equal(Vector3.zero, body.velocity);
			Assert.Equal(Vector3.zero, body.angularVelocity);
		}

		[Fact]
		public void CreateMakesNamedObjectsWithComponentsAtALocalTransform()
		{
			// With no parent, the local pose given here is also the world pose.
			GameObject box = GameObjectExtensions.Create<Rigidbody>("Box", new Vector3(1f, 2f, 3f), Turn, new Vector3(2f, 2f, 2f));
			// The component type is given as an assembly-qualified name string.
			Component camera = ComponentExtensions.Create("Eye", typeof(Camera).AssemblyQualifiedName);
			// These calls find the Rigidbody on Box and the Camera on Eye instead of making new
			// ones. Once Box is destroyed, FindOrCreate has to make a new Rigidbody.
			Rigidbody found = ComponentExtensions.FindOrCreate<Rigidbody>();
			Camera created = (Camera)ComponentExtensions.FindOrCreate(typeof(Camera));

			Assert.Equal("Box", box.name);
			Assert.NotNull(box.GetComponent<Rigidbody>());
			Assert.Equal(new Vector3(1f, 2f, 3f), box.transform.localPosition);
			Assert.Equal(new Vector3(2f, 2f, 2f), box.transform.localScale);
			Assert.IsType<Camera>(camera);
			Assert.Equal("Eye", camera.name);
			Assert.Same(box.GetComponent<Rigidbody>(), found);
			Assert.Same(camera, created);
			Object.DestroyImmediate(box);
			Assert.NotSame(found, ComponentExtensions.FindOrCreate<Rigidbody>());
		}

		[Fact]
		public void GetComponentFindsOrAddsByTypeClassNameAndGeneric()
		{
			GameObject gameObject = new GameObject("Holder");
			// Called on the Transform with a type name, the component is added to that Transform's
			// GameObject.
			Component body = gameObject.transform.AddComponent(typeof(Rigidbody).AssemblyQualifiedName);

			Assert.IsType<Rigidbody>(body);
			Assert.Same(body, gameObject.transform.GetComponent(typeof(Rigidbody).AssemblyQualifiedName));
			Assert.Null(gameObject.transform.GetComponent(typeof(Camera)));
			// With createIfNecessary, the first call adds a Camera and the second returns that
			// same Camera.
			Component camera = gameObject.GetComponent(typeof(Camera), createIfNecessary: true);
			Assert.IsType<Camera>(camera);
			Assert.Same(camera, gameObject.GetComponent(typeof(Camera), createIfNecessary: true));
			// With no MonoBehaviour present, the plain lookup gives null. With createIfNecessary,
			// the test only checks that the result sits on the same GameObject.
			Assert.Null(gameObject.transform.GetComponent<MonoBehaviour>());
			Assert.Same(gameObject, gameObject.transform.GetComponent<MonoBehaviour>(createIfNecessary: true).gameObject);
		}

		[Fact]
		public void ChildrenAreCreatedAttachedAndListedRecursively()
		{
			GameObject root = new GameObject("Root");
			root.transform.position = new Vector3(10f, 0f, 0f);
			// The child's local position (1,0,0) under the root at (10,0,0) puts it at world
			// (11,0,0).
			Rigidbody child = root.CreateChild<Rigidbody>("Child", new Vector3(1f, 0f, 0f), Quaternion.identity, Vector3.one);
			GameObject loose = new GameObject("Loose");
			loose.transform.position = new Vector3(0f, 7f, 0f);
			// loose starts 7 units up but ends at the child's position. So AttachChild resets the
			// attached object's local pose rather than keeping its world pose.
			child.AttachChild(loose);
			loose.SetActive(false);

			Assert.Same(root.transform, child.transform.parent);
			Near(new Vector3(11f, 0f, 0f), child.transform.position);
			Near(new Vector3(11f, 0f, 0f), loose.transform.position);
			// The root itself comes first in both lists. Without includeInactive, the now inactive
			// loose is left out; with it, loose appears after its parent.
			Assert.Equal(new[] { root, child.gameObject }, root.GetChildrenGameObjectsRecursively());
			Assert.Equal(new[] { root.transform, child.transform, loose.transform }, root.GetChildrenRecursively(includeInactive: true));
		}

		[Fact]
		public void GetComponentInChildrenHonoursInactiveNameAndCreation()
		{
			GameObject root = new GameObject("Root");
			// hidden is created before named, so it wins whenever inactive objects are searched.
			Rigidbody hidden = root.CreateChild<Rigidbody>("Hidden");
			hidden.gameObject.SetActive(false);
			Rigidbody named = root.CreateChild<Rigidbody>("Named");

			Assert.Same(named, root.transform.GetComponentInChildren<Rigidbody>());
			Assert.Same(hidden, root.transform.GetComponentInChildren<Rigidbody>(includeInactive: true));
			// childName picks named even though the inactive hidden comes first.
			Assert.Same(named, root.transform.GetComponentInChildren(typeof(Rigidbody), includeInactive: true, childName: "Named"));
			Assert.Null(root.transform.GetComponentInChildren<Camera>());
			// A missing component is created on a new child of the root. When childName is given,
			// that new child takes the name.
			Camera made = root.transform.GetComponentInChildren<Camera>(createIfNecessary: true);
			Assert.Same(root.transform, made.transform.parent);
			Component madeNamed = root.transform.GetComponentInChildren(typeof(Camera), createIfNecessary: true, childName: "Eye");
			Assert.Equal("Eye", madeNamed.name);
			Assert.Same(root.transform, madeNamed.transform.parent);
		}

		[Fact]
		public void GetComponentInParentHonoursInactiveAndAncestorName()
		{
			// Top and Middle both carry a Rigidbody and Leaf does not. Lookups start from Leaf and
			// take the nearest matching ancestor.
			Rigidbody top = GameObjectExtensions.Create<Rigidbody>("Top").GetComponent<Rigidbody>();
			Rigidbody middle = top.CreateChild<Rigidbody>("Middle");
			Transform leaf = middle.CreateChild("Leaf").transform;
			string className = typeof(Rigidbody).AssemblyQualifiedName;

			Assert.Same(middle, leaf.GetComponentInParent<Rigidbody>());
			// ancestorName skips Middle and returns Top's Rigidbody.
			Assert.Same(top, leaf.GetComponentInParent(className, ancestorName: "Top"));
			middle.gameObject.SetActive(false);
			// The inactive Middle is not searched by default, and the name filter excludes Top, so
			// the result is null. includeInactive finds Middle again, and the list comes nearest
			// first.
			Assert.Null(leaf.GetComponentInParent<Rigidbody>(ancestorName: "Middle"));
			Assert.Same(middle, leaf.GetComponentInParent<Rigidbody>(includeInactive: true));
			Assert.Same(middle, leaf.GetComponentInParent(className, includeInactive: true));
			Assert.Equal(new[] { middle, top }, leaf.GetComponentsInParent<Rigidbody>(includeInactive: true));
		}

		[Fact]
		public void InstantiatePlacesClonesAndChildren()
		{
			GameObject prefab = GameObjectExtensions.Create<Rigidbody>("Crate", new Vector3(9f, 9f, 9f), Quaternion.identity, Vector3.one);
			prefab.CreateChild("Lid");
			GameObject parent = GameObjectExtensions.Create("Shelf", new Vector3(0f, 3f, 0f), Turn, Vector3.one);

			// The clone gets the (Clone) suffix, the given world position and a copy of the Lid
			// child.
			GameObject clone = prefab.Instantiate(new Vector3(1f, 2f, 3f), Turn, Vector3.one);
			// Under Shelf at (0,3,0) turned by Turn, the local (1,0,0) turns to (0,0,−1), so the
			// world position is (0,3,−1).
			Rigidbody child = prefab.GetComponent<Rigidbody>().InstantiateAsChild(parent, new Vector3(1f, 0f, 0f), Quaternion.identity, Vector3.one);

			Assert.Equal("Crate(Clone)", clone.name);
			Assert.Equal(new Vector3(1f, 2f, 3f), clone.transform.position);
			Assert.Single(clone.GetChildrenRecursively(), t => t.name == "Lid");
			Assert.NotSame(prefab.GetComponent<Rigidbody>(), child);
			Assert.Same(parent.transform, child.transform.parent);
			Near(new Vector3(0f, 3f, -1f), child.transform.position);
		}

		[Fact]
		public void SetTransformInWorldSpaceUnderAScaledRotatedParent()
		{
			GameObject parent = GameObjectExtensions.Create("Parent", new Vector3(1f, 2f, 3f), Turn, new Vector3(2f, 4f, 0.5f));
			GameObject obj = new GameObject("Obj");
			Quaternion tilt = Quaternion.AngleAxis(30f, Vector3.forward);

			// localSpace false makes the values world ones. The object ends exactly at (5,6,7)
			// with tilt and a lossy scale of 1, despite the parent's scale of (2,4,0.5).
			obj.SetTransform(parent, new Vector3(5f, 6f, 7f), tilt, new Vector3(1f, 1f, 1f), localSpace: false);

			Assert.Same(parent.transform, obj.transform.parent);
			Near(new Vector3(5f, 6f, 7f), obj.transform.position);
			Near(tilt, obj.transform.rotation);
			Near(Vector3.one, obj.transform.lossyScale);
			// Values are local by default. Scaling (5,6,7) by (2,4,0.5) gives (10,24,3.5); turning
			// it gives (3.5,24,−10); adding (1,2,3) gives (4.5,26,−7).
			obj.SetTransform(parent, new Vector3(5f, 6f, 7f), tilt, Vector3.one);
			Assert.Equal(new Vector3(5f, 6f, 7f), obj.transform.localPosition);
			Near(new Vector3(1f + 7f * 0.5f, 2f + 6f * 4f, 3f - 5f * 2f), obj.transform.position);

			// Passing true keeps the world position when unparenting. Passing false when
			// re-parenting keeps the values as local ones, so localPosition becomes (4.5,26,−7).
			obj.SetParent(null, true);
			Near(new Vector3(4.5f, 26f, -7f), obj.transform.position);
			obj.SetParent(parent, false);
			Assert.Equal(new Vector3(4.5f, 26f, -7f), obj.transform.localPosition);
		}

		[Fact]
		public void FindObjectsOfTypeReturnsTheActiveObjectsOfThatType()
		{
			Rigidbody first = ComponentExtensions.Create<Rigidbody>("First");
			Rigidbody second = ComponentExtensions.Create<Rigidbody>("Second");
			ComponentExtensions.Create<Rigidbody>("Off").gameObject.SetActive(false);
			ComponentExtensions.Create<Camera>("Eye");

			// The inactive Off and the Camera are left out, and the results come in creation
			// order. No MonoBehaviour exists, so the single lookup gives null.
			Assert.Equal(new[] { first, second }, ObjectExtensions.FindObjectsOfType<Rigidbody>());
			Assert.Equal(new Object[] { first, second }, ObjectExtensions.FindObjectsOfType(typeof(Rigidbody)));
			Assert.Same(first, ObjectExtensions.FindObjectOfType(typeof(Rigidbody)));
			Assert.Null(ObjectExtensions.FindObjectOfType<MonoBehaviour>());
		}

		[Fact]
		public void SetLayersAndTagRecursively()
		{
			GameObject root = new GameObject("Root");
			GameObject child = root.CreateChild("Child");
			GameObject hidden = child.CreateChild("Hidden");
			hidden.SetActive(false);

			// UI is layer 5. Only the children are changed, and the inactive hidden is skipped by
			// default, so root and hidden stay at 0. The tag reaches hidden because
			// includeInactive is set.
			root.SetLayersRecursively(LayerMaskExtensions.Parse("UI"), applyOnlyToChildren: true);
			root.SetTagRecursively("Player", includeInactive: true);

			Assert.Equal(new[] { 0, 5, 0 }, new[] { root.layer, child.layer, hidden.layer });
			Assert.Equal(new[] { "Player", "Player", "Player" }, new[] { root.tag, child.tag, hidden.tag });
		}

		[Fact]
		public void NullOrDestroyedObjectsThrowArgumentNullException()
		{
			Object nothing = null;
			GameObject gone = new GameObject("Gone");
			Object.DestroyImmediate(gone);

			// A null reference and a destroyed object are refused alike. ParamName names the
			// helper's target parameter: obj for most helpers and prefab for Instantiate.
			Assert.Equal("obj", Assert.Throws<System.ArgumentNullException>(() => nothing.AddComponent<Rigidbody>()).ParamName);
			Assert.Equal("obj", Assert.Throws<System.ArgumentNullException>(() => ((Object)gone).GetComponent<Rigidbody>()).ParamName);
			Assert.Throws<System.ArgumentNullException>(() => nothing.CreateChild("Child"));
			Assert.Throws<System.ArgumentNullException>(() => nothing.GetComponentsInParent<Rigidbody>());
			Assert.Throws<System.ArgumentNullException>(() => gone.SetTransform(Vector3.zero, Quaternion.identity, Vector3.one));
			Assert.Equal("prefab", Assert.Throws<System.ArgumentNullException>(() => gone.Instantiate()).ParamName);
		}
	}
}
