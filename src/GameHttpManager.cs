using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using GameMessages;
using UnityEngine;

/// <summary>
/// Sends GameMessages requests to the game server: POST URL + the request's type name, the body the request's
/// JSON, the logged-in player's roleID in the X-Role-ID header. The HTTP work runs on a worker task; the answer
/// is handed back on the frame loop, where it is read into the response type, its handler runs, then onSuccess.
/// An HTTP error or a non-zero errorCode runs onFailure instead.
/// </summary>
public class GameHttpManager : MonoBehaviour
{
    static GameHttpManager m_Inst;
    static readonly HttpClient m_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
    // Sends that show the wait indicator and have not been answered; it hides when the last one is.
    int m_WaitCount;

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
    public GameAsyncCallback Send<T>(IHttpRequest<T> request, Delegates.ObjectCallback<T> handler = null, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null) where T : HttpResponseBase
    {
        return Post(request, handler, onSuccess, onFailure, true);
    }

    /// <summary>
    /// Sends the request quietly: no wait indicator and no message box.
    /// </summary>
    public GameAsyncCallback SendNoWait<T>(IHttpRequest<T> request, Delegates.ObjectCallback<T> handler = null, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null) where T : HttpResponseBase
    {
        return Post(request, handler, onSuccess, onFailure, false);
    }

    /// <summary>
    /// Starts the HTTP exchange on a worker task, whose result is the response; it faults on an HTTP error.
    /// </summary>
    internal Task<HttpResponseBase> Request(object request)
    {
        string url = URL.TrimEnd('/') + "/" + request.GetType().Name;
        string body = HttpMessageJson.ToJson(request);
        Type responseType = HttpMessageJson.ResponseTypeOf(request.GetType());
        uint roleID = LocalPlayerDatabase.LoginInfo != null ? LocalPlayerDatabase.LoginInfo.roleID : 0;
        return Task.Run(async () =>
        {
            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, url);
            message.Content = new StringContent(body, Encoding.UTF8, "application/json");
            if (roleID != 0)
                message.Headers.Add("X-Role-ID", roleID.ToString());
            using (HttpResponseMessage answer = await m_Client.SendAsync(message))
            {
                answer.EnsureSuccessStatusCode();
                return (HttpResponseBase)HttpMessageJson.FromJson(await answer.Content.ReadAsStringAsync(), responseType);
            }
        });
    }

    GameAsyncCallback Post<T>(IHttpRequest<T> request, Delegates.ObjectCallback<T> handler, Delegates.VoidCallback onSuccess, Delegates.VoidCallback onFailure, bool wait) where T : HttpResponseBase
    {
        GameAsyncCallback callback = new GameAsyncCallback();
        callback.Then(onSuccess, onFailure);
        if (wait && m_WaitCount++ == 0 && UILobby.Current != null)
            UILobby.Current.ShowWait(false);
        Task<HttpResponseBase> task = GamePreloadManager.Inst.Take(request) ?? Request(request);
        StartCoroutine(WaitResponse(task, handler, callback, wait));
        return callback;
    }

    IEnumerator WaitResponse<T>(Task<HttpResponseBase> task, Delegates.ObjectCallback<T> handler, GameAsyncCallback callback, bool wait) where T : HttpResponseBase
    {
        while (!task.IsCompleted)
            yield return null;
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
