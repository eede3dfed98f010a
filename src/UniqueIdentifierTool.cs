using System;
using System.Security.Cryptography;
using System.Text;

public static class UniqueIdentifierTool
{
    /// <summary>
    /// MD5 of the UTF-8 text as lower-case hex, used as a file name for a cached entry.
    /// </summary>
    public static string GetMd5Hash(string text)
    {
        return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));
    }
}
