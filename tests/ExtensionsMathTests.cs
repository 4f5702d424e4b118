/*
 * Checks the reflection helpers that bind named members of a type to typed delegates, then the
 * time, physics, angle, vector, colour, layer mask, matrix, mesh, material and camera helpers,
 * each against values worked out by hand in the asserts. Reflection lookups are expected to give
 * null, not throw, when the name, signature or static/instance kind does not match. The camera
 * tests read the lines drawn through Gizmos from Host, which the SceneTest base supplies. Target's
 * static members keep their values from one test to the next.
 */
using System;
using BRANOLIO.Extensions.System.Reflection;
using BRANOLIO.Extensions.UnityEngine;
using UnityEngine;
using Xunit;

namespace BRANOLIO.Tests
{
	public class ExtensionsMathTests : SceneTest
	{
		/// <summary>
		/// Has one member of each kind (instance or static; field, property or method; with or
		/// without a result), so every reflection helper has something to bind to.
		/// </summary>
		public class Target
		{
			public static int Count;
			public static string Name { get; set; }
			public static object Owner { get; set; }
			public int? Lives { get; set; }
			public int Field;
			public float Property { get; set; }

			public int Add(int a, int b) { return a + b; }
			public void Bump(int by) { Field += by; }
			public static string Join(string a, string b, string c) { return a + b + c; }
			public static void Reset() { Count = 0; }
		}

		[Fact]
		public void TypeExtensionsReachInstanceAndStaticMembers()
		{
			Target target = new Target();
			Type type = typeof(Target);

			// As with Func, the last type argument is the result type and the others are the
			// parameters, so Add(2, 3) gives 5.
			Assert.Equal(5, type.GetInstanceFunction<int, int, int>(target, "Add")(2, 3));
			type.GetInstanceAction<int>(target, "Bump")(4);
			// Bump(4) left Field at 4, so the getter reads 4 and the setter writes 5. The later
			// assert on Field checks this, which shows both delegates act on the same target
			// instance.
			type.GetInstanceFieldSetter<int>(target, "Field")(type.GetInstanceFieldGetter<int>(target, "Field")() + 1);
			type.GetInstancePropertySetter<float>(target, "Property")(1.5f);
			// The type argument must be the property's exact type, here the nullable int? rather
			// than int.
			type.GetInstancePropertySetter<int?>(target, "Lives")(3);
			Assert.Equal(3, target.Lives);
			Assert.Equal(5, target.Field);
			Assert.Equal(1.5f, type.GetInstancePropertyGetter<float>(target, "Property")());

			Assert.Equal("abc", type.GetStaticFunction<string, string, string, string>("Join")("a", "b", "c"));
			type.GetStaticFieldSetter<int>("Count")(7);
			Assert.Equal(7, type.GetStaticFieldGetter<int>("Count")());
			type.GetStaticAction("Reset")();
			Assert.Equal(0, Target.Count);
			type.GetStaticPropertySetter<string>("Name")("n");
			Assert.Equal("n", type.GetStaticPropertyGetter<string>("Name")());
			// The setter is asked for as Target although Owner is declared as object, so the
			// helper is expected to accept a type argument narrower than the property's own.
			type.GetStaticPropertySetter<Target>("Owner")(target);
			Assert.Same(target, Target.Owner);
		}

		[Fact]
		public void TypeExtensionsGiveNullWhereTheMemberIsMissing()
		{
			Type type = typeof(Target);
			Target target = new Target();

			// Each lookup is meant to fail. Add takes two ints and returns an int; Reset and Count
			// are static; Bump and Property belong to instances. So a wrong signature and the
			// wrong static or instance kind both give null.
			Assert.Null(type.GetInstanceFunction<string, int>(target, "Add"));
			Assert.Null(type.GetInstanceAction(target, "Reset"));
			Assert.Null(type.GetStaticAction<int>("Bump"));
			Assert.Null(type.GetInstanceFieldGetter<int>(target, "Count"));
			Assert.Null(type.GetStaticPropertySetter<float>("Property"));
		}

		[Fact]
		public void TimeExtensionsFormatSecondsAndParseThemBack()
		{
			// 3723.456 seconds is 1 hour (3600), 2 minutes (120) and 3.456 seconds. Passing false
			// drops the fraction.
			Assert.Equal("01:02:03.456", TimeExtensions.ToString(3723.456f));
			Assert.Equal("01:02:03", TimeExtensions.ToString(3723.456f, false));
			// Compared to three decimals, since float cannot hold 3723.456 exactly.
			Assert.Equal(3723.456f, TimeExtensions.FromString("01:02:03.456"), 3);
			Assert.Equal(3723f, TimeExtensions.FromString("01:02:03"));
			// With LAP_TIME_FORMAT the string holds minutes, seconds and milliseconds, so 1 minute
			// plus 2.5 seconds gives 62.5.
			Assert.Equal(62.5f, TimeExtensions.FromString("01:02.500", TimeExtensions.LAP_TIME_FORMAT));
		}

