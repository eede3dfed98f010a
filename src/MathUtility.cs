using System.Security.Cryptography;
using System.Text;

public static class MathUtility
{
    /// <summary>
    /// SHA-1 of the UTF-8 text as lower-case hex; passwords are sent this way.
    /// </summary>
    public static string SHA1Encode(string text)
    {
        byte[] hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(text));
        StringBuilder sb = new StringBuilder();
        foreach (byte b in hash)
            sb.Append(b.ToString("x2"));
        return sb.ToString();
    }
}
