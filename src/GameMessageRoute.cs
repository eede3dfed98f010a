/// <summary>
/// The server URL that messages are routed to (route 0, the game server). Set by GameHttpManager.InitializeRoute.
/// </summary>
public class GameMessageRoute
{
    static GameMessageRoute m_Inst;
    string m_URL;

    public static GameMessageRoute Inst
    {
        get
        {
            if (m_Inst == null)
                m_Inst = new GameMessageRoute();
            return m_Inst;
        }
    }

    public void Initialize(string url, bool force)
    {
        m_URL = url;
    }

    public string GetURL(int route)
    {
        return m_URL;
    }
}