		[Fact]
		public void TimeExtensionsNameTimesThatAreNotTimes()
		{
			// Negative times format as Undefined just like NaN, and Undefined parses back to NaN,
			// so a negative value does not round-trip.
			Assert.Equal("Infinity", TimeExtensions.ToString(float.PositiveInfinity));
			Assert.Equal("Undefined", TimeExtensions.ToString(float.NaN));
			Assert.Equal("Undefined", TimeExtensions.ToString(-1f));
			Assert.True(float.IsNaN(TimeExtensions.FromString("Undefined")));
		}

		[Fact]
		public void PhysicsExtensionsGiveGravityForce()
		{
			// The expected force is the constant 6.67384e-11 times the masses 2 and 3, divided by
			// the square of the distance 2. That is G·6/4.
			Assert.Equal(6.67384e-11f * 6f / 4f, PhysicsExtensions.CalculateGravityForce(2f, 3f, 2f), 15);
		}

		[Fact]
		public void PhysicsExtensionsConvertAngstroms()
		{
			Assert.Equal(1e-10f, PhysicsExtensions.Angstroms_To_Meters);
			// In float the reciprocal of 1e-10 is not exactly 1e10, so a tolerance of 1e4, about
			// one part in a million, is allowed.
			Assert.Equal(1e10f, PhysicsExtensions.Meters_To_Angstroms, 1e4f);
		}

		[Fact]
		public void ClampAngleKeepsInsideAndClampsOutsideAPlainOrAWrappingRange()
		{
			// In the plain range 10 to 60, 30 stays and 90 clamps to 60. 350 is read as −10 and
			// goes to the nearer bound 10: it is 20 degrees from 10 but 70 from 60.
			Assert.Equal(30f, MathfExtensions.ClampAngle(30f, 10f, 60f));
			Assert.Equal(60f, MathfExtensions.ClampAngle(90f, 10f, 60f));
			Assert.Equal(10f, MathfExtensions.ClampAngle(350f, 10f, 60f));
			// With a minimum of 300 above a maximum of 60, the range wraps through 0. 90 is 30
			// from 60 and 150 from 300, so it gives 60. 200 in −60..60 is 100 from −60 and 140
			// from 60, and that bound comes back as 300. 10 lies inside the wrapped range and is
			// kept.
			Assert.Equal(60f, MathfExtensions.ClampAngle(90f, 300f, 60f));
			Assert.Equal(300f, MathfExtensions.ClampAngle(200f, -60f, 60f));
			Assert.Equal(10f, MathfExtensions.ClampAngle(10f, 300f, 60f));
		}

		[Fact]
		public void MathfExtensionsMeasureAndNormaliseAngles()
		{
			// The third vector sets the axis that gives the result its sign: +x to +y is 90 about
			// +z and −90 about −z.
			Assert.Equal(90f, MathfExtensions.Angle(new Vector3(1f, 0f, 0f), new Vector3(0f, 1f, 0f), Vector3.forward), 4);
			Assert.Equal(-90f, MathfExtensions.Angle(new Vector3(1f, 0f, 0f), new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, -1f)), 4);
			// −450 + 720 gives 270 in the 0..360 form. 630 − 720 gives −90 in the 180 form, where
			// −180 becomes 180, so that form includes 180 and excludes −180.
			Assert.Equal(270f, MathfExtensions.NormalizeAngle(-450f));
			Assert.Equal(-90f, MathfExtensions.NormalizeAngle180(630f));
			Assert.Equal(180f, MathfExtensions.NormalizeAngle180(-180f));
			// 20 is 70 from 90 and 30 from −10, so −10 is the nearest. With no candidates at all
			// the call throws ArgumentNullException.
			Assert.Equal(-10f, MathfExtensions.GetNearestAngle(20f, 90f, -10f));
			Assert.Throws<ArgumentNullException>(() => MathfExtensions.GetNearestAngle(20f));
		}

		[Fact]
		public void Vector2RotatesByDegrees()
		{
			// Positive degrees turn counter-clockwise, taking +x to +y. Sin and cos in float leave
			// small errors, hence the five decimals.
			Vector2 v = new Vector2(1f, 0f).Rotate(90f);

			Assert.Equal(0f, v.x, 5);
			Assert.Equal(1f, v.y, 5);
		}

