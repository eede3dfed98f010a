/*
 * Static Lua-callable wrappers that expose LocalPlayerDatabase's gift, mail, store, lucky toy,
 * gold tree and diamond calls to xLua scripts. Each wrapper looks up the ObjectTranslator for the
 * calling Lua state and reads how many arguments Lua passed. It then tests fixed argument shapes
 * from the longest to the shortest, converts the matching arguments and calls the static
 * LocalPlayerDatabase method. Wrappers whose target returns a GameAsyncCallback push it and report
 * one result, while RefreshMailParcel and RequestRandomStore push nothing. A C# exception becomes
 * a Lua error carrying the exception text, and a call that matches no shape gets an
 * invalid-arguments error.
 */
using System;
using GameMessages;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
	public partial class LocalPlayerDatabaseWrap
	{
		/// <summary>
		/// The attribute marks this static method as a native callback with the lua_CSFunction
		/// signature, so the Lua runtime can call it directly under ahead-of-time compilation. Lua
		/// passes only the state pointer, and all arguments are read from that state's stack.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshSpaceGiftNewsLists_xlua_st_(IntPtr L)
		{
			// The translator is found before the try block, so a failure in this lookup is not
			// turned into the "c# exception" Lua error below.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The stack top equals the number of arguments Lua passed. Every branch checks this
			// count exactly, so an extra trailing argument matches no branch: for example (0, 20,
			// 5, cb, true) gives 5 and ends in the invalid-arguments error.
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The longest form is tested first and each shorter form passes null for the
				// arguments it leaves out. From Lua this reads as (start, end, requestRoleID[,
				// onSuccess]). The role id is the third argument here, unlike in some of the
				// calls below.
				if (argCount == 4 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 4))
				{
					// lua_type reports LUA_TNUMBER only for real numbers. A numeric string such as
					// "10" fails the branch test above and is never converted here.
					int start = LuaAPI.xlua_tointeger(L, 1);
					int end = LuaAPI.xlua_tointeger(L, 2);
					// The role id is read as unsigned while the other numbers are read as signed ints.
					uint requestRoleID = LuaAPI.xlua_touint(L, 3);
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
					// The returned GameAsyncCallback is handed back to Lua so the script can keep
					// a reference to the pending request.
					GameAsyncCallback result = LocalPlayerDatabase.RefreshSpaceGiftNewsLists(start, end, requestRoleID, onSuccess);
					translator.Push(L, result);
					// By the Lua C-function convention, the return value is the count of values
					// pushed, so 1 tells Lua that the pushed GameAsyncCallback is the single
					// result.
					return 1;
				}
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
				{
					int start = LuaAPI.xlua_tointeger(L, 1);
					int end = LuaAPI.xlua_tointeger(L, 2);
					uint requestRoleID = LuaAPI.xlua_touint(L, 3);
					// This branch passes null where the four-argument form passes the success
					// callback.
					GameAsyncCallback result = LocalPlayerDatabase.RefreshSpaceGiftNewsLists(start, end, requestRoleID, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				// Any exception thrown by argument conversion or by the database call is reported
				// to Lua as an error. Concatenating the exception uses its ToString text, so the
				// type, message and stack trace are all included.
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			// This line is reached only when no branch matched, whether because of a wrong count
			// or a wrong type at some position.
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshSpaceGiftNewsLists!");
		}

		/// <summary>
		/// This wrapper binds the static RefreshGiftHistoryList call, which takes two range
		/// numbers, a role id and a gift id.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshGiftHistoryList_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms are (start, end, roleID, giftID[, onSuccess]). giftID comes
				// after roleID, so a caller passing three numbers matches neither branch.
				if (argCount == 5 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 5))
				{
					int start = LuaAPI.xlua_tointeger(L, 1);
					int end = LuaAPI.xlua_tointeger(L, 2);
					uint roleID = LuaAPI.xlua_touint(L, 3);
					// giftID is read as a signed int, while roleID at position 3 is read as
					// unsigned.
					int giftID = LuaAPI.xlua_tointeger(L, 4);
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 5);
					// For example, a Lua call (0, 20, 7, 3, cb) matches this five-argument branch
					// and passes start 0, end 20, roleID 7, giftID 3 and the callback.
					GameAsyncCallback result = LocalPlayerDatabase.RefreshGiftHistoryList(start, end, roleID, giftID, onSuccess);
					translator.Push(L, result);
					return 1;
				}
				// A call with four numbers, such as (0, 20, 7, 3), fails the count test above and
				// lands here, with the success callback passed as null.
				if (argCount == 4 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)
				{
					int start = LuaAPI.xlua_tointeger(L, 1);
					int end = LuaAPI.xlua_tointeger(L, 2);
					uint roleID = LuaAPI.xlua_touint(L, 3);
					int giftID = LuaAPI.xlua_tointeger(L, 4);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshGiftHistoryList(start, end, roleID, giftID, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			// A call with five arguments whose fifth cannot be converted to a VoidCallback falls
			// through to this error, because the four-argument branch also requires an exact
			// count.
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshGiftHistoryList!");
		}

		/// <summary>
		/// This wrapper binds the static RefreshMyOwnedGifts call, which takes up to two callbacks
		/// and no data arguments.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshMyOwnedGifts_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// With two callbacks, the first is the success handler and the second the
				// failure handler. Passing one callback sets success only, and passing none
				// sets neither.
				if (argCount == 2 && translator.Assignable<Delegates.VoidCallback>(L, 1) && translator.Assignable<Delegates.VoidCallback>(L, 2))
				{
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					Delegates.VoidCallback onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
					// The two delegates are passed in stack order, with position 1 as the success
					// handler and position 2 as the failure handler.
					GameAsyncCallback result = LocalPlayerDatabase.RefreshMyOwnedGifts(onSuccess, onFailure);
					translator.Push(L, result);
					return 1;
				}
				// A single callback is always treated as the success handler, never as the
				// failure handler.
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshMyOwnedGifts(onSuccess, null);
					translator.Push(L, result);
					return 1;
				}
				// With no arguments at all, both handlers are null. Any count above two, or a
				// non-callback value at any position, matches no branch.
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
			// This error also covers a single argument that is not a callback, such as a number.
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshMyOwnedGifts!");
		}

		/// <summary>
		/// This wrapper binds the static RefreshMyGiftValueInfo call, whose numeric arguments are a
		/// role id and a type.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshMyGiftValueInfo_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// Here the role id is the first argument, followed by type, unlike in the
				// gift-list calls above, where it is the third.
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 3))
				{
					// The role id at position 1 is read as unsigned, and type at position 2 is
					// read as a signed int.
					uint roleID = LuaAPI.xlua_touint(L, 1);
					int type = LuaAPI.xlua_tointeger(L, 2);
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshMyGiftValueInfo(roleID, type, onSuccess);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
				{
					uint roleID = LuaAPI.xlua_touint(L, 1);
					int type = LuaAPI.xlua_tointeger(L, 2);
					// The two-number form passes null where the three-argument form passes the
					// success callback.
					GameAsyncCallback result = LocalPlayerDatabase.RefreshMyGiftValueInfo(roleID, type, null);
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

		/// <summary>
		/// This wrapper binds the static RefreshSettings call, whose callback layout matches
		/// RefreshMyOwnedGifts.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshSettings_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms match RefreshMyOwnedGifts: (onSuccess, onFailure),
				// (onSuccess) or ().
				if (argCount == 2 && translator.Assignable<Delegates.VoidCallback>(L, 1) && translator.Assignable<Delegates.VoidCallback>(L, 2))
				{
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					Delegates.VoidCallback onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
					// As in RefreshMyOwnedGifts, position 1 is passed as success and position 2 as
					// failure.
					GameAsyncCallback result = LocalPlayerDatabase.RefreshSettings(onSuccess, onFailure);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshSettings(onSuccess, null);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 0)
				{
					// A call with no arguments passes null for both handlers.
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

		/// <summary>
		/// This wrapper binds the static RefreshMailParcel call. It differs from most wrappers here
		/// because nothing is pushed back to Lua.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshMailParcel_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					// The call's outcome is not pushed, and returning 0 tells Lua that this
					// function yields no values. A Lua caller therefore gets nil if it reads a
					// result.
					LocalPlayerDatabase.RefreshMailParcel(onSuccess);
					return 0;
				}
				// With no arguments the call still runs, with a null callback.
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

		/// <summary>
		/// This wrapper binds the static RequestMailContent call, which takes a mail id and a type
		/// id.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RequestMailContent_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms are (mailID, typeID[, onSuccess]).
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 3))
				{
					// mailID is read as unsigned and typeID as a signed int, the same split used
					// by ChangeMailStatus below.
					uint mailID = LuaAPI.xlua_touint(L, 1);
					int typeID = LuaAPI.xlua_tointeger(L, 2);
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.RequestMailContent(mailID, typeID, onSuccess);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
				{
					uint mailID = LuaAPI.xlua_touint(L, 1);
					int typeID = LuaAPI.xlua_tointeger(L, 2);
					// The two-number form passes null for the callback and still returns the
					// GameAsyncCallback.
					GameAsyncCallback result = LocalPlayerDatabase.RequestMailContent(mailID, typeID, null);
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

		/// <summary>
		/// This wrapper binds the static ChangeMailStatus call, which takes a status followed by
		/// the same (mailID, typeID) pair as RequestMailContent.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_ChangeMailStatus_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The mail status comes first and must convert to MailStatus, followed by mailID and
				// typeID. A plain number at position 1 succeeds only if the translator accepts
				// it as that enum.
				if (argCount == 4 && translator.Assignable<MailStatus>(L, 1) && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 4))
				{
					MailStatus status;
					// Get fills the status through its out parameter. Conversion is attempted only
					// after Assignable has accepted position 1.
					translator.Get<MailStatus>(L, 1, out status);
					uint mailID = LuaAPI.xlua_touint(L, 2);
					int typeID = LuaAPI.xlua_tointeger(L, 3);
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
					// The arguments keep Lua's order, so the status goes first, followed by
					// mailID, typeID and the callback.
					GameAsyncCallback result = LocalPlayerDatabase.ChangeMailStatus(status, mailID, typeID, onSuccess);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 3 && translator.Assignable<MailStatus>(L, 1) && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
				{
					MailStatus status;
					translator.Get<MailStatus>(L, 1, out status);
					uint mailID = LuaAPI.xlua_touint(L, 2);
					int typeID = LuaAPI.xlua_tointeger(L, 3);
					// The three-argument form passes null where the four-argument form passes the
					// callback.
					GameAsyncCallback result = LocalPlayerDatabase.ChangeMailStatus(status, mailID, typeID, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			// A call that gives mailID and typeID without a status, such as (12, 1), fails here
			// because position 1 must convert to MailStatus and the count must be 3 or 4.
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.ChangeMailStatus!");
		}

		/// <summary>
		/// This wrapper binds the static RechargeSugarBean call, which takes a single goods id.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RechargeSugarBean_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms are (goodsID[, onSuccess]). A goods id is required, so a
				// call with no arguments is rejected.
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 2))
				{
					// goodsID is read as a signed int.
					int goodsID = LuaAPI.xlua_tointeger(L, 1);
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
					GameAsyncCallback result = LocalPlayerDatabase.RechargeSugarBean(goodsID, onSuccess);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 1 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER)
				{
					int goodsID = LuaAPI.xlua_tointeger(L, 1);
					// The single-number form passes null for the callback.
					GameAsyncCallback result = LocalPlayerDatabase.RechargeSugarBean(goodsID, null);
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

		/// <summary>
		/// This wrapper binds the static RequestRandomStore call. Like RefreshMailParcel, it
		/// returns no value to Lua.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RequestRandomStore_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					// Any result of this call is discarded, and returning 0 means Lua receives
					// nothing. This differs from RefreshRandomStore below, which pushes a
					// GameAsyncCallback.
					LocalPlayerDatabase.RequestRandomStore(onSuccess);
					return 0;
				}
				if (argCount == 0)
				{
					// With no arguments the request is still made, with a null callback.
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

		/// <summary>
		/// This wrapper binds the static RefreshRandomStore call. Its argument shapes match
		/// RequestRandomStore, but it returns the async handle.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshRandomStore_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					// The GameAsyncCallback returned here is pushed, so this wrapper returns 1,
					// whereas RequestRandomStore returns 0.
					GameAsyncCallback result = LocalPlayerDatabase.RefreshRandomStore(onSuccess);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 0)
				{
					// The zero-argument form passes a null callback and still returns the async
					// handle.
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

		/// <summary>
		/// This wrapper binds the static BuyRandomGoods call, which takes a position and an id.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_BuyRandomGoods_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms are (pos, id[, onSuccess]). Both numbers are
				// required.
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && translator.Assignable<Delegates.VoidCallback>(L, 3))
				{
					// Both numbers are read as signed ints in Lua order. For example, (2, 1005,
					// cb) passes pos 2 and id 1005 along with the callback.
					int pos = LuaAPI.xlua_tointeger(L, 1);
					int id = LuaAPI.xlua_tointeger(L, 2);
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.BuyRandomGoods(pos, id, onSuccess);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
				{
					int pos = LuaAPI.xlua_tointeger(L, 1);
					int id = LuaAPI.xlua_tointeger(L, 2);
					// The two-number form passes null for the callback.
					GameAsyncCallback result = LocalPlayerDatabase.BuyRandomGoods(pos, id, null);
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

		/// <summary>
		/// This wrapper binds the static RefreshLuckyToyInfo call, which takes at most a single
		/// callback.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshLuckyToyInfo_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshLuckyToyInfo(onSuccess);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 0)
				{
					// The zero-argument form passes a null callback.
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

		/// <summary>
		/// This wrapper binds the static PlayLuckToy call. Its second argument must convert to
		/// DrawType, and up to two callbacks of different types may follow.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_PlayLuckToy_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// There are three forms: (luckyToyID, type, onLuckyToyAward, onSuccess),
				// without onSuccess, or with neither callback. The award callback gets the
				// HttpResponsePlayLuckyToy, while the success callback takes no arguments.
				if (argCount == 4 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<DrawType>(L, 2) && translator.Assignable<Action<HttpResponsePlayLuckyToy>>(L, 3) && translator.Assignable<Delegates.VoidCallback>(L, 4))
				{
					// luckyToyID at position 1 is read as a signed int.
					int luckyToyID = LuaAPI.xlua_tointeger(L, 1);
					DrawType type;
					// The draw type is converted through the translator after Assignable has
					// accepted position 2, in the same way MailStatus is handled above.
					translator.Get<DrawType>(L, 2, out type);
					// This callback is typed to receive the HttpResponsePlayLuckyToy object,
					// unlike the argument-less VoidCallback at position 4.
					Action<HttpResponsePlayLuckyToy> onLuckyToyAward = translator.GetDelegate<Action<HttpResponsePlayLuckyToy>>(L, 3);
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
					GameAsyncCallback result = LocalPlayerDatabase.PlayLuckToy(luckyToyID, type, onLuckyToyAward, onSuccess);
					translator.Push(L, result);
					return 1;
				}
				// Only the trailing success callback is dropped here. The award callback keeps
				// its position 3, so there is no way to pass only a success callback.
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<DrawType>(L, 2) && translator.Assignable<Action<HttpResponsePlayLuckyToy>>(L, 3))
				{
					int luckyToyID = LuaAPI.xlua_tointeger(L, 1);
					DrawType type;
					translator.Get<DrawType>(L, 2, out type);
					Action<HttpResponsePlayLuckyToy> onLuckyToyAward = translator.GetDelegate<Action<HttpResponsePlayLuckyToy>>(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.PlayLuckToy(luckyToyID, type, onLuckyToyAward, null);
					translator.Push(L, result);
					return 1;
				}
				// With only the id and the draw type, both callbacks are passed as null.
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<DrawType>(L, 2))
				{
					int luckyToyID = LuaAPI.xlua_tointeger(L, 1);
					DrawType type;
					translator.Get<DrawType>(L, 2, out type);
					GameAsyncCallback result = LocalPlayerDatabase.PlayLuckToy(luckyToyID, type, null, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			// A call such as (1, type, onSuccess) reaches this line only if onSuccess cannot be
			// converted to Action<HttpResponsePlayLuckyToy>, because position 3 is always tested
			// as the award callback.
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.PlayLuckToy!");
		}

		/// <summary>
		/// This wrapper binds the static RefreshGoldTreeInfo call, which takes at most a single
		/// callback.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RefreshGoldTreeInfo_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				if (argCount == 1 && translator.Assignable<Delegates.VoidCallback>(L, 1))
				{
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RefreshGoldTreeInfo(onSuccess);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 0)
				{
					// The zero-argument form passes a null callback.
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

		/// <summary>
		/// This wrapper binds the static RockGoldTree call, which takes a count followed by
		/// optional callbacks.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_RockGoldTree_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The forms are (count[, onRockGoldTreeAward[, onSuccess]]). The
				// count is always required.
				if (argCount == 3 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<Action<HttpResponseRockGoldTree>>(L, 2) && translator.Assignable<Delegates.VoidCallback>(L, 3))
				{
					// The count is read as a signed int from position 1.
					int count = LuaAPI.xlua_tointeger(L, 1);
					// The award callback is typed to receive the HttpResponseRockGoldTree object,
					// while position 3 holds the argument-less success handler.
					Action<HttpResponseRockGoldTree> onRockGoldTreeAward = translator.GetDelegate<Action<HttpResponseRockGoldTree>>(L, 2);
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
					GameAsyncCallback result = LocalPlayerDatabase.RockGoldTree(count, onRockGoldTreeAward, onSuccess);
					translator.Push(L, result);
					return 1;
				}
				// Callbacks can only be left out from the end, so a success handler cannot be
				// given without an award handler.
				if (argCount == 2 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<Action<HttpResponseRockGoldTree>>(L, 2))
				{
					int count = LuaAPI.xlua_tointeger(L, 1);
					Action<HttpResponseRockGoldTree> onRockGoldTreeAward = translator.GetDelegate<Action<HttpResponseRockGoldTree>>(L, 2);
					GameAsyncCallback result = LocalPlayerDatabase.RockGoldTree(count, onRockGoldTreeAward, null);
					translator.Push(L, result);
					return 1;
				}
				// With only the count given, both callbacks are passed as null.
				if (argCount == 1 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER)
				{
					int count = LuaAPI.xlua_tointeger(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.RockGoldTree(count, null, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			// Calling with no arguments ends here, because every branch requires a number at
			// position 1.
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RockGoldTree!");
		}

		/// <summary>
		/// This wrapper binds the static ShootDiamond call, which takes no data arguments and only
		/// the two optional callbacks.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
		private static int _m_ShootDiamond_xlua_st_(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			int argCount = LuaAPI.lua_gettop(L);
			try
			{
				// The first callback receives the HttpResponseDiamondShootAward and the second is
				// the argument-less success handler. With one argument it is always read as the
				// award callback.
				if (argCount == 2 && translator.Assignable<Action<HttpResponseDiamondShootAward>>(L, 1) && translator.Assignable<Delegates.VoidCallback>(L, 2))
				{
					Action<HttpResponseDiamondShootAward> onDiamondShootAward = translator.GetDelegate<Action<HttpResponseDiamondShootAward>>(L, 1);
					Delegates.VoidCallback onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
					// The award callback is passed first and the success callback second, matching
					// their positions on the Lua stack.
					GameAsyncCallback result = LocalPlayerDatabase.ShootDiamond(onDiamondShootAward, onSuccess);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 1 && translator.Assignable<Action<HttpResponseDiamondShootAward>>(L, 1))
				{
					Action<HttpResponseDiamondShootAward> onDiamondShootAward = translator.GetDelegate<Action<HttpResponseDiamondShootAward>>(L, 1);
					GameAsyncCallback result = LocalPlayerDatabase.ShootDiamond(onDiamondShootAward, null);
					translator.Push(L, result);
					return 1;
				}
				if (argCount == 0)
				{
					// With no arguments, both callbacks are passed as null.
					GameAsyncCallback result = LocalPlayerDatabase.ShootDiamond(null, null);
					translator.Push(L, result);
					return 1;
				}
			}
			catch (Exception e)
			{
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			// More than two arguments, or a first argument that cannot be converted to the award
			// callback type, ends here.
			return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.ShootDiamond!");
		}
	}
}
