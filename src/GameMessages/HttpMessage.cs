using System;

namespace GameMessages
{
    /// <summary>
    /// A request whose answer is a TResponse.
    /// </summary>
    public abstract class HttpRequest<TResponse> where TResponse : HttpResponseBase
    {
    }

    public class HttpResponseBase
    {
        /// <summary>
        /// 0 when the request succeeded, else the Id of the ErrorInfo row that tells what went wrong.
        /// </summary>
        public int errorCode;
    }

    /// <summary>
    /// The client and the server stand-in both read a request's response type from here.
    /// </summary>
    public static class HttpMessageTypes
    {
        /// <summary>
        /// The TResponse of HttpRequest&lt;TResponse&gt; that a request type derives from, or null.
        /// </summary>
        public static Type ResponseTypeOf(Type requestType)
        {
            for (Type t = requestType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(HttpRequest<>))
                    return t.GetGenericArguments()[0];
            }
            return null;
        }
    }
}
