// XLua replacement over KeraLua. SKELETON, to be filled in.
using System;
namespace XLua
{
    public class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type t) { } }
    public enum LuaTypes { LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3, LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8 }
    public class ObjectTranslator { }
    public class ObjectTranslatorPool { }
}
namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);
    public static class Lua { }
}
