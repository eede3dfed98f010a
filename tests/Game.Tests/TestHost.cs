using System;
using System.Collections;
using System.IO;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// What every test begins with: a fresh engine, data folder, tables, a UILobby in the scene, a clean LocalPlayerDatabase,
/// and the game server stand-in (started in-process once, on a free loopback port) with no players.
/// </summary>
public static class TestHost
{
    static StandInServer m_Server;
    static string m_DataPath;

    public static StandInServer Server { get { return m_Server; } }
    public static string ServerUrl { get; private set; }

    public static void Reset()
    {
        EngineLoop.Reset();
        if (m_DataPath != null && Directory.Exists(m_DataPath))
            Directory.Delete(m_DataPath, true);
        m_DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(m_DataPath);
        Application.persistentDataPath = m_DataPath;
        GameSettings.Inst.ReLoadLocalResources();
        new GameObject("UILobby").AddComponent<UILobby>();

        ResetPlayerDatabase();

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

    // LocalPlayerDatabase's statics as at the start: no server data, handlers or caches, empty lists, not logged in.
    static void ResetPlayerDatabase()
    {
        foreach (FieldInfo field in typeof(LocalPlayerDatabase).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
        {
            if (field.IsLiteral || field.IsInitOnly)
                continue;
            object value = field.GetValue(null);
            if (value is IList && !(value is Array))
                ((IList)value).Clear();
            else if (value is IDictionary || value is Delegate || field.FieldType.Namespace == "GameMessages")
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        LocalPlayerDatabase.IsLogined = false;
    }

    /// <summary>
    /// A scene object as a scene makes it: inactive, the other components and T added, T's fields set, then
    /// activated, so Awake and OnEnable see the fields.
    /// </summary>
    public static T Host<T>(Action<T> setFields = null, Transform parent = null, params Type[] others) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        foreach (Type t in others) go.AddComponent(t);
        T c = go.AddComponent<T>();
        setFields?.Invoke(c);
        go.SetActive(true);
        return c;
    }

    /// <summary>
    /// Runs a call that reports only through its onSuccess callback, and frames until it has.
    /// </summary>
    public static void Wait(Action<Delegates.VoidCallback> call)
    {
        bool done = false;
        call(() => done = true);
        RunUntil(() => done);
    }

    /// <summary>
    /// Logs in as a tourist; PlayerInfo is in before the login's onSuccess. Returns the role id.
    /// </summary>
    public static uint TouristLogin()
    {
        Wait(done => LocalPlayerDatabase.TouristLogin(done));
        return LocalPlayerDatabase.LoginInfo.roleID;
    }

    /// <summary>
    /// Runs frames until done() is true; fails the test when that takes longer than timeoutSeconds.
    /// </summary>
    public static void RunUntil(Func<bool> done, float timeoutSeconds = 10f)
    {
        Assert.True(EngineLoop.RunUntil(done, timeoutSeconds), "timed out waiting for the condition");
    }
}
