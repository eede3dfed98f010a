// XLua replacement over KeraLua (Lua 5.4): the LuaDLL calls the wraps make, the translator between
// Lua values and C# objects and delegates, and the class registration the wraps' __Register uses.
// luaL_error returns a marker that a Lua-side wrapper raises, so no longjmp crosses C# frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using XLua.LuaDLL;

namespace XLua
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type t) { } }

    /// <summary>
    /// Only five of Lua's type codes have names here. A table (5), userdata (7) and the other types
    /// come back from lua_type as unnamed values, whereas XLua's enum names them all.
    /// </summary>
    public enum LuaTypes { LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TNUMBER = 3, LUA_TSTRING = 4, LUA_TFUNCTION = 6 }

    public class LuaException : Exception { public LuaException(string message) : base(message) { } }

    public class ObjectTranslator
    {
        internal const string ObjectMeta = "xlua_object";
        readonly IntPtr m_L;
        // By userdata slot; freed slots are reused.
        readonly List<object> m_Objects = new List<object>();
        readonly Stack<int> m_FreeSlots = new Stack<int>();
        // The native side keeps only a pointer to these.
        readonly List<LuaFunction> m_Functions = new List<LuaFunction>();
        internal bool m_Disposed;

        internal ObjectTranslator(KeraLua.Lua lua) { m_L = lua.Handle; }

        internal LuaFunction Keep(LuaFunction function)
        {
            m_Functions.Add(function);
            return function;
        }

        public void Push(IntPtr L, object o)
        {
            KeraLua.Lua lua = LuaDLL.Lua.State(L);
            switch (o)
            {
                case null: lua.PushNil(); return;
                case bool b: lua.PushBoolean(b); return;
                case string s: lua.PushBuffer(Encoding.UTF8.GetBytes(s)); return;
                case float _: case double _: case decimal _: lua.PushNumber(Convert.ToDouble(o)); return;
                case IConvertible c when o.GetType().IsPrimitive: lua.PushInteger(Convert.ToInt64(c)); return;
            }
            int slot;
            if (m_FreeSlots.Count > 0) { slot = m_FreeSlots.Pop(); m_Objects[slot] = o; }
            else { slot = m_Objects.Count; m_Objects.Add(o); }
            Marshal.WriteInt32(lua.NewUserData(sizeof(int)), slot);
            lua.GetField(LuaRegistry.Index, ObjectMeta);
            lua.SetMetaTable(-2);
        }

        internal object ToObject(IntPtr L, int index)
        {
            IntPtr p = LuaDLL.Lua.State(L).TestUserData(index, ObjectMeta);
            return p == IntPtr.Zero ? null : m_Objects[Marshal.ReadInt32(p)];
        }

        internal void Free(IntPtr L, int index)
        {
            int slot = Marshal.ReadInt32(LuaDLL.Lua.State(L).ToUserData(index));
            m_Objects[slot] = null;
            m_FreeSlots.Push(slot);
        }

        /// <summary>
        /// This is narrower than XLua's check. Userdata, tables and strings are never counted as
        /// assignable, and a number is assignable only to an enum.
        /// </summary>
        public bool Assignable<T>(IntPtr L, int index)
        {
            Type type = typeof(T);
            switch (LuaDLL.Lua.lua_type(L, index))
            {
                case LuaTypes.LUA_TNIL: return !type.IsValueType;
                case LuaTypes.LUA_TNUMBER: return type.IsEnum;
                case LuaTypes.LUA_TFUNCTION: return typeof(Delegate).IsAssignableFrom(type);
                default: return false;
            }
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            Type type = typeof(T);
            switch (LuaDLL.Lua.lua_type(L, index))
            {
                case LuaTypes.LUA_TNIL: v = default(T); return;
                case LuaTypes.LUA_TNUMBER when type.IsEnum: v = (T)Enum.ToObject(type, LuaDLL.Lua.ToLong(L, index)); return;
                case LuaTypes.LUA_TFUNCTION when typeof(Delegate).IsAssignableFrom(type): v = (T)(object)MakeDelegate(type, L, index); return;
            }
            throw new InvalidCastException("can not convert " + LuaDLL.Lua.lua_type(L, index) + " to " + type);
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            T v;
            Get(L, index, out v);
            return v;
        }

        Delegate MakeDelegate(Type type, IntPtr L, int index)
        {
            KeraLua.Lua lua = LuaDLL.Lua.State(L);
            lua.PushCopy(index);
            var function = new LuaFunctionRef(this, lua.Ref(LuaRegistry.Index));
            ParameterExpression[] parameters = type.GetMethod("Invoke").GetParameters()
                .Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression call = Expression.Call(Expression.Constant(function), typeof(LuaFunctionRef).GetMethod(nameof(LuaFunctionRef.Call)),
                Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
            return Expression.Lambda(type, call, parameters).Compile();
        }

        class LuaFunctionRef
        {
            readonly ObjectTranslator m_Translator;
            readonly int m_Ref;

            public LuaFunctionRef(ObjectTranslator translator, int reference) { m_Translator = translator; m_Ref = reference; }

            public void Call(object[] args)
            {
                if (m_Translator.m_Disposed)
                    throw new ObjectDisposedException("LuaEnv");
                KeraLua.Lua lua = LuaDLL.Lua.State(m_Translator.m_L);
                int top = lua.GetTop();
                lua.RawGetInteger(LuaRegistry.Index, m_Ref);
                foreach (object arg in args)
                    m_Translator.Push(m_Translator.m_L, arg);
                if (lua.PCall(args.Length, 0, 0) != LuaStatus.OK)
                {
                    string message = LuaDLL.Lua.lua_tostring(m_Translator.m_L, -1);
                    lua.SetTop(top);
                    throw new LuaException(message);
                }
                lua.SetTop(top);
            }
        }
    }

    public class ObjectTranslatorPool
    {
        public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();

        readonly Dictionary<IntPtr, ObjectTranslator> m_Translators = new Dictionary<IntPtr, ObjectTranslator>();

        internal void Add(IntPtr L, ObjectTranslator translator) { m_Translators[L] = translator; }

        internal void Remove(IntPtr L) { m_Translators.Remove(L); }

        // By L's main state (L may be a coroutine of it).
        public ObjectTranslator Find(IntPtr L)
        {
            ObjectTranslator translator;
            m_Translators.TryGetValue(LuaDLL.Lua.State(L).MainThread.Handle, out translator);
            return translator;
        }
    }

    // Registers a wrapped class as CS.Name.
    public static class Utils
    {
        public const int CLS_IDX = -1;
        internal const string ErrorMarker = "xlua_error";
        internal const string FunctionWrapper = "xlua_wrap";

        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count)
        {
            KeraLua.Lua lua = LuaDLL.Lua.State(L);
            lua.CreateTable(0, class_field_count);
            lua.CreateTable(0, 1);
            PushCSFunction(L, creator);
            lua.SetField(-2, "__call");
            lua.SetMetaTable(-2);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            PushCSFunction(L, func);
            LuaDLL.Lua.State(L).SetField(idx < 0 ? idx - 1 : idx, name);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            KeraLua.Lua lua = LuaDLL.Lua.State(L);
            // The class is stored under CS by its short name, without its namespace, unlike XLua,
            // which nests namespaces under CS. The translator argument is ignored.
            lua.GetGlobal("CS");
            lua.PushCopy(-2);
            lua.SetField(-2, type.Name);
            lua.Pop(2);
        }

        internal static void PushCSFunction(IntPtr L, lua_CSFunction func)
        {
            KeraLua.Lua lua = LuaDLL.Lua.State(L);
            lua.GetField(LuaRegistry.Index, FunctionWrapper);
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            lua.PushCFunction(translator.Keep(state => func(state)));
            lua.Call(1, 1);
        }
    }
}

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        internal static KeraLua.Lua State(IntPtr L)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            lua.Encoding = Encoding.UTF8;
            return lua;
        }

        internal static long ToLong(IntPtr L, int index)
        {
            KeraLua.Lua lua = State(L);
            return lua.IsInteger(index) ? lua.ToInteger(index) : (long)lua.ToNumber(index);
        }

        public static int lua_gettop(IntPtr L) { return State(L).GetTop(); }

        public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)(int)State(L).Type(index); }

        public static bool lua_isnil(IntPtr L, int index) { return State(L).IsNil(index); }

        public static string lua_tostring(IntPtr L, int index) { return State(L).ToString(index, false); }

        public static bool lua_toboolean(IntPtr L, int index) { return State(L).ToBoolean(index); }

        public static void lua_pushboolean(IntPtr L, bool value) { State(L).PushBoolean(value); }

        public static int xlua_tointeger(IntPtr L, int index) { return (int)ToLong(L, index); }

        public static uint xlua_touint(IntPtr L, int index) { return (uint)ToLong(L, index); }

        // The Lua wrapper raises the message once the C# frames have returned.
        public static int luaL_error(IntPtr L, string message)
        {
            // The C luaL_error raises the error at once and never returns. This one only pushes
            // the marker and the message, so the calling function must return its result for the
            // wrapper to raise the error.
            KeraLua.Lua lua = State(L);
            lua.GetField(LuaRegistry.Index, Utils.ErrorMarker);
            lua.PushString(message);
            return 2;
        }
    }
}
