// Facebook sign-in stand-in (Facebook.Unity): no Facebook service. FB.UserId (from the FB_USER_ID environment
// variable, or set by a test) is the account on this device: a login signs it in, or answers cancelled when empty.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; set; }

        public string UserId { get; private set; }
        public AccessToken(string userId)
        {
            UserId = userId;
        }
    }

    public static class FB
    {
        public static string UserId = Environment.GetEnvironmentVariable("FB_USER_ID");

        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse)
        {
            IsInitialized = true;
            if (onInitComplete != null)
                onInitComplete();
        }

        /// <summary>
        /// Unlike Facebook's SDK, which shows a login dialog asking for these permissions, this
        /// stub ignores the permissions and calls back at once.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<IResult> callback)
        {
            Result result;
            if (string.IsNullOrEmpty(UserId))
            {
                result = new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" };
            }
            else
            {
                AccessToken.CurrentAccessToken = new AccessToken(UserId);
                result = new Result { RawResult = "{\"user_id\":\"" + UserId + "\"}" };
            }
            if (callback != null)
                callback(result);
        }

        class Result : IResult
        {
            public string Error { get; set; }
            public bool Cancelled { get; set; }
            public string RawResult { get; set; }
        }
    }
}