		[Fact]
		public void VectorTestsProjectionAndReflection()
		{
			// Opposite directions count as parallel, and the lengths do not matter.
			Assert.True(new Vector2(2f, 0f).IsParallelTo(new Vector2(-4f, 0f)));
			Assert.False(new Vector2(0.6f, 0.8f).IsParallelTo(new Vector2(1f, 0f)));
			Assert.True(new Vector3(0f, 0f, 3f).IsParallelTo(new Vector3(0f, 0f, -1f)));
			Assert.True(new Vector4(2f, 0f, 0f, 0f).IsOrthogonalTo(new Vector4(0f, 0f, 0f, 5f)));
			// (2,0,0) and (0,1,0) are perpendicular, but the first is not unit length, so they are
			// not orthonormal. (1,0) and (0,−1) are both unit and perpendicular.
			Assert.False(Vector3Extensions.AreOrthonormal(new Vector3(2f, 0f, 0f), new Vector3(0f, 1f, 0f)));
			Assert.True(Vector2Extensions.AreOrthonormal(new Vector2(1f, 0f), new Vector2(0f, -1f)));
			// Projecting (3,4) on (2,0) keeps the x part, (3,0), whatever the axis length.
			// Reflecting (1,−1) with (0,2) flips the y part to give (1,1), so that argument acts
			// as a normal and its length does not scale the result.
			Assert.Equal(new Vector2(3f, 0f), new Vector2(3f, 4f).ProjectOn(new Vector2(2f, 0f)));
			Assert.Equal(new Vector2(1f, 1f), new Vector2(1f, -1f).ReflectOn(new Vector2(0f, 2f)));
		}

		[Fact]
		public void ColoursGoToHex()
		{
			Color32 c = new Color32(255, 128, 0, 192);

			// 255, 128, 0 and 192 are FF, 80, 00 and C0. The Rgb form leaves alpha out.
			Assert.Equal("FF8000", c.RgbToHex());
			Assert.Equal("FF8000C0", c.RgbaToHex());
			// A float alpha of 0.5 comes out as 80, that is 128.
			Assert.Equal("00FF0080", new Color(0f, 1f, 0f, 0.5f).RgbaToHex());
		}

		[Fact]
		public void ColoursParseHexWithOrWithoutHashAndAlpha()
		{
			// The leading # is optional and case does not matter. Six digits give full alpha 255,
			// while eight digits carry their own alpha.
			Color32 c = Color32Extensions.Parse("#FF8000");
			Assert.Equal(new Color32(255, 128, 0, 255), c);
			Assert.Equal(new Color32(255, 128, 0, 192), Color32Extensions.Parse("ff8000c0"));
			Assert.Equal(new Color(0f, 1f, 0f, 1f), ColorExtensions.Parse("00FF00"));
			// A non-hex digit and a four-digit string both throw ArgumentException.
			Assert.Throws<ArgumentException>(() => Color32Extensions.Parse("#GG8000"));
			Assert.Throws<ArgumentException>(() => Color32Extensions.Parse("#FF80"));
		}

		[Fact]
		public void LayerMasksCombineIntersectAndInvert()
		{
			// Layers 4 and 5 set the bits 16 and 32, giving 48.
			LayerMask mask = LayerMaskExtensions.Parse(new[] { 4, 5 });

			Assert.Equal(48, mask.value);
			// Combine takes a mask value, not a layer number, so 48 | 1 gives 49. Intersect with
			// layer 4 keeps 16, and Invert flips every bit.
			Assert.Equal(49, mask.Combine(1).value);
			Assert.Equal(16, mask.Intersect(LayerMaskExtensions.Parse(4)).value);
			Assert.Equal(~48, mask.Invert().value);
			// A layer of −1 makes the whole mask −1, with every bit set. Layer 0 is bit 1, so 0
			// and 4 give 17.
			Assert.Equal(-1, LayerMaskExtensions.Parse(new[] { 4, -1 }).value);
			Assert.Equal(17, LayerMaskExtensions.Parse(new[] { 0, 4 }).value);
		}

		[Fact]
		public void LayerMasksFromNamesAndBackAreMasksOfThoseLayers()
		{
			// By name, Water is layer 4 (16), UI is layer 5 (32) and Default is layer 0 (1). An
			// unknown name gives the empty mask 0.
			Assert.Equal(16, LayerMaskExtensions.Parse("Water").value);
			Assert.Equal(48, LayerMaskExtensions.Parse(new[] { "Water", "UI" }).value);
			Assert.Equal(1, LayerMaskExtensions.Parse("Default").value);
			Assert.Equal(0, LayerMaskExtensions.Parse("Nowhere").value);
			// GetName gives the name of the lowest set layer, whatever order the layers were
			// listed in.
			Assert.Equal("Water", LayerMaskExtensions.Parse(new[] { 5, 4 }).GetName());
		}

