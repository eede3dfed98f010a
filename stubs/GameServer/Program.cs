// Game server stand-in: SKELETON, to be filled in.
public static class Program
{
    public static void Main(string[] args)
    {
    }
}
