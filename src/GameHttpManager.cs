/*
 * Sends game requests to the server over HTTP in strict order and hands their answers back on the
 * main thread. Post uses a preloaded answer from GamePreloadManager when there is one, and
 * otherwise Request chains a POST behind the previous exchange. Either way the task joins a FIFO
 * queue together with the closure that will handle it. Update drains that queue front first, so
 * answers are handled in sending order even when a later one arrives earlier. Answer turns each
 * result into the handler call and the handle's success or failure, and a counter of waiting
 * requests shows or hides the lobby's wait indicator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using GameMessages;
using UnityEngine;

/// <summary>
/// POSTs each request's JSON to URL + its type name, one at a time; the answers are handled in order in Update.
/// </summary>
public class GameHttpManager : MonoBehaviour
{
    static GameHttpManager m_Inst;
    static readonly HttpClient m_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
    /// <summary>
    /// The number of Send calls whose answers are not yet handled; the wait indicator shows when it
    /// goes from 0 to 1 and hides when it goes from 1 to 0.
    /// </summary>
    int m_WaitCount;
    /// <summary>
    /// This is the tail of the exchange chain; each new request continues from it, so POSTs go out
    /// one at a time. It starts completed so that the first request goes at once.
    /// </summary>
    Task m_LastExchange = Task.CompletedTask;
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

    public string URL { get; set; }

    /// <summary>
    /// True while any answer is still queued, even one whose task has already finished but which
    /// Update has not handled yet.
    /// </summary>
    public bool Busy { get { return m_Pending.Count > 0; } }

    /// <summary>
    /// The coroutine does all its work before its first yield; URL is passed on as it stands, so it
    /// must be set first.
    /// </summary>
    public IEnumerator InitializeRoute(bool force, Delegates.VoidCallback onComplete)
    {
        GameMessageRoute.Inst.Initialize(URL, force);
        if (onComplete != null)
            onComplete();
        yield break;
    }

    // On an error code its ErrorInfo text is shown in a message box.
    public GameAsyncCallback Send<T>(HttpRequest<T> request, Delegates.ObjectCallback<T> handler = null, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null) where T : HttpResponseBase
    {
        return Post(request, handler, onSuccess, onFailure, true);
    }

    // No wait indicator and no message box.
    public GameAsyncCallback SendNoWait<T>(HttpRequest<T> request, Delegates.ObjectCallback<T> handler = null, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null) where T : HttpResponseBase
    {
        return Post(request, handler, onSuccess, onFailure, false);
    }

    // Starts once the previous exchange has ended; faults on an HTTP error.
    internal Task<HttpResponseBase> Request(object request)
    {
        // These values are read now, on the calling thread, so later changes to URL or to the
        // login do not affect a request that is already queued.
        string baseURL = URL;
        string name = request.GetType().Name;
        string body = JsonUtility.ToJson(request);
        Type responseType = HttpMessageTypes.ResponseTypeOf(request.GetType());
        // Before login this is 0, and no role header is sent.
        uint roleID = LocalPlayerDatabase.LoginInfo != null ? LocalPlayerDatabase.LoginInfo.roleID : 0;
        // ContinueWith runs whether the previous exchange succeeded or faulted, so one failed
        // request does not block the next; Unwrap turns the task returned by the async lambda into
        // the exchange itself.
        Task<HttpResponseBase> exchange = m_LastExchange.ContinueWith(async previous =>
        {
            // In the task, so that a missing URL fails like an unreachable server.
            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, baseURL.TrimEnd('/') + "/" + name);
            message.Content = new StringContent(body, Encoding.UTF8, "application/json");
            if (roleID != 0)
                message.Headers.Add("X-Role-ID", roleID.ToString());
            using (HttpResponseMessage answer = await m_Client.SendAsync(message))
            {
                answer.EnsureSuccessStatusCode();
                // A non-success status throws and faults the task; the body is read as the
                // response type that the request's class declares.
                return (HttpResponseBase)JsonUtility.FromJson(await answer.Content.ReadAsStringAsync(), responseType);
            }
        }, TaskScheduler.Default).Unwrap();
        // This is set before returning so the next request chains after this one; a preloaded
        // answer from Take never enters the chain.
        m_LastExchange = exchange;
        return exchange;
    }

    GameAsyncCallback Post<T>(HttpRequest<T> request, Delegates.ObjectCallback<T> handler, Delegates.VoidCallback onSuccess, Delegates.VoidCallback onFailure, bool wait) where T : HttpResponseBase
    {
        GameAsyncCallback callback = new GameAsyncCallback();
        callback.Then(onSuccess, onFailure);
        // The counter moves for every Send, even when no lobby is present, which keeps it balanced
        // with the decrement in Answer; the old value 0 marks the first outstanding request.
        if (wait && m_WaitCount++ == 0 && UILobby.Current != null)
            UILobby.Current.ShowWait(false);
        // A preloaded task is used as it is and skips both the network and the exchange chain.
        Task<HttpResponseBase> task = GamePreloadManager.Inst.Take(request) ?? Request(request);
        m_Pending.Enqueue(new KeyValuePair<Task<HttpResponseBase>, Action>(task, () => Answer(task, handler, callback, wait)));
        return callback;
    }

    void Update()
    {
        // Handling stops at the first unfinished task even when later ones are done, which keeps
        // send order; a faulted or cancelled task counts as completed.
        while (m_Pending.Count > 0 && m_Pending.Peek().Key.IsCompleted)
            m_Pending.Dequeue().Value();
    }

    void Answer<T>(Task<HttpResponseBase> task, Delegates.ObjectCallback<T> handler, GameAsyncCallback callback, bool wait) where T : HttpResponseBase
    {
        if (wait && --m_WaitCount == 0 && UILobby.Current != null)
            UILobby.Current.HideWait();

        // A faulted or cancelled task, or a body that was read as null, counts as a failure
        // without any message box.
        HttpResponseBase response = task.Status == TaskStatus.RanToCompletion ? task.Result : null;
        if (response == null)
        {
            Debugger.LogWarning("Http request failed: " + (task.Exception != null ? task.Exception.GetBaseException().Message : "no response"));
            callback.Complete(false);
        }
        else if (response.errorCode != 0)
        {
            Debugger.LogWarning("Server error " + response.errorCode);
            // Only Send shows the error text; a SendNoWait failure shows only in the log and
            // through the failure callbacks.
            if (wait && UILobby.Current != null)
                UILobby.Current.ShowMessageBoxOK(ErrorText(response.errorCode), Localization.MsgBoxOK, Localization.MsgBoxTitle);
            callback.Complete(false);
        }
        else
        {
            // The handler runs before Complete(true), so success callbacks see the state the
            // handler has set.
            if (handler != null)
                handler((T)response);
            callback.Complete(true);
        }
    }

    static string ErrorText(int errorCode)
    {
        // A code with no table row still gets a message: 42, for example, becomes "Error 42".
        ErrorInfo info = LocalResources.ErrorInfoTable.Find(errorCode);
        return info != null ? info.Error : "Error " + errorCode;
    }
}
