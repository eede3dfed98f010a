using System.Security.Cryptography;
using System.Text;

public static class UniqueIdentifierTool
{
    /// <summary>
    /// MD5 of the UTF-8 text as lower-case hex, used as a file name for a cached entry.
    /// </summary>
    public static string GetMd5Hash(string text)
    {
        byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text));
        StringBuilder sb = new StringBuilder();
        foreach (byte b in hash)
            sb.Append(b.ToString("x2"));
        return sb.ToString();
    }
}
