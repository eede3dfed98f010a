// XLua replacement: a Lua 5.4 state (KeraLua) with the global CS table the wraps register into.
// A Lua error throws LuaException to the C# caller.
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using KeraLua;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        // Registry values: the error marker and the wrapper raising the errors returned with it.
        const string Init = @"
local marker = {}
local error, pack, unpack = error, table.pack, table.unpack
local function wrap(f)
    return function(...)
        local r = pack(f(...))
        if r[1] == marker then error(r[2], 0) end
        return unpack(r, 1, r.n)
    end
end
CS = {}
return marker, wrap";

        static readonly LuaFunction s_ObjectGc = ObjectGc;

        KeraLua.Lua m_Lua;
        ObjectTranslator m_Translator;

        /// <summary>
        /// XLua's LuaEnv constructor takes no arguments. Here the caller passes a register action
        /// for each wrapped class.
        /// </summary>
        public LuaEnv(params Action<IntPtr>[] registers)
        {
            m_Lua = new KeraLua.Lua();
            m_Lua.Encoding = Encoding.UTF8;
            IntPtr L = m_Lua.Handle;
            m_Translator = new ObjectTranslator(m_Lua);
            ObjectTranslatorPool.Instance.Add(L, m_Translator);

            m_Lua.LoadString(Init, "xlua_init");
            m_Lua.Call(0, 2);
            m_Lua.SetField((int)LuaRegistry.Index, Utils.FunctionWrapper);
            m_Lua.SetField((int)LuaRegistry.Index, Utils.ErrorMarker);

            m_Lua.NewTable();
            m_Lua.PushCFunction(s_ObjectGc);
            m_Lua.SetField(-2, "__gc");
            Utils.PushCSFunction(L, ObjectIndex);
            m_Lua.SetField(-2, "__index");
            m_Lua.SetField((int)LuaRegistry.Index, ObjectTranslator.ObjectMeta);

            foreach (Action<IntPtr> register in registers)
                register(L);
        }

        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            IntPtr L = m_Lua.Handle;
            int top = m_Lua.GetTop();
            if (m_Lua.LoadString(chunk, chunkName) != LuaStatus.OK || m_Lua.PCall(0, -1, 0) != LuaStatus.OK)
            {
                string message = LuaDLL.Lua.lua_tostring(L, -1);
                m_Lua.SetTop(top);
                throw new LuaException(message);
            }
            var results = new object[m_Lua.GetTop() - top];
            for (int i = 0; i < results.Length; i++)
            {
                int index = top + 1 + i;
                // Only booleans, numbers, strings and userdata are converted. A table, function or
                // nil result stays null, where XLua returns LuaTable or LuaFunction objects for
                // tables and functions.
                switch (m_Lua.Type(index))
                {
                    case LuaType.Boolean: results[i] = m_Lua.ToBoolean(index); break;
                    case LuaType.Number: results[i] = m_Lua.IsInteger(index) ? m_Lua.ToInteger(index) : (object)m_Lua.ToNumber(index); break;
                    case LuaType.String: results[i] = LuaDLL.Lua.lua_tostring(L, index); break;
                    case LuaType.UserData: results[i] = m_Translator.ToObject(L, index); break;
                }
            }
            m_Lua.SetTop(top);
            return results;
        }

        public void Dispose()
        {
            if (m_Lua == null)
                return;
            IntPtr L = m_Lua.Handle;
            m_Translator.m_Disposed = true;
            m_Lua.Close();
            ObjectTranslatorPool.Instance.Remove(L);
            m_Lua = null;
        }

        static int ObjectGc(IntPtr L)
        {
            ObjectTranslatorPool.Instance.Find(L).Free(L, 1);
            return 0;
        }

        // A public field or property by name, a list's element by index from 0; nil for anything else.
        static int ObjectIndex(IntPtr L)
        {
            KeraLua.Lua lua = LuaDLL.Lua.State(L);
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            object o = translator.ToObject(L, 1), value = null;
            try
            {
                if (o is IList list && lua.IsInteger(2))
                {
                    long i = lua.ToInteger(2);
                    value = i >= 0 && i < list.Count ? list[(int)i] : null;
                }
                else if (o != null && lua.Type(2) == LuaType.String)
                {
                    string name = LuaDLL.Lua.lua_tostring(L, 2);
                    FieldInfo field = o.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
                    PropertyInfo property = o.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                    if (field != null)
                        value = field.GetValue(o);
                    else if (property != null && property.GetIndexParameters().Length == 0)
                        value = property.GetValue(o);
                }
            }
            catch (Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e.GetBaseException());
            }
            translator.Push(L, value is Enum ? Convert.ToInt64(value) : value);
            return 1;
        }
    }
}
