// Replacement for Anti-Cheat Toolkit's ObscuredInt (plug-in): an int kept in memory XOR-ed with a random key.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        // The default (both zero) stands for 0.
        private int cryptoKey;
        private int hiddenValue;

        private ObscuredInt(int value)
        {
            cryptoKey = CryptoKeys.Next();
            hiddenValue = value ^ cryptoKey;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.hiddenValue ^ value.cryptoKey;
        }

        public static ObscuredInt operator ++(ObscuredInt value)
        {
            return (int)value + 1;
        }

        public override string ToString()
        {
            return ((int)this).ToString();
        }
    }

    // Keys for the obscured values; its own generator, so the game's UnityEngine.Random sequence is untouched.
    internal static class CryptoKeys
    {
        private static readonly System.Random random = new System.Random();

        internal static int Next()
        {
            return random.Next(1, int.MaxValue);
        }
    }
}
