using System;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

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
        /// <summary>
        /// 0 when the request succeeded, else the Id of the ErrorInfo row that tells what went wrong.
        /// </summary>
        public int errorCode;
    }

    /// <summary>
    /// The wire form of the messages: JSON of their public fields (as the engine's JsonUtility writes them).
    /// The client and the server stand-in both use it.
    /// </summary>
    public static class HttpMessageJson
    {
        static readonly JsonSerializerOptions s_Options = CreateOptions();

        static JsonSerializerOptions CreateOptions()
        {
            var resolver = new DefaultJsonTypeInfoResolver();
            // Fields only: properties are not part of a message.
            resolver.Modifiers.Add(info =>
            {
                if (info.Kind != JsonTypeInfoKind.Object)
                    return;
                for (int i = info.Properties.Count - 1; i >= 0; i--)
                {
                    if (!(info.Properties[i].AttributeProvider is FieldInfo))
                        info.Properties.RemoveAt(i);
                }
            });
            return new JsonSerializerOptions { IncludeFields = true, TypeInfoResolver = resolver };
        }

        public static string ToJson(object message)
        {
            return JsonSerializer.Serialize(message, message.GetType(), s_Options);
        }

        public static object FromJson(string json, Type type)
        {
            return JsonSerializer.Deserialize(json, type, s_Options);
        }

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
