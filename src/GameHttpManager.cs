using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using GameMessages;
using UnityEngine;

/// <summary>
/// Sends GameMessages requests to the game server: POST URL + the request's type name, the body the request's
/// JSON, the logged-in player's roleID in the X-Role-ID header. Requests go out one at a time, in the order they
/// were sent, on worker tasks; the answers are handled in the same order in Update (the game's thread): each is
/// read into the response type, its handler runs, then onSuccess. An HTTP error or a non-zero errorCode runs
/// onFailure instead.
/// </summary>
public class GameHttpManager : MonoBehaviour
{
    static GameHttpManager m_Inst;
    static readonly HttpClient m_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
    // Sends that show the wait indicator and have not been answered; it hides when the last one is.
    int m_WaitCount;
    // The last exchange started; the next one starts after it.
    Task m_LastExchange = Task.CompletedTask;
    // Sends not yet handled, oldest first: the answer's task and what handles it.
    Queue<KeyValuePair<Task<HttpResponseBase>, Action>> m_Pending = new Queue<KeyValuePair<Task<HttpResponseBase>, Action>>();

    public static GameHttpManager Inst
    {
        get
        {
            if (m_Inst == null)
            {
                GameObject go = new GameObject("GameHttpManager");
                DontDestroyOnLoad(go);
                m_Inst = go.AddComponent<GameHttpManager>();
            }
            return m_Inst;
        }
    }

    /// <summary>
    /// The game server's base URL, e.g. http://127.0.0.1:5000/
    /// </summary>
    public string URL { get; set; }

    /// <summary>
    /// Whether a request sent is still waiting for its answer to be handled.
    /// </summary>
    public bool Busy { get { return m_Pending.Count > 0; } }

    /// <summary>
    /// Fills the message routes from URL (again when force is set), then calls onComplete. Yielded on by the loading screen.
    /// </summary>
    public IEnumerator InitializeRoute(bool force, Delegates.VoidCallback onComplete)
    {
        GameMessageRoute.Inst.Initialize(URL, force);
        if (onComplete != null)
            onComplete();
        yield break;
    }

    /// <summary>
    /// Sends the request with the wait indicator shown; on an error code its ErrorInfo text is shown in a message box.
    /// </summary>
    public GameAsyncCallback Send<T>(HttpRequest<T> request, Delegates.ObjectCallback<T> handler = null, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null) where T : HttpResponseBase
    {
        return Post(request, handler, onSuccess, onFailure, true);
    }

    /// <summary>
    /// Sends the request quietly: no wait indicator and no message box.
    /// </summary>
    public GameAsyncCallback SendNoWait<T>(HttpRequest<T> request, Delegates.ObjectCallback<T> handler = null, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null) where T : HttpResponseBase
    {
        return Post(request, handler, onSuccess, onFailure, false);
    }

    /// <summary>
    /// Starts the HTTP exchange on a worker task once the previous one has ended; the task's result is the
    /// response, and it faults on an HTTP error.
    /// </summary>
    internal Task<HttpResponseBase> Request(object request)
    {
        string baseURL = URL;
        string name = request.GetType().Name;
        string body = JsonUtility.ToJson(request);
        Type responseType = HttpMessageJson.ResponseTypeOf(request.GetType());
        uint roleID = LocalPlayerDatabase.LoginInfo != null ? LocalPlayerDatabase.LoginInfo.roleID : 0;
        Task<HttpResponseBase> exchange = m_LastExchange.ContinueWith(async previous =>
        {
            // Inside the task, so that a missing URL fails the call like an unreachable server.
            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, baseURL.TrimEnd('/') + "/" + name);
            message.Content = new StringContent(body, Encoding.UTF8, "application/json");
            if (roleID != 0)
                message.Headers.Add("X-Role-ID", roleID.ToString());
            using (HttpResponseMessage answer = await m_Client.SendAsync(message))
            {
                answer.EnsureSuccessStatusCode();
                return (HttpResponseBase)JsonUtility.FromJson(await answer.Content.ReadAsStringAsync(), responseType);
            }
        }, TaskScheduler.Default).Unwrap();
        m_LastExchange = exchange;
        return exchange;
    }

    GameAsyncCallback Post<T>(HttpRequest<T> request, Delegates.ObjectCallback<T> handler, Delegates.VoidCallback onSuccess, Delegates.VoidCallback onFailure, bool wait) where T : HttpResponseBase
    {
        GameAsyncCallback callback = new GameAsyncCallback();
        callback.Then(onSuccess, onFailure);
        if (wait && m_WaitCount++ == 0 && UILobby.Current != null)
            UILobby.Current.ShowWait(false);
        Task<HttpResponseBase> task = GamePreloadManager.Inst.Take(request) ?? Request(request);
        m_Pending.Enqueue(new KeyValuePair<Task<HttpResponseBase>, Action>(task, () => Answer(task, handler, callback, wait)));
        return callback;
    }

    void Update()
    {
        while (m_Pending.Count > 0 && m_Pending.Peek().Key.IsCompleted)
            m_Pending.Dequeue().Value();
    }

    void Answer<T>(Task<HttpResponseBase> task, Delegates.ObjectCallback<T> handler, GameAsyncCallback callback, bool wait) where T : HttpResponseBase
    {
        if (wait && --m_WaitCount == 0 && UILobby.Current != null)
            UILobby.Current.HideWait();

        HttpResponseBase response = task.Status == TaskStatus.RanToCompletion ? task.Result : null;
        if (response == null)
        {
            Debugger.LogWarning("Http request failed: " + (task.Exception != null ? task.Exception.GetBaseException().Message : "no response"));
            callback.Complete(false);
        }
        else if (response.errorCode != 0)
        {
            Debugger.LogWarning("Server error " + response.errorCode);
            if (wait && UILobby.Current != null)
                UILobby.Current.ShowMessageBoxOK(ErrorText(response.errorCode), Localization.MsgBoxOK, Localization.MsgBoxTitle);
            callback.Complete(false);
        }
        else
        {
            if (handler != null)
                handler((T)response);
            callback.Complete(true);
        }
    }

    static string ErrorText(int errorCode)
    {
        ErrorInfo info = LocalResources.ErrorInfoTable.Find(errorCode);
        return info != null ? info.Error : "Error " + errorCode;
    }
}
