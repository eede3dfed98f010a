using System;
using System.IO;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// What every test begins with: a fresh engine, data folder, tables, a UILobby in the scene, a clean player state,
/// and the game server stand-in (started in-process once, on a free loopback port) with no players.
/// </summary>
public static class TestHost
{
    static StandInServer m_Server;

    public static StandInServer Server { get { return m_Server; } }
    public static string ServerUrl { get; private set; }

    public static void Reset()
    {
        EngineLoop.Reset();
        string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dataPath);
        Application.persistentDataPath = dataPath;
        PlayerPrefs.DeleteAll();
        GameSettings.Inst.ReLoadLocalResources();
        new GameObject("UILobby").AddComponent<UILobby>();

        LocalPlayerDatabase.Clear();
        LocalPlayerDatabase.LoginInfo = null;
        LocalPlayerDatabase.PlatformLoginInfo = null;
        LocalPlayerDatabase.PlayerInfo = null;
        LocalPlayerDatabase.Follows = null;
        LocalPlayerDatabase.IsLogined = false;

        if (m_Server == null)
        {
            int port = StandInServer.FreePort();
            m_Server = new StandInServer();
            m_Server.Start(port);
            ServerUrl = "http://127.0.0.1:" + port + "/";
        }
        m_Server.Reset();
        GameHttpManager.Inst.URL = ServerUrl;
    }

    /// <summary>
    /// Runs frames until done() is true; fails the test when that takes longer than timeoutSeconds.
    /// </summary>
    public static void RunUntil(Func<bool> done, float timeoutSeconds = 10f)
    {
        Assert.True(EngineLoop.RunUntil(done, timeoutSeconds), "timed out waiting for the condition");
    }
}
