// Stand-in for Mono.Math.BigInteger: hands on to System.Numerics.BigInteger. As in Mono, the number is
// unsigned and its bytes are read and written most significant first.
namespace Mono.Math
{
    public class BigInteger
    {
        readonly System.Numerics.BigInteger value;

        BigInteger(System.Numerics.BigInteger value) { this.value = value; }

        public BigInteger(byte[] inData) : this(new System.Numerics.BigInteger(inData, isUnsigned: true, isBigEndian: true)) { }

        public BigInteger(uint ui) : this(new System.Numerics.BigInteger(ui)) { }

        public static implicit operator BigInteger(int value)
        {
            if (value < 0) throw new System.ArgumentOutOfRangeException(nameof(value));
            return new BigInteger(new System.Numerics.BigInteger(value));
        }

        public BigInteger ModPow(BigInteger exp, BigInteger n)
        {
            return new BigInteger(System.Numerics.BigInteger.ModPow(value, exp.value, n.value));
        }

        /// <summary>The magnitude, most significant byte first, without leading zeros.</summary>
        public byte[] GetBytes()
        {
            if (value.IsZero) return new byte[1];
            return value.ToByteArray(isUnsigned: true, isBigEndian: true);
        }
    }
}
