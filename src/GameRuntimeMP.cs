/// <summary>
/// Runtime state that the loading screen hands on to the scene it loads.
/// </summary>
public static class GameRuntimeMP
{
    // The guide that the guide scene plays; 0 when the lobby is loaded.
    public static int GuideID;
    // True when the lobby is entered straight from the loading screen.
    public static bool LoadFromLoading;
    // Run by the loaded scene once it is set up; null for nothing.
    public static Delegates.VoidCallback SceneInitialize;

    // Matches run in battle scenes, which this client doesn't hold: no match state to drop.
    public static void Reset(bool full)
    {
    }
}
