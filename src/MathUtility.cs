using System;
using System.Security.Cryptography;
using System.Text;

public static class MathUtility
{
    /// <summary>
    /// SHA-1 of the UTF-8 text as lower-case hex; passwords are sent this way.
    /// </summary>
    public static string SHA1Encode(string text)
    {
        return Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(text)));
    }
}
