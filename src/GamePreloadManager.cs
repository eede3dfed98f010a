using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GameMessages;
using UnityEngine;

/// <summary>
/// Sends requests ahead of time; the next Send of the same request type takes the preloaded answer.
/// </summary>
public class GamePreloadManager : MonoBehaviour
{
    static GamePreloadManager m_Inst;
    // By request type: the role logged in when it was sent, and the answer.
    Dictionary<Type, KeyValuePair<uint, Task<HttpResponseBase>>> m_Preloads = new Dictionary<Type, KeyValuePair<uint, Task<HttpResponseBase>>>();

    public static GamePreloadManager Inst
    {
        get
        {
            if (m_Inst == null)
            {
                GameObject go = new GameObject("GamePreloadManager");
                DontDestroyOnLoad(go);
                m_Inst = go.AddComponent<GamePreloadManager>();
            }
            return m_Inst;
        }
    }

    public bool DisablePreload;

    public void Preload<T>(HttpRequest<T> request) where T : HttpResponseBase
    {
        m_Preloads[request.GetType()] = new KeyValuePair<uint, Task<HttpResponseBase>>(RoleID, GameHttpManager.Inst.Request(request));
    }

    // Null when there is none, or when it was preloaded for another login.
    public Task<HttpResponseBase> Take(object request)
    {
        KeyValuePair<uint, Task<HttpResponseBase>> preload;
        if (!m_Preloads.TryGetValue(request.GetType(), out preload))
            return null;
        m_Preloads.Remove(request.GetType());
        return preload.Key == RoleID ? preload.Value : null;
    }

    static uint RoleID { get { return LocalPlayerDatabase.LoginInfo != null ? LocalPlayerDatabase.LoginInfo.roleID : 0; } }
}
