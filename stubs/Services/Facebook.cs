// Facebook sign-in stand-in. SKELETON.
namespace Facebook.Unity
{
    public static class FB { }
    public class AccessToken { }
    public interface IResult { }
}
