using System;
using GameMessages;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
	public partial class LocalPlayerDatabaseWrap
	{
		/// <summary>
		/// Lua calls this through a native function pointer, so it must stay static and keep this
		/// attribute; ahead-of-time builds need it to create the callback stub. The int it returns
		/// is the number of values left on the Lua stack for the caller.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshSpaceGiftNewsLists_xlua_st_(IntPtr L)
		{
			// The translator is looked up for this Lua state, so objects are pushed and delegates
			// resolved against the state that made the call.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Overloads are picked by exact argument count. Extra trailing arguments match no
			// branch and end in the invalid-arguments error rather than being ignored.
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The longest form is tested first and each shorter form passes null for the
				// arguments it leaves out. From Lua this reads as (tabType, page, uid[,
				// completeCallback]). The uid is the third argument here, unlike in some of the
				// calls below.
				if (argCount == 4 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 4))
				{
					int tabType = LuaAPI.xlua_tointeger(L, 1);
					int page = LuaAPI.xlua_tointeger(L, 2);
					// The uid is read as unsigned while the other numbers are read as signed ints.
					uint uid = LuaAPI.xlua_touint(L, 3);
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshSpaceGiftNewsLists(tabType, page, uid, completeCallback);
					// The async handle goes back to Lua as the single return value, matching
					// "return 1".
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
				{
					int tabType = LuaAPI.xlua_tointeger(L, 1);
					int page = LuaAPI.xlua_tointeger(L, 2);
					uint uid = LuaAPI.xlua_touint(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshSpaceGiftNewsLists(tabType, page, uid, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				// The exception is turned into a Lua error whose message carries the full
				// exception text, stack trace included. luaL_error raises instead of returning
				// normally; the return only satisfies the compiler.
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			// This is reached only when no argument pattern matched, including a matching count
			// with a wrong type in any position.
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshSpaceGiftNewsLists!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshGiftHistoryList_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms are (giftId, page, uid, pageSize[, completeCallback]). pageSize comes
				// after uid, so a caller passing three numbers matches neither branch.
				if (argCount == 5 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 5))
				{
					int giftId = LuaAPI.xlua_tointeger(L, 1);
					int page = LuaAPI.xlua_tointeger(L, 2);
					uint uid = LuaAPI.xlua_touint(L, 3);
					int pageSize = LuaAPI.xlua_tointeger(L, 4);
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 5);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshGiftHistoryList(giftId, page, uid, pageSize, completeCallback);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 4 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)
				{
					int giftId = LuaAPI.xlua_tointeger(L, 1);
					int page = LuaAPI.xlua_tointeger(L, 2);
					uint uid = LuaAPI.xlua_touint(L, 3);
					int pageSize = LuaAPI.xlua_tointeger(L, 4);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshGiftHistoryList(giftId, page, uid, pageSize, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshGiftHistoryList!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshMyOwnedGifts_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// With two callbacks, the first is the completion handler and the second the
				// failure handler. Passing one callback sets completion only, and passing none
				// sets neither.
				if (argCount == 2 && translator.Assignable<Delegates.VoidCallback>(L, 1) && translator.Assignable<Delegates.VoidCallback>(L, 2))
				{
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					Delegates.VoidCallback failedCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshMyOwnedGifts(completeCallback, failedCallback);
					translator.Push(L, result);
					return 1;
				}
				// A single callback is always treated as the completion handler, never as the
				// failure handler.
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshMyOwnedGifts(completeCallback, null);
					translator.Push(L, result);
					return 1;
				}
				// Zero arguments is a valid call and passes null for both callbacks.
				if (argCount == 0)
				{
					GameAsyncCallback result = LocalPlayerDatabase.RefreshMyOwnedGifts(null, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshMyOwnedGifts!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshMyGiftValueInfo_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// Here the uid is the first argument, followed by page, which is the reverse of
				// the gift-list calls above.
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 3))
				{
					uint uid = LuaAPI.xlua_touint(L, 1);
					int page = LuaAPI.xlua_tointeger(L, 2);
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshMyGiftValueInfo(uid, page, completeCallback);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
				{
					uint uid = LuaAPI.xlua_touint(L, 1);
					int page = LuaAPI.xlua_tointeger(L, 2);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshMyGiftValueInfo(uid, page, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshMyGiftValueInfo!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshSettings_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms match RefreshMyOwnedGifts: (completeCallback, failedCallback),
				// (completeCallback) or ().
				if (argCount == 2 && translator.Assignable<Delegates.VoidCallback>(L, 1) && translator.Assignable<Delegates.VoidCallback>(L, 2))
				{
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					Delegates.VoidCallback failedCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshSettings(completeCallback, failedCallback);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshSettings(completeCallback, null);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 0)
				{
					GameAsyncCallback result = LocalPlayerDatabase.RefreshSettings(null, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshSettings!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshMailParcel_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// RefreshMailParcel gives back nothing, so both forms return 0 and Lua receives no
				// values.
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					LocalPlayerDatabase.RefreshMailParcel(completeCallback);
					return 0;
				}
				if (argCount == 0)
				{
					LocalPlayerDatabase.RefreshMailParcel(null);
					return 0;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshMailParcel!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RequestMailContent_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms are (uid, parcelId[, completeCallback]).
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 3))
				{
					uint uid = LuaAPI.xlua_touint(L, 1);
					int parcelId = LuaAPI.xlua_tointeger(L, 2);
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.RequestMailContent(uid, parcelId, completeCallback);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
				{
					uint uid = LuaAPI.xlua_touint(L, 1);
					int parcelId = LuaAPI.xlua_tointeger(L, 2);
					GameAsyncCallback result = LocalPlayerDatabase.RequestMailContent(uid, parcelId, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RequestMailContent!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_ChangeMailStatus_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The mail status comes first and must convert to MailStatus, followed by uid and
				// parcelId. A plain number at position 1 succeeds only if the translator accepts
				// it as that enum.
				if (argCount == 4 && translator.Assignable<MailStatus>(L, 1) && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 4))
				{
					MailStatus parcelMailStatus;
					// Enum values are read through the translator, not the number API, because
					// they may arrive from Lua as either a number or a boxed value.
					translator.Get<MailStatus>(L, 1, out parcelMailStatus);
					uint uid = LuaAPI.xlua_touint(L, 2);
					int parcelId = LuaAPI.xlua_tointeger(L, 3);
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
					GameAsyncCallback result = LocalPlayerDatabase.ChangeMailStatus(parcelMailStatus, uid, parcelId, completeCallback);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 3 && translator.Assignable<MailStatus>(L, 1) && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
				{
					MailStatus parcelMailStatus;
					translator.Get<MailStatus>(L, 1, out parcelMailStatus);
					uint uid = LuaAPI.xlua_touint(L, 2);
					int parcelId = LuaAPI.xlua_tointeger(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.ChangeMailStatus(parcelMailStatus, uid, parcelId, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.ChangeMailStatus!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RechargeSugarBean_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms are (productId[, completeCallback]). A product id is required, so a
				// call with no arguments is rejected.
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 2))
				{
					int productId = LuaAPI.xlua_tointeger(L, 1);
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
					GameAsyncCallback result = LocalPlayerDatabase.RechargeSugarBean(productId, completeCallback);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 1 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER)
				{
					int productId = LuaAPI.xlua_tointeger(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RechargeSugarBean(productId, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RechargeSugarBean!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RequestRandomStore_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// Like RefreshMailParcel, this call returns no value to Lua. RefreshRandomStore
				// below does return a handle.
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					LocalPlayerDatabase.RequestRandomStore(completeCallback);
					return 0;
				}
				if (argCount == 0)
				{
					LocalPlayerDatabase.RequestRandomStore(null);
					return 0;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RequestRandomStore!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshRandomStore_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// Unlike RequestRandomStore, this pushes an async handle back to Lua.
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshRandomStore(completeCallback);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 0)
				{
					GameAsyncCallback result = LocalPlayerDatabase.RefreshRandomStore(null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshRandomStore!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_BuyRandomGoods_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms are (goodsId, goodsNum[, completeCallback]). Both numbers are
				// required.
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 3))
				{
					int goodsId = LuaAPI.xlua_tointeger(L, 1);
					int goodsNum = LuaAPI.xlua_tointeger(L, 2);
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.BuyRandomGoods(goodsId, goodsNum, completeCallback);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
				{
					int goodsId = LuaAPI.xlua_tointeger(L, 1);
					int goodsNum = LuaAPI.xlua_tointeger(L, 2);
					GameAsyncCallback result = LocalPlayerDatabase.BuyRandomGoods(goodsId, goodsNum, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.BuyRandomGoods!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshLuckyToyInfo_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshLuckyToyInfo(completeCallback);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 0)
				{
					GameAsyncCallback result = LocalPlayerDatabase.RefreshLuckyToyInfo(null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshLuckyToyInfo!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_PlayLuckToy_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// There are three forms: (luckyBoxId, drawType, resultCallback, completeCallback),
				// without completeCallback, or with neither callback. The result callback gets the
				// HttpResponsePlayLuckyToy, while the complete callback takes no arguments.
				if (argCount == 4 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<DrawType>(L, 2) && translator.Assignable<Action<HttpResponsePlayLuckyToy>>(L, 3) && translator.Assignable<Delegates.VoidCallback>(L, 4))
				{
					int luckyBoxId = LuaAPI.xlua_tointeger(L, 1);
					DrawType drawType;
					translator.Get<DrawType>(L, 2, out drawType);
					Action<HttpResponsePlayLuckyToy> callback = translator.GetDelegate<Action<HttpResponsePlayLuckyToy>>(L, 3);
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
					GameAsyncCallback result = LocalPlayerDatabase.PlayLuckToy(luckyBoxId, drawType, callback, completeCallback);
					translator.Push(L, result);
					return 1;
				}
				// Only the trailing completion callback is dropped here. The result callback keeps
				// its position 3, so there is no way to pass only a completion callback.
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<DrawType>(L, 2) && translator.Assignable<Action<HttpResponsePlayLuckyToy>>(L, 3))
				{
					int luckyBoxId = LuaAPI.xlua_tointeger(L, 1);
					DrawType drawType;
					translator.Get<DrawType>(L, 2, out drawType);
					Action<HttpResponsePlayLuckyToy> callback = translator.GetDelegate<Action<HttpResponsePlayLuckyToy>>(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.PlayLuckToy(luckyBoxId, drawType, callback, null);
					translator.Push(L, result);
					return 1;
				}
				// With just the id and draw type, both callbacks are null.
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<DrawType>(L, 2))
				{
					int luckyBoxId = LuaAPI.xlua_tointeger(L, 1);
					DrawType drawType;
					translator.Get<DrawType>(L, 2, out drawType);
					GameAsyncCallback result = LocalPlayerDatabase.PlayLuckToy(luckyBoxId, drawType, null, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.PlayLuckToy!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshGoldTreeInfo_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshGoldTreeInfo(completeCallback);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 0)
				{
					GameAsyncCallback result = LocalPlayerDatabase.RefreshGoldTreeInfo(null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshGoldTreeInfo!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RockGoldTree_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms are (rockingMinutes[, resultCallback[, completeCallback]]). The
				// minutes value is always required.
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<Action<HttpResponseRockGoldTree>>(L, 2) && translator.Assignable<Delegates.VoidCallback>(L, 3))
				{
					int rockingMinutes = LuaAPI.xlua_tointeger(L, 1);
					Action<HttpResponseRockGoldTree> callback = translator.GetDelegate<Action<HttpResponseRockGoldTree>>(L, 2);
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.RockGoldTree(rockingMinutes, callback, completeCallback);
					translator.Push(L, result);
					return 1;
				}
				// Callbacks can only be left out from the end, so a completion handler cannot be
				// given without a result handler.
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<Action<HttpResponseRockGoldTree>>(L, 2))
				{
					int rockingMinutes = LuaAPI.xlua_tointeger(L, 1);
					Action<HttpResponseRockGoldTree> callback = translator.GetDelegate<Action<HttpResponseRockGoldTree>>(L, 2);
					GameAsyncCallback result = LocalPlayerDatabase.RockGoldTree(rockingMinutes, callback, null);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 1 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER)
				{
					int rockingMinutes = LuaAPI.xlua_tointeger(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RockGoldTree(rockingMinutes, null, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RockGoldTree!");
		}

		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_ShootDiamond_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The first callback receives the HttpResponseDiamondShootAward and the second is
				// the argument-less completion handler. With one argument it is always read as the
				// result callback.
				if (argCount == 2 && translator.Assignable<Action<HttpResponseDiamondShootAward>>(L, 1) && translator.Assignable<Delegates.VoidCallback>(L, 2))
				{
					Action<HttpResponseDiamondShootAward> callback = translator.GetDelegate<Action<HttpResponseDiamondShootAward>>(L, 1);
					Delegates.VoidCallback completeCallback = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
					GameAsyncCallback result = LocalPlayerDatabase.ShootDiamond(callback, completeCallback);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 1 && translator.Assignable<Action<HttpResponseDiamondShootAward>>(L, 1))
				{
					Action<HttpResponseDiamondShootAward> callback = translator.GetDelegate<Action<HttpResponseDiamondShootAward>>(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.ShootDiamond(callback, null);
					translator.Push(L, result);
					return 1;
				}
				// A bare call passes null for both callbacks and still returns the async handle.
				if (argCount == 0)
				{
					GameAsyncCallback result = LocalPlayerDatabase.ShootDiamond(null, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.ShootDiamond!");
		}
	}
}