		[Fact]
		public void MatrixGivesItsRotation()
		{
			// new Matrix4x4() is all zeros. These entries form a 90 degree turn about y, plus the
			// 1 in the corner. That turn's quaternion is (0, sin 45°, 0, cos 45°).
			Matrix4x4 m = new Matrix4x4();
			m[2, 0] = -1f; m[1, 1] = 1f; m[0, 2] = 1f; m[3, 3] = 1f;

			Quaternion q = m.ToQuaternion();

			Assert.Equal(0f, q.x, 5);
			Assert.Equal(Mathf.Sin(Mathf.PI / 4f), q.y, 5);
			Assert.Equal(0f, q.z, 5);
			Assert.Equal(Mathf.Cos(Mathf.PI / 4f), q.w, 5);
		}

		[Fact]
		public void CreateQuadMakesAScaledQuad()
		{
			// A size of (2,4) gives corners at ±1 in x and ±2 in y, centred on the origin. Each uv
			// is its corner mapped into 0..1. The two triangles 0,1,2 and 2,1,3 share the edge
			// between vertices 1 and 2.
			Mesh mesh = MeshExtensions.CreateQuad(new Vector2(2f, 4f));

			Assert.Equal(new[] { new Vector3(1f, 2f, 0f), new Vector3(1f, -2f, 0f), new Vector3(-1f, 2f, 0f), new Vector3(-1f, -2f, 0f) }, mesh.vertices);
			Assert.Equal(new[] { new Vector2(1f, 1f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(0f, 0f) }, mesh.uv);
			Assert.Equal(new[] { 0, 1, 2, 2, 1, 3 }, mesh.triangles);
		}

		[Fact]
		public void SetPropertySetsWhatTheShaderHasByType()
		{
			// The material declares only _Color and _Glossiness. Setting _Missing is ignored, so
			// it reads back as 0. Passing an int for the float _Glossiness throws
			// ArgumentException instead of being converted.
			Material material = new Material("_Color", "_Glossiness");

			material.SetProperty("_Glossiness", 0.5f);
			material.SetProperty("_Color", Color.white);
			material.SetProperty("_Missing", 1);

			Assert.Equal(0.5f, material.GetFloat("_Glossiness"));
			Assert.Equal(Color.white, material.GetColor("_Color"));
			Assert.Equal(0f, material.GetFloat("_Missing"));
			Assert.Throws<ArgumentException>(() => material.SetProperty("_Glossiness", 1));
		}

		[Fact]
		public void CameraGizmosDrawInTheGivenColourAndRestoreTheOld()
		{
			Camera camera = new GameObject("Cam").AddComponent<Camera>();
			Color red = new Color(1f, 0f, 0f);
			// Gizmos.color starts white, so the last assert proves the helpers put it back after
			// drawing in red.
			Gizmos.color = Color.white;

			camera.DrawCameraGizmo(red);
			camera.DrawCameraPlaneGizmo(5f, red);
			camera.DrawCameraPlaneGizmo(0f, red);

			// Sixteen lines are expected in all. Entry 4 starts on the camera's far plane at 1000,
			// and entry 12 starts on the plane drawn at distance 5.
			Assert.Equal(16, Host.GizmoLines.Count);
			Assert.All(Host.GizmoLines, line => Assert.Equal(red, line.color));
			Assert.Equal(Color.white, Gizmos.color);
			Assert.Equal(1000f, Host.GizmoLines[4].from.z, 3);
			Assert.Equal(5f, Host.GizmoLines[12].from.z, 3);
		}

		[Fact]
		public void CameraTakesAnAsymmetricFrustum()
		{
			Camera camera = new GameObject("Cam").AddComponent<Camera>();

			camera.SetAsymmetricFrustum(-1f, 2f, 1f, -0.5f, 0.5f, 100f);

			Matrix4x4 expected = CameraExtensions.CalculateAsymmetricFrustumProjection(-1f, 2f, 1f, -0.5f, 0.5f, 100f);
			// The camera's projection must match the computed matrix entry by entry; i/4 walks the
			// rows and i%4 the columns.
			for (int i = 0; i < 16; i++)
			{
				Assert.Equal(expected[i / 4, i % 4], camera.projectionMatrix[i / 4, i % 4]);
			}
			// The arguments give −1 and 2 as the horizontal extents and 0.5 as the near distance.
			// So [0,0] is 2·0.5/(2−(−1)) = 1/3 and [0,2] is (2+(−1))/3 = 1/3. [3,2] is −1, which
			// copies −z into w for the perspective divide.
			Assert.Equal(1f / 3f, expected[0, 0], 5);
			Assert.Equal(1f / 3f, expected[0, 2], 5);
			Assert.Equal(-1f, expected[3, 2]);
		}
	}
}
