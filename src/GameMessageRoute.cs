using System.Collections.Generic;

/// <summary>
/// The server URLs that messages are routed to; route 0 is the game server. Filled by GameHttpManager.InitializeRoute.
/// </summary>
public class GameMessageRoute
{
    static GameMessageRoute m_Inst;
    List<string> m_URLs = new List<string>();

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
        if (force || m_URLs.Count == 0)
        {
            m_URLs.Clear();
            m_URLs.Add(url);
        }
    }

    /// <summary>
    /// The URL of a route; the game server's URL when the route is not known.
    /// </summary>
    public string GetURL(int route)
    {
        return route >= 0 && route < m_URLs.Count ? m_URLs[route] : GameHttpManager.Inst.URL;
    }
}
