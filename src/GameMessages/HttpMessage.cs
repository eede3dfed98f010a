namespace GameMessages
{
    /// <summary>
    /// Base of every request sent to the server.
    /// </summary>
    public abstract class HttpRequestBase
    {
    }

    /// <summary>
    /// A request whose answer is a TResponse. Covariant, so a request can be sent as Send&lt;HttpResponseBase&gt;.
    /// </summary>
    public interface IHttpRequest<out TResponse> where TResponse : HttpResponseBase
    {
    }

    public abstract class HttpRequest<TResponse> : HttpRequestBase, IHttpRequest<TResponse> where TResponse : HttpResponseBase
    {
    }

    public class HttpResponseBase
    {
    }
}
