// Replacement for Anti-Cheat Toolkit's ObscuredFloat (plug-in): a float kept in memory as its bits XOR-ed with a random key.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredFloat
    {
        // The default (both zero) stands for 0f.
        private int cryptoKey;
        private int hiddenBits;

        private ObscuredFloat(float value)
        {
            cryptoKey = CryptoKeys.Next();
            hiddenBits = BitConverter.SingleToInt32Bits(value) ^ cryptoKey;
        }

        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat value)
        {
            return BitConverter.Int32BitsToSingle(value.hiddenBits ^ value.cryptoKey);
        }

        public override string ToString()
        {
            return ((float)this).ToString();
        }

        public string ToString(string format)
        {
            return ((float)this).ToString(format);
        }
    }
}
