// The host's part: SKELETON, to be filled in.
public static class Program
{
    public static void Main(string[] args)
    {
    }
}
