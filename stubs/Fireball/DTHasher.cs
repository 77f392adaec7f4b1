// Stand-in for IranianExperts.DTHasher, outside code that Editor.cs uses to notice files changed on
// disk: the MD5 of a file's bytes as hex.
using System;
using System.IO;
using System.Security.Cryptography;

namespace IranianExperts
{
    public class DTHasher
    {
        public static string GetMD5Hash(string Filename)
        {
            using (MD5 Hasher = MD5.Create())
            {
                return BitConverter.ToString(Hasher.ComputeHash(File.ReadAllBytes(Filename))).Replace("-", string.Empty);
            }
        }
    }
}
