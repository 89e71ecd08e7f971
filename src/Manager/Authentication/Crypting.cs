using System;
using System.Text;

namespace MediaBase.Manager.Authentication
{
    /// <summary>
    /// The encoding of keys and answers on the wire of the licence and update servers: the UTF-8
    /// bytes mixed with the shared protocol word, as Base64, so that a line never holds a tab or
    /// a line break.
    /// </summary>
    public static class Crypting
    {
        private static readonly byte[] protocolWord = Encoding.ASCII.GetBytes("MDB_Protocol");

        public static string encryptKey(string text)
        {
            return Convert.ToBase64String(Mix(Encoding.UTF8.GetBytes(text)));
        }

        public static string decryptKey(string text)
        {
            return Encoding.UTF8.GetString(Mix(Convert.FromBase64String(text)));
        }

        private static byte[] Mix(byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
                data[i] ^= protocolWord[i % protocolWord.Length];
            return data;
        }
    }
}
