/*
 * Abstraction over a random-number source, with unbounded and ranged draws for byte, short, int,
 * float and double, plus filling a byte buffer.
 */
namespace BRANOLIO.Util
{
    public interface IRandom
    {
        byte NextByte();
        byte NextByte(byte minValue, byte maxValue);
        void NextBytes(byte[] buffer);
        double NextDouble();
        double NextDouble(double minValue, double maxValue);
        float NextFloat();
        float NextFloat(float minValue, float maxValue);
        int NextInt();
        int NextInt(int minValue, int maxValue);
        short NextShort();
        short NextShort(short minValue, short maxValue);
    }
}
