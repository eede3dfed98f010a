/*
 * Lets Lua scripts call static members of LocalPlayerDatabase through xLua. __Register builds the
 * class table and binds each script-visible name to a private static callback. The class itself
 * cannot be constructed from Lua, because __CreateInstance only raises an error. Each callback
 * does the same steps: it counts the arguments on the Lua stack, tries the overload branches from
 * the longest argument list to the shortest, converts the matching slots, and calls the static
 * method. It then pushes any result and returns how many values it pushed. The ObjectTranslator
 * tied to the Lua state converts delegates, enums and returned objects, and every C# exception is
 * turned into a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public partial class LocalPlayerDatabaseWrap
    {
        public static void __Register(System.IntPtr L)
        {
            // Puts every static function under CS.LocalPlayerDatabase; calling the class itself runs
            // __CreateInstance.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(LocalPlayerDatabase);
            // BeginClassRegister opens the class table for LocalPlayerDatabase and installs
            // __CreateInstance as the handler run when script calls the class. The 52 equals the
            // number of RegisterFunc calls that follow.
            Utils.BeginClassRegister(type, L, __CreateInstance, 52);
            // Every name below is bound in the class table (CLS_IDX), so script calls these as
            // plain static functions with no self argument, for example
            // CS.LocalPlayerDatabase.Clear(). Each string is the only link between the Lua name
            // and its callback, so changing a string changes the name scripts must use.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Clear", _m_Clear_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsMyWeekCardVip", _m_IsMyWeekCardVip_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsMyMonthCardVip", _m_IsMyMonthCardVip_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "PlatformAutoLogin", _m_PlatformAutoLogin_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "PlatformBind", _m_PlatformBind_xlua_st_);
            // The login, bind and auth-code names here map to callbacks that pick an overload by
            // argument count before calling LocalPlayerDatabase.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "PlatformPasswordLogin", _m_PlatformPasswordLogin_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "PlatformPhoneLogin", _m_PlatformPhoneLogin_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "PlatformPhoneAuthCode", _m_PlatformPhoneAuthCode_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "FacebookLogin", _m_FacebookLogin_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TouristLogin", _m_TouristLogin_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ChannelLogin", _m_ChannelLogin_xlua_st_);
            // From here on, several Refresh names map to callbacks that take zero, one or two
            // function arguments, checked in that order.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshPlayerInfo", _m_RefreshPlayerInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshGoodsStatus", _m_RefreshGoodsStatus_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshIngameStatus", _m_RefreshIngameStatus_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshJackpotInfo", _m_RefreshJackpotInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetJackpotBenefit", _m_GetJackpotBenefit_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetMyVipInfo", _m_GetMyVipInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDiamondShootInfo", _m_GetDiamondShootInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSingleArenaInfo", _m_GetSingleArenaInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetClothStoreInfo", _m_GetClothStoreInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "InitStoreInfoData", _m_InitStoreInfoData_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshWardrobeNewObtain", _m_RefreshWardrobeNewObtain_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshResidenceAwardStatus", _m_RefreshResidenceAwardStatus_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshNotice", _m_RefreshNotice_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshGradeSummary", _m_RefreshGradeSummary_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshGuide", _m_RefreshGuide_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "LevelUpper", _m_LevelUpper_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ActivateEvolutionPoint", _m_ActivateEvolutionPoint_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SendSearchUnion", _m_SendSearchUnion_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshAssetsInfo", _m_RefreshAssetsInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshMatchInfo", _m_RefreshMatchInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshSpringActivityInfo", _m_RefreshSpringActivityInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshGradeActivityInfo", _m_RefreshGradeActivityInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshRewardAddress", _m_RefreshRewardAddress_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshCarnivalInfo", _m_RefreshCarnivalInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshSpaceGiftNewsLists", _m_RefreshSpaceGiftNewsLists_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshGiftHistoryList", _m_RefreshGiftHistoryList_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshMyOwnedGifts", _m_RefreshMyOwnedGifts_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshMyGiftValueInfo", _m_RefreshMyGiftValueInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshSettings", _m_RefreshSettings_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshMailParcel", _m_RefreshMailParcel_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RequestMailContent", _m_RequestMailContent_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ChangeMailStatus", _m_ChangeMailStatus_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RechargeSugarBean", _m_RechargeSugarBean_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RequestRandomStore", _m_RequestRandomStore_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshRandomStore", _m_RefreshRandomStore_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "BuyRandomGoods", _m_BuyRandomGoods_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshLuckyToyInfo", _m_RefreshLuckyToyInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "PlayLuckToy", _m_PlayLuckToy_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RefreshGoldTreeInfo", _m_RefreshGoldTreeInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RockGoldTree", _m_RockGoldTree_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ShootDiamond", _m_ShootDiamond_xlua_st_);
            // EndClassRegister closes the table that BeginClassRegister opened, so every
            // RegisterFunc call must stay between the two.
            Utils.EndClassRegister(type, L, translator);
        }
        
        
	    /// <summary>
	    /// Installed as the class's call handler by BeginClassRegister, so constructing
	    /// LocalPlayerDatabase from Lua raises this error and no object is created.
	    /// </summary>
	    [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            // The error text names the class, so a script author sees which type refused
            // construction. luaL_error reports the error, and its result is what the callback
            // returns.
            return XLua.LuaDLL.Lua.luaL_error(L, "LocalPlayerDatabase does not have a constructor!");
        }
        
        
        /// <summary>
        /// Clear does not look at the stack at all, so any arguments passed from Lua are ignored
        /// rather than rejected.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Clear_xlua_st_(System.IntPtr L)
        {
            try {
                
                    LocalPlayerDatabase.Clear();
                    
                    
                    
                    // Returning 0 tells Lua that no results were pushed, so a script reading a
                    // value from Clear() gets nil.
                    return 0;
                } catch (System.Exception gen_e) {
                    // Any C# exception, including one thrown inside Clear, becomes a Lua error
                    // whose message is "c# exception:" followed by the exception's string form. A
                    // script can catch it with pcall.
                    return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
                }
        }
        
        
        /// <summary>
        /// Ignores any arguments, calls IsMyWeekCardVip and hands its bool to Lua as a real Lua
        /// boolean, not a number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsMyWeekCardVip_xlua_st_(System.IntPtr L)
        {
            try {
                
                    
                    {
                        bool gen_ret = LocalPlayerDatabase.IsMyWeekCardVip(  );
                        XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    }
                    
                    
                    // One value was pushed by lua_pushboolean, so the callback reports a single
                    // result.
                    return 1;
                } catch (System.Exception gen_e) {
                    return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
                }
        }
        
        
        /// <summary>
        /// Same shape as the week-card wrapper above, but for the month-card check. Arguments are
        /// ignored and one boolean is returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsMyMonthCardVip_xlua_st_(System.IntPtr L)
        {
            try {
                
                    
                    {
                        bool gen_ret = LocalPlayerDatabase.IsMyMonthCardVip(  );
                        XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    }
                    
                    
                    // One boolean was pushed, so one result is reported.
                    return 1;
                } catch (System.Exception gen_e) {
                    return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
                }
        }
        
        
        /// <summary>
        /// Platform auto login. It accepts 2, 3 or 4 arguments: account name, login key, then an
        /// optional success callback and an optional failure callback. Any other count, or a
        /// mismatched type, ends in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PlatformAutoLogin_xlua_st_(System.IntPtr L)
        {
			// The translator converts Lua functions into VoidCallback delegates and pushes the
			// returned GameAsyncCallback object back to Lua.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // lua_gettop gives the exact number of arguments passed, including explicit trailing
            // nils. So f(a, b) and f(a, b, nil) are matched against different branches.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Branches are tried from four arguments down to two, and the first whose count
                // and slot checks all pass is used. A string slot accepts nil as well, and then
                // the method receives null. A number in slot 1 or 2 fails the LUA_TSTRING test,
                // even though lua_tostring could convert it, so PlatformAutoLogin(123, "k") ends
                // in the invalid-arguments error.
                if(gen_param_count == 4&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& translator.Assignable<Delegates.VoidCallback>(L, 3)&& translator.Assignable<Delegates.VoidCallback>(L, 4)) 
                {
                    string _accountName = LuaAPI.lua_tostring(L, 1);
                    string _loginKey = LuaAPI.lua_tostring(L, 2);
                    // GetDelegate wraps the Lua value at slot 3 as a VoidCallback that
                    // PlatformAutoLogin can invoke on success.
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
                    
                        // All four values go to the longest overload in the order they were read.
                        // Its GameAsyncCallback result becomes the call's single Lua return value.
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.PlatformAutoLogin( _accountName, _loginKey, _onSuccess, _onFailure );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    // One object was pushed, so one result is reported.
                    return 1;
                }
                // With three arguments only the success callback is given, and the shorter form of
                // PlatformAutoLogin is called without a failure callback.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& translator.Assignable<Delegates.VoidCallback>(L, 3)) 
                {
                    string _accountName = LuaAPI.lua_tostring(L, 1);
                    string _loginKey = LuaAPI.lua_tostring(L, 2);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.PlatformAutoLogin( _accountName, _loginKey, _onSuccess );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                // Two nil-or-string values with no function select the form with no callbacks at
                // all. Example: PlatformAutoLogin("name", "key") has count 2, fails the 4 and 3
                // checks, and lands here.
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
                {
                    string _accountName = LuaAPI.lua_tostring(L, 1);
                    string _loginKey = LuaAPI.lua_tostring(L, 2);
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.PlatformAutoLogin( _accountName, _loginKey );
                        // The returned GameAsyncCallback is pushed as the only result, just as in
                        // the longer forms.
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions thrown while converting arguments or inside PlatformAutoLogin itself
                // are reported here. This is separate from the count mismatch handled below.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when no branch matched. For example, a call with one argument or five,
            // or a table in a string slot, comes here.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.PlatformAutoLogin!");
            
        }
        
        /// <summary>
        /// Binds an account. It takes four strings (open ID, phone, phone auth code, password),
        /// a PlatformID, and an optional success callback. Only 5 or 6 arguments are
        /// accepted.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PlatformBind_xlua_st_(System.IntPtr L)
        {
			// Needed for the PlatformID conversion at slot 5, the callback at slot 6 and the
			// pushed result.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only counts of 6 and 5 are recognised. Any other count goes straight to the
            // invalid-arguments error below.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Slots are positional. Swapping the phone and open ID in script is not
                // detected, because both only need to be a string or nil.
                if(gen_param_count == 6&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<GameMessages.PlatformID>(L, 5)&& translator.Assignable<Delegates.VoidCallback>(L, 6)) 
                {
                    string _openID = LuaAPI.lua_tostring(L, 1);
                    string _phone = LuaAPI.lua_tostring(L, 2);
                    string _phoneAuthCode = LuaAPI.lua_tostring(L, 3);
                    string _pwd = LuaAPI.lua_tostring(L, 4);
                    // translator.Get writes the converted PlatformID into _pfID through an out
                    // argument. Assignable at slot 5 has already confirmed that the Lua value can
                    // convert to that type.
                    GameMessages.PlatformID _pfID;translator.Get(L, 5, out _pfID);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 6);
                    
                        // Values go to PlatformBind in the same order they were read: open ID,
                        // phone, auth code, password, platform, then callback.
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.PlatformBind( _openID, _phone, _phoneAuthCode, _pwd, _pfID, _onSuccess );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    // The GameAsyncCallback was pushed, so one result is returned.
                    return 1;
                }
                // The five-argument form drops only the trailing success callback. All four strings
                // and the platform are still required, though the strings may be nil.
                if(gen_param_count == 5&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<GameMessages.PlatformID>(L, 5)) 
                {
                    string _openID = LuaAPI.lua_tostring(L, 1);
                    string _phone = LuaAPI.lua_tostring(L, 2);
                    string _phoneAuthCode = LuaAPI.lua_tostring(L, 3);
                    string _pwd = LuaAPI.lua_tostring(L, 4);
                    GameMessages.PlatformID _pfID;translator.Get(L, 5, out _pfID);
                    
                    {
                        // Same call as the six-argument branch, minus the success callback.
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.PlatformBind( _openID, _phone, _phoneAuthCode, _pwd, _pfID );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Conversion failures for the platform, as well as exceptions from PlatformBind,
                // become Lua errors with the "c# exception:" prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // For example, four strings with no platform, or a platform placed in slot 4, fall
            // through to this error.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.PlatformBind!");
            
        }
        
        /// <summary>
        /// Password login with account name, password, an is-phone flag and an optional
        /// success callback. Only 3 or 4 arguments are accepted.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PlatformPasswordLogin_xlua_st_(System.IntPtr L)
        {
			// The translator is used for the callback at slot 4 and to push the returned object.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Slot 3 must be a real Lua boolean. nil, 0 or the string "true" all fail the
                // LUA_TBOOLEAN test, so PlatformPasswordLogin("a", "p", nil) ends in the
                // invalid-arguments error rather than being read as false.
                if(gen_param_count == 4&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<Delegates.VoidCallback>(L, 4)) 
                {
                    string _accountName = LuaAPI.lua_tostring(L, 1);
                    string _password = LuaAPI.lua_tostring(L, 2);
                    // lua_toboolean would read any value by Lua truthiness, but the check above
                    // has already limited this slot to true or false.
                    bool _isPhone = LuaAPI.lua_toboolean(L, 3);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
                    
                        // The flag is passed through unchanged next to the name and password. How
                        // it is used is up to PlatformPasswordLogin.
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.PlatformPasswordLogin( _accountName, _password, _isPhone, _onSuccess );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Same as the four-argument form, without the success callback.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN) 
                {
                    string _accountName = LuaAPI.lua_tostring(L, 1);
                    string _password = LuaAPI.lua_tostring(L, 2);
                    bool _isPhone = LuaAPI.lua_toboolean(L, 3);
                    
                    {
                        // The three-argument form calls the overload without a success callback
                        // and still returns its GameAsyncCallback.
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.PlatformPasswordLogin( _accountName, _password, _isPhone );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Any exception during conversion or inside PlatformPasswordLogin becomes a Lua
                // error here.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for counts other than 3 or 4, or when the flag slot is not a boolean.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.PlatformPasswordLogin!");
            
        }
        
        /// <summary>
        /// Phone login with phone, phone auth code, new password and an optional success callback.
        /// Only 3 or 4 arguments are accepted.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PlatformPhoneLogin_xlua_st_(System.IntPtr L)
        {
			// The translator is used for the optional callback and the pushed result.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The argument count alone decides between the four- and three-argument forms checked
            // below.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // The order here is phone, auth code, then new password. PlatformAutoLogin
                // takes an account name and login key instead, so script calls to the two cannot
                // share an argument list.
                if(gen_param_count == 4&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& translator.Assignable<Delegates.VoidCallback>(L, 4)) 
                {
                    // Each string slot holds either text or nil, and nil becomes null in C#.
                    string _phone = LuaAPI.lua_tostring(L, 1);
                    string _phoneAuthCode = LuaAPI.lua_tostring(L, 2);
                    string _newPassword = LuaAPI.lua_tostring(L, 3);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
                    
                        // Arguments are forwarded in phone, auth code, new password, callback
                        // order.
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.PlatformPhoneLogin( _phone, _phoneAuthCode, _newPassword, _onSuccess );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Three nil-or-string arguments select the form without a success callback.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)) 
                {
                    string _phone = LuaAPI.lua_tostring(L, 1);
                    string _phoneAuthCode = LuaAPI.lua_tostring(L, 2);
                    string _newPassword = LuaAPI.lua_tostring(L, 3);
                    
                    {
                        // The call without a callback still returns a GameAsyncCallback, which is
                        // pushed as the single result.
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.PlatformPhoneLogin( _phone, _phoneAuthCode, _newPassword );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions from conversion or from PlatformPhoneLogin are reported here with the
                // "c# exception:" prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any other count, or a number given for the phone instead of a string, ends here.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.PlatformPhoneLogin!");
            
        }
        
        /// <summary>
        /// Requests a phone auth code for a phone number and a PhoneAuthCodeReason, with an optional
        /// success callback. Only 2 or 3 arguments are accepted.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PlatformPhoneAuthCode_xlua_st_(System.IntPtr L)
        {
			// Needed to convert the PhoneAuthCodeReason enum and the callback, and to push the
			// result.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Slot 1 must be a string or nil. Slot 2 must be assignable to
                // PhoneAuthCodeReason, and slot 3 to VoidCallback.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& translator.Assignable<GameMessages.PhoneAuthCodeReason>(L, 2)&& translator.Assignable<Delegates.VoidCallback>(L, 3)) 
                {
                    string _phone = LuaAPI.lua_tostring(L, 1);
                    // translator.Get fills _reason from slot 2 through an out argument, after
                    // Assignable has accepted the value.
                    GameMessages.PhoneAuthCodeReason _reason;translator.Get(L, 2, out _reason);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
                    
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.PlatformPhoneAuthCode( _phone, _reason, _onSuccess );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Two arguments, phone and reason, select the form without a success callback.
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& translator.Assignable<GameMessages.PhoneAuthCodeReason>(L, 2)) 
                {
                    string _phone = LuaAPI.lua_tostring(L, 1);
                    GameMessages.PhoneAuthCodeReason _reason;translator.Get(L, 2, out _reason);
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.PlatformPhoneAuthCode( _phone, _reason );
                        // The GameAsyncCallback from the shorter overload is pushed as the only
                        // result.
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions raised while converting the reason or inside PlatformPhoneAuthCode
                // become Lua errors.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A call with only the phone is rejected, because every accepted form needs the reason
            // in slot 2.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.PlatformPhoneAuthCode!");
            
        }
        
        /// <summary>
        /// Social login with a Facebook ID and optional success and failure callbacks. It accepts 1,
        /// 2 or 3 arguments, and the callbacks keep this order: success first, then failure.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_FacebookLogin_xlua_st_(System.IntPtr L)
        {
			// The translator converts the callbacks in slots 2 and 3 and pushes the result.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Counts of 3, 2 and 1 are tested in that order. A count of zero matches nothing.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Three arguments: the ID as string or nil, then two values that must both be
                // assignable to VoidCallback.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& translator.Assignable<Delegates.VoidCallback>(L, 2)&& translator.Assignable<Delegates.VoidCallback>(L, 3)) 
                {
                    string _fbID = LuaAPI.lua_tostring(L, 1);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
                    
                        // Both callbacks go to the longest FacebookLogin overload, and its
                        // GameAsyncCallback becomes the Lua result.
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.FacebookLogin( _fbID, _onSuccess, _onFailure );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Two arguments means the second value is taken as the success callback, never as
                // the failure one.
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    string _fbID = LuaAPI.lua_tostring(L, 1);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.FacebookLogin( _fbID, _onSuccess );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                // A single nil is valid and calls FacebookLogin with a null Facebook ID.
                if(gen_param_count == 1&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)) 
                {
                    // Only the ID is read, and FacebookLogin is called with no callbacks.
                    string _fbID = LuaAPI.lua_tostring(L, 1);
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.FacebookLogin( _fbID );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions from conversion or from FacebookLogin are reported here.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Zero arguments, four or more, or a non-string ID in slot 1 all end here.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.FacebookLogin!");
            
        }
        
        /// <summary>
        /// Guest login with no required arguments. Zero, one or two callbacks are accepted, in
        /// success-then-failure order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_TouristLogin_xlua_st_(System.IntPtr L)
        {
			// The translator is used for the one or two callback slots and for the pushed result.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // There is no leading data argument, so both slots are callbacks. Position alone
                // decides the role: slot 1 is success and slot 2 is failure.
                if(gen_param_count == 2&& translator.Assignable<Delegates.VoidCallback>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.TouristLogin( _onSuccess, _onFailure );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // With one argument, that value is always the success callback.
                if(gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.TouristLogin( _onSuccess );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                // No arguments selects the parameterless TouristLogin. Example: TouristLogin() has
                // count 0, fails the 2 and 1 checks, and reaches this branch.
                if(gen_param_count == 0) 
                {
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.TouristLogin(  );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    // The GameAsyncCallback from the parameterless call is the single result.
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions from callback conversion or from TouristLogin itself become Lua
                // errors.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Three or more arguments, or a non-callback in slot 1 or 2, end here.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.TouristLogin!");
            
        }
        
        /// <summary>
        /// Channel login. Its argument rules match TouristLogin: 0, 1 or 2 callbacks, success first.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ChannelLogin_xlua_st_(System.IntPtr L)
        {
			// Same conversion needs as TouristLogin: callbacks in and one object out.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Two callbacks: slot 1 is treated as success and slot 2 as failure.
                if(gen_param_count == 2&& translator.Assignable<Delegates.VoidCallback>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.ChannelLogin( _onSuccess, _onFailure );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // One callback is passed on as the success callback only.
                if(gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.ChannelLogin( _onSuccess );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                // Zero arguments calls the parameterless ChannelLogin.
                if(gen_param_count == 0) 
                {
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.ChannelLogin(  );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions from ChannelLogin or from callback conversion are turned into Lua
                // errors.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any count above two, or a value that cannot become a VoidCallback, falls through to
            // this error.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.ChannelLogin!");
            
        }
        
        /// <summary>
        /// Refreshes player info. It takes 0, 1 or 2 callbacks: the success callback first, then the
        /// failure callback.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RefreshPlayerInfo_xlua_st_(System.IntPtr L)
        {
			// The translator handles the optional callbacks and the returned GameAsyncCallback.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Example: RefreshPlayerInfo(f) gives a count of 1. The two-argument check fails and
            // the one-argument check passes, so RefreshPlayerInfo(f) is called.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                if(gen_param_count == 2&& translator.Assignable<Delegates.VoidCallback>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    // The second callback is the failure callback, as in the login methods.
                    // Script passing two functions must follow this position.
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshPlayerInfo( _onSuccess, _onFailure );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // A single function is always treated as the success callback.
                if(gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshPlayerInfo( _onSuccess );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                // No arguments calls RefreshPlayerInfo with no callbacks.
                if(gen_param_count == 0) 
                {
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshPlayerInfo(  );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions from RefreshPlayerInfo or from argument conversion are reported with
                // the "c# exception:" prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Three or more arguments, or a non-callback value, end here.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshPlayerInfo!");
            
        }
        
        /// <summary>
        /// Refreshes goods status. Its argument handling matches RefreshPlayerInfo: an optional
        /// success callback, then an optional failure callback.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RefreshGoodsStatus_xlua_st_(System.IntPtr L)
        {
			// The translator converts the callbacks and pushes the result.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Two callbacks go to the two-parameter RefreshGoodsStatus in success-then-failure
                // order.
                if(gen_param_count == 2&& translator.Assignable<Delegates.VoidCallback>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshGoodsStatus( _onSuccess, _onFailure );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // One callback selects the overload that takes only a success callback.
                if(gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshGoodsStatus( _onSuccess );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                // No arguments selects the parameterless overload.
                if(gen_param_count == 0) 
                {
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshGoodsStatus(  );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions during conversion or inside RefreshGoodsStatus become Lua errors.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count exceeds two or a slot holds a value that cannot become a
            // VoidCallback.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshGoodsStatus!");
            
        }
        
        /// <summary>
        /// Same rule as RefreshPlayerInfo: an optional success callback, then an optional failure
        /// callback. The GameAsyncCallback returned by RefreshIngameStatus is the single Lua
        /// result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RefreshIngameStatus_xlua_st_(System.IntPtr L)
        {
			// The translator is looked up for this Lua state on every call, not cached in the
			// class.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Two callbacks: slot 1 is success and slot 2 is failure, as in the other Refresh
                // wrappers.
                if(gen_param_count == 2&& translator.Assignable<Delegates.VoidCallback>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshIngameStatus( _onSuccess, _onFailure );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // A single callback is passed as success only.
                if(gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshIngameStatus( _onSuccess );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                // No arguments calls the parameterless RefreshIngameStatus.
                if(gen_param_count == 0) 
                {
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshIngameStatus(  );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions from RefreshIngameStatus or from converting a callback are reported
                // here.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Three or more arguments, or an unconvertible callback slot, end in this error.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshIngameStatus!");
            
        }
        
        /// <summary>
        /// Same 0, 1 or 2 callback rule for RefreshJackpotInfo, with success first. One
        /// GameAsyncCallback is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RefreshJackpotInfo_xlua_st_(System.IntPtr L)
        {
			// Needed for the callback conversions and the pushed result.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Two callbacks select the success-and-failure overload.
                if(gen_param_count == 2&& translator.Assignable<Delegates.VoidCallback>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshJackpotInfo( _onSuccess, _onFailure );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // One callback is treated as the success callback.
                if(gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshJackpotInfo( _onSuccess );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                // No arguments calls RefreshJackpotInfo with no callbacks.
                if(gen_param_count == 0) 
                {
                    
                    {
                        GameMessages.GameAsyncCallback gen_ret = LocalPlayerDatabase.RefreshJackpotInfo(  );
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions from RefreshJackpotInfo or from argument conversion become Lua errors
                // with the "c# exception:" prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any other argument count, or a slot that cannot become a VoidCallback, ends here.
            return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshJackpotInfo!");
            
        }
        
		
		
		
		
    }
}
