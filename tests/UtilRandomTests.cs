/*
 * Checks the random number sources. Seeded Random repeats its sequence and keeps ranged reads
 * inside their bounds, and CryptoRandom reads from the system generator. UnityEngineRandom draws
 * from its own seed in buffered blocks and leaves the global UnityEngine.Random seed alone. The
 * last test checks the geometric helpers through vector and quaternion lengths.
 */
using System;
using BRANOLIO.Util;
using UnityEngine;
using Xunit;

namespace BRANOLIO.Tests
{
	public class UtilRandomTests : SceneTest
	{
		[Fact]
		public void SeededRandomRepeatsForTheSameSeed()
		{
			BRANOLIO.Util.Random a = new BRANOLIO.Util.Random(7);
			BRANOLIO.Util.Random b = new BRANOLIO.Util.Random(7);

			for (int i = 0; i < 60; i++)
			{
				Assert.Equal(a.NextByte(), b.NextByte());
				Assert.Equal(a.NextShort(), b.NextShort());
				Assert.Equal(a.NextInt(), b.NextInt());
				Assert.Equal(a.NextFloat(), b.NextFloat());
				Assert.Equal(a.NextDouble(), b.NextDouble());
			}
		}

		[Fact]
		public void RangedReadsStayInRangeAndRefuseMinAboveMax()
		{
			BRANOLIO.Util.Random random = new BRANOLIO.Util.Random(3);

			for (int i = 0; i < 200; i++)
			{
				// Assert.InRange includes both ends, so these checks allow the maximum itself, and
				// equal bounds return that value.
				Assert.InRange(random.NextByte(10, 20), 10, 20);
				Assert.InRange(random.NextShort(-5, 5), -5, 5);
				Assert.InRange(random.NextInt(-100, 100), -100, 100);
				Assert.InRange(random.NextFloat(2f, 3f), 2f, 3f);
				Assert.InRange(random.NextDouble(-1d, 1d), -1d, 1d);
			}
			Assert.Equal(7, random.NextInt(7, 7));
			Assert.Throws<ArgumentOutOfRangeException>(() => random.NextByte(5, 4));
			Assert.Throws<ArgumentOutOfRangeException>(() => random.NextShort(5, 4));
			Assert.Throws<ArgumentOutOfRangeException>(() => random.NextInt(5, 4));
			Assert.Throws<ArgumentOutOfRangeException>(() => random.NextFloat(5f, 4f));
			Assert.Throws<ArgumentOutOfRangeException>(() => random.NextDouble(5d, 4d));
		}

		[Fact]
		public void CryptoRandomReadsTheSystemGenerator()
		{
			CryptoRandom random = new CryptoRandom();
			byte[] bytes = new byte[32];

			random.NextBytes(bytes);

			Assert.Contains(bytes, b => b != 0);
			// Here the upper bound is not reached: NextInt(3, 9) is checked against 3 to 8.
			Assert.InRange(random.NextInt(3, 9), 3, 8);
			double d = random.NextDouble();
			Assert.True(d >= 0d && d < 1d);
		}

		[Fact]
		public void UnityEngineRandomUsesItsOwnSeedAndLeavesTheGlobalOne()
		{
			UnityEngine.Random.seed = 9;
			int[] expected = new int[32];
			for (int i = 0; i < expected.Length; i++)
			{
				expected[i] = UnityEngine.Random.Range(0, 256);
			}
			UnityEngine.Random.seed = 42;

			// 16-byte buffers: each fill gives 15 bytes (its last one is never read), then refills.
			UnityEngineRandom random = new UnityEngineRandom(9, 16);
			UnityEngineRandom same = new UnityEngineRandom(9, 16);

			// Building both instances left the global seed at 42.
			Assert.Equal(42, UnityEngine.Random.seed);
			for (int i = 0; i < 30; i++)
			{
				UnityEngine.Random.seed = i;
				// Setting the global seed on each pass must not change the output. The offset i /
				// 15 skips each buffer's unread last byte: i from 0 to 14 reads expected[0..14],
				// and i = 15 reads expected[16].
				Assert.Equal(expected[i + i / 15], random.NextByte());
				Assert.Equal(expected[i + i / 15], same.NextByte());
				Assert.Equal(i, UnityEngine.Random.seed);
			}
			Assert.NotEqual(new UnityEngineRandom(9).NextInt(), new UnityEngineRandom(10).NextInt());
		}

		[Fact]
		public void PointsLieOnOrInsideCirclesAndSpheres()
		{
			BRANOLIO.Util.Random random = new BRANOLIO.Util.Random(11);

			for (int i = 0; i < 100; i++)
			{
				// Points inside are strictly shorter than the radius, points on the shape match it
				// to four decimals, and the rotation is a unit quaternion.
				Assert.True(random.NextPointInsideCircle(2f).magnitude < 2f);
				Assert.True(random.NextPointInsideSphere(2f).magnitude < 2f);
				Assert.Equal(2f, random.NextPointOnCircle(2f).magnitude, 4);
				Assert.Equal(2f, random.NextPointOnSphere(2f).magnitude, 4);
				Assert.Equal(1f, random.NextVector3().magnitude, 5);
				Quaternion q = random.NextRotation();
				Assert.Equal(1f, q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w, 5);
			}
		}
	}
}
