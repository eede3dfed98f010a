/// <summary>
/// The pages the game reports in click-count events.
/// </summary>
public enum Pages
{
    NEW_GUIDE,
}
