/*
 * Exposes a set of static LocalPlayerDatabase calls to Lua, with one native-callable entry point
 * per call. Each entry counts the arguments on the Lua stack and picks the branch whose exact
 * count and slot types match. It converts the slots with the translator that belongs to the
 * calling Lua state and calls the matching LocalPlayerDatabase form. Calls that produce a
 * GameMessages.GameAsyncCallback push it back as one result, and calls that produce nothing report
 * zero results. A bad argument list and a C# exception raised during dispatch both become Lua
 * errors through luaL_error.
 */
using System;
using XLua.LuaDLL;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    public partial class LocalPlayerDatabaseWrap
    {
        
        
        /// <summary>
        /// Entry for GetJackpotBenefit. Lua may pass up to three values, in this order: a response
        /// callback typed to HttpResponseJackpotBenefit, a success VoidCallback and a failure
        /// VoidCallback. Slots are positional, so a failure callback can only be given when the
        /// response and success callbacks come before it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetJackpotBenefit_xlua_st_(RealStatePtr L)
        {
            // The translator is looked up from L on every call, so this one static method serves
            // whichever Lua state invoked it. The lookup sits before the try, so the catch below
            // does not cover it.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try
            {
                // When Lua calls a C function, its stack holds exactly the call's arguments at
                // indices 1 to n. The top index is therefore the argument count: calling with (f,
                // g) gives 2 here.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Each branch needs an exact count and a matching type in every slot. A
                // three-argument call whose third value is a number fails this test. The remaining
                // branches need counts of 2, 1 and 0, so it ends at the error below; the bad slot
                // is not dropped.
                if(__gen_param_count == 3&& translator.Assignable<Delegates.ObjectCallback<GameMessages.HttpResponseJackpotBenefit>>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)&& translator.Assignable<Delegates.VoidCallback>(L, 3)) 
                {
                    // Slots are read in the same order as the parameters they feed. Slot 1 becomes
                    // the typed response callback, and slots 2 and 3 become the success and
                    // failure callbacks.
                    Delegates.ObjectCallback<GameMessages.HttpResponseJackpotBenefit> _onResponse = translator.GetDelegate<Delegates.ObjectCallback<GameMessages.HttpResponseJackpotBenefit>>(L, 1);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 3);
                    
                        // The returned GameAsyncCallback is the only value handed back to Lua.
                        // Push places it on top of the stack above the arguments.
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetJackpotBenefit( _onResponse, _onSuccess, _onFailure );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    // The return value tells Lua how many values at the top of the stack are
                    // results. It must equal the number of Push calls in this branch, here one.
                    return 1;
                }
                // Two arguments: the failure callback is omitted and the two-parameter form is
                // called.
                if(__gen_param_count == 2&& translator.Assignable<Delegates.ObjectCallback<GameMessages.HttpResponseJackpotBenefit>>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.ObjectCallback<GameMessages.HttpResponseJackpotBenefit> _onResponse = translator.GetDelegate<Delegates.ObjectCallback<GameMessages.HttpResponseJackpotBenefit>>(L, 1);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetJackpotBenefit( _onResponse, _onSuccess );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // One argument: only the response callback is passed on.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.ObjectCallback<GameMessages.HttpResponseJackpotBenefit>>(L, 1)) 
                {
                    Delegates.ObjectCallback<GameMessages.HttpResponseJackpotBenefit> _onResponse = translator.GetDelegate<Delegates.ObjectCallback<GameMessages.HttpResponseJackpotBenefit>>(L, 1);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetJackpotBenefit( _onResponse );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // With no arguments there is no slot to check, so a count of zero alone selects
                // this branch.
                if(__gen_param_count == 0) 
                {
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetJackpotBenefit(  );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Reached when no branch matched, meaning a count above three or a slot of the
                    // wrong type. For example, (f, 5) fails the two-argument type check and fits
                    // no other count. The message goes to Lua as an error, and returning the
                    // call's result follows the usual Lua C-function idiom.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.GetJackpotBenefit!");
                
            }
            catch(System.Exception __gen_e) {
                // Any exception thrown while converting slots or inside LocalPlayerDatabase is
                // turned into a Lua error here, rather than leaving a callback that native code
                // invoked. String concatenation uses Exception.ToString, so the message carries
                // the exception type, its message and the stack trace after the "c# exception:"
                // prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for GetMyVipInfo. Unlike GetJackpotBenefit there is no typed response callback, so
        /// slot 1 is already the success callback and slot 2 the failure callback. A handle is
        /// returned in each accepted form.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetMyVipInfo_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Both slots must fit VoidCallback. A call such as (f, 7) fails here and then
                // matches no shorter branch, because those need counts of 1 or 0.
                if(__gen_param_count == 2&& translator.Assignable<Delegates.VoidCallback>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetMyVipInfo( _onSuccess, _onFailure );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // One argument: only the success callback is passed on.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetMyVipInfo( _onSuccess );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // No arguments: the call goes to the parameterless form.
                if(__gen_param_count == 0) 
                {
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetMyVipInfo(  );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Counts above two, or a first slot that does not fit VoidCallback, end here.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.GetMyVipInfo!");
                
            }
            catch(System.Exception __gen_e) {
                // The exception is reported to Lua the same way as in the other entries, prefixed
                // with "c# exception:".
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for GetDiamondShootInfo, with the same accepted forms as GetMyVipInfo: zero, one
        /// or two VoidCallbacks (success, then failure). It returns a GameAsyncCallback handle.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetDiamondShootInfo_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Two VoidCallback slots: slot 1 is success and slot 2 is failure.
                if(__gen_param_count == 2&& translator.Assignable<Delegates.VoidCallback>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetDiamondShootInfo( _onSuccess, _onFailure );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // One VoidCallback: the success callback only.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetDiamondShootInfo( _onSuccess );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // No arguments.
                if(__gen_param_count == 0) 
                {
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetDiamondShootInfo(  );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Three or more arguments, or a wrongly typed slot, raise this error.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.GetDiamondShootInfo!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for GetSingleArenaInfo. It accepts zero to two VoidCallbacks in
        /// success-then-failure order and pushes the returned handle.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetSingleArenaInfo_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Exactly two arguments, and both must be assignable to VoidCallback.
                if(__gen_param_count == 2&& translator.Assignable<Delegates.VoidCallback>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetSingleArenaInfo( _onSuccess, _onFailure );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // One argument: the success callback.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetSingleArenaInfo( _onSuccess );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // No arguments.
                if(__gen_param_count == 0) 
                {
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetSingleArenaInfo(  );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Raised for any argument list outside zero to two VoidCallbacks.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.GetSingleArenaInfo!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for GetClothStoreInfo. It has the same zero-to-two VoidCallback forms as the other
        /// info getters above and returns one handle to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetClothStoreInfo_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Two VoidCallbacks, read as success then failure.
                if(__gen_param_count == 2&& translator.Assignable<Delegates.VoidCallback>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetClothStoreInfo( _onSuccess, _onFailure );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // One VoidCallback: success only.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetClothStoreInfo( _onSuccess );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // No arguments.
                if(__gen_param_count == 0) 
                {
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.GetClothStoreInfo(  );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Any other count or slot type ends in this Lua error.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.GetClothStoreInfo!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for InitStoreInfoData. It accepts at most one VoidCallback and gives Lua no return
        /// value. A second callback is not accepted: a two-argument call matches neither branch and
        /// raises the error below.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_InitStoreInfoData_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try
            {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // One argument that fits VoidCallback selects the one-parameter form.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    // The call produces nothing, so nothing is pushed onto the stack.
                    LocalPlayerDatabase.InitStoreInfoData( _onSuccess );
                    
                    
                    // Zero results are reported, so a Lua caller doing local r = ... gets nil.
                    return 0;
                }
                // No arguments: the parameterless form runs.
                if(__gen_param_count == 0) 
                {
                    
                    LocalPlayerDatabase.InitStoreInfoData(  );
                    
                    
                    return 0;
                }
                
                // Reached for two or more arguments, or a single argument that does not fit
                // VoidCallback.
                return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.InitStoreInfoData!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for RefreshWardrobeNewObtain. It takes an optional success VoidCallback, calls a
        /// form that returns nothing and reports zero results to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RefreshWardrobeNewObtain_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try
            {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // One VoidCallback selects the one-parameter form.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    LocalPlayerDatabase.RefreshWardrobeNewObtain( _onSuccess );
                    
                    
                    // Nothing was pushed, so zero results are reported.
                    return 0;
                }
                // No arguments.
                if(__gen_param_count == 0) 
                {
                    
                    LocalPlayerDatabase.RefreshWardrobeNewObtain(  );
                    
                    
                    return 0;
                }
                
                // Any other argument list raises this error.
                return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshWardrobeNewObtain!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for RefreshResidenceAwardStatus. It takes zero or one VoidCallback and returns no
        /// value to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RefreshResidenceAwardStatus_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try
            {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // One argument must fit VoidCallback to be passed on as the success callback.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    LocalPlayerDatabase.RefreshResidenceAwardStatus( _onSuccess );
                    
                    
                    // No result is pushed for this call.
                    return 0;
                }
                // No arguments.
                if(__gen_param_count == 0) 
                {
                    
                    LocalPlayerDatabase.RefreshResidenceAwardStatus(  );
                    
                    
                    return 0;
                }
                
                // Two or more arguments, or a non-callback single argument, end here.
                return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshResidenceAwardStatus!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for RefreshNotice. It takes an optional success VoidCallback and gives Lua no
        /// result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RefreshNotice_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try
            {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // One VoidCallback selects the one-parameter form.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    LocalPlayerDatabase.RefreshNotice( _onSuccess );
                    
                    
                    // Zero results, matching the absence of any Push in this branch.
                    return 0;
                }
                // No arguments.
                if(__gen_param_count == 0) 
                {
                    
                    LocalPlayerDatabase.RefreshNotice(  );
                    
                    
                    return 0;
                }
                
                // Any other argument list raises this error.
                return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshNotice!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for RefreshGradeSummary. Like the void refresh entries it accepts at most one
        /// VoidCallback, but it returns a GameAsyncCallback that is pushed as one result. Passing a
        /// failure callback as a second argument is rejected.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RefreshGradeSummary_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // One VoidCallback: the success callback.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.RefreshGradeSummary( _onSuccess );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    // One value, the handle, is returned to Lua.
                    return 1;
                }
                // No arguments: the parameterless form runs and its handle is still pushed.
                if(__gen_param_count == 0) 
                {
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.RefreshGradeSummary(  );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Counts of two or more land here, as does a first slot that does not fit
                    // VoidCallback.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshGradeSummary!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for RefreshGuide. It accepts zero or one success VoidCallback and returns the
        /// resulting GameAsyncCallback to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RefreshGuide_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // One VoidCallback selects the one-parameter form.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.RefreshGuide( _onSuccess );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    // One result, the pushed handle.
                    return 1;
                }
                // No arguments.
                if(__gen_param_count == 0) 
                {
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.RefreshGuide(  );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Any other count or slot type ends in this Lua error.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshGuide!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Needs at least three arguments. There is no form that takes fewer, so a call with only
        /// the skin id and compose type raises the error below.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_LevelUpper_xlua_st_(RealStatePtr L)
        {
            // Translator for this Lua state, used below for the delegate slots and for pushing the
            // handle.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Slots 1 and 2 are checked by their raw Lua type, so a numeric string such as
                // "12" fails the check and the call errors. Slot 3 must fit
                // System.Action<HttpResponseLevelUpper>, a different delegate type from the
                // ObjectCallback used by GetJackpotBenefit. Slot 4 must fit VoidCallback.
                if(__gen_param_count == 4&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<System.Action<GameMessages.HttpResponseLevelUpper>>(L, 3)&& translator.Assignable<Delegates.VoidCallback>(L, 4)) 
                {
                    // The two numbers are read as int in stack order: slot 1 is the skin id and
                    // slot 2 is the compose type.
                    int _skinID = LuaAPI.xlua_tointeger(L, 1);
                    int _composeType = LuaAPI.xlua_tointeger(L, 2);
                    System.Action<GameMessages.HttpResponseLevelUpper> _onResponse = translator.GetDelegate<System.Action<GameMessages.HttpResponseLevelUpper>>(L, 3);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
                    
                        // Argument order is skin id, compose type, response callback, success
                        // callback, matching the stack order.
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.LevelUpper( _skinID, _composeType, _onResponse, _onSuccess );
                        // The handle returned by LevelUpper is the only value given back to Lua.
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    // One result is reported for the pushed handle.
                    return 1;
                }
                // Three arguments: the success callback is left out of the call.
                if(__gen_param_count == 3&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<System.Action<GameMessages.HttpResponseLevelUpper>>(L, 3)) 
                {
                    int _skinID = LuaAPI.xlua_tointeger(L, 1);
                    int _composeType = LuaAPI.xlua_tointeger(L, 2);
                    System.Action<GameMessages.HttpResponseLevelUpper> _onResponse = translator.GetDelegate<System.Action<GameMessages.HttpResponseLevelUpper>>(L, 3);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.LevelUpper( _skinID, _composeType, _onResponse );
                        // The handle is pushed exactly as in the four-argument branch.
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Also reached when a numeric slot holds a non-number, or when slot 3 does not
                    // fit the Action type, even if the count is three or four.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.LevelUpper!");
                
            }
            catch(System.Exception __gen_e) {
                // An exception raised while converting slots or inside LevelUpper becomes a Lua
                // error with the exception's full text.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Same shape as LevelUpper: two numbers, a typed response callback, and an optional
        /// VoidCallback. At least three arguments are required.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActivateEvolutionPoint_xlua_st_(RealStatePtr L)
        {
            // Translator for this call's Lua state.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The checks are the same as in LevelUpper, but the order differs: here slot 1 is
                // the evolution point id, whereas LevelUpper reads the skin id from slot 1. Code
                // ported between the two calls must reorder its numbers.
                if(__gen_param_count == 4&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<System.Action<GameMessages.HttpResponseEvolutionPoint>>(L, 3)&& translator.Assignable<Delegates.VoidCallback>(L, 4)) 
                {
                    int _evolutionPointID = LuaAPI.xlua_tointeger(L, 1);
                    // The second number is the skin id; the first is the evolution point id.
                    int _skinID = LuaAPI.xlua_tointeger(L, 2);
                    System.Action<GameMessages.HttpResponseEvolutionPoint> _onResponse = translator.GetDelegate<System.Action<GameMessages.HttpResponseEvolutionPoint>>(L, 3);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
                    
                        // The two ids are passed in stack order, followed by the typed response
                        // callback and the success callback.
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.ActivateEvolutionPoint( _evolutionPointID, _skinID, _onResponse, _onSuccess );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    // One result, the returned handle.
                    return 1;
                }
                // Three arguments: no success callback is passed.
                if(__gen_param_count == 3&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<System.Action<GameMessages.HttpResponseEvolutionPoint>>(L, 3)) 
                {
                    int _evolutionPointID = LuaAPI.xlua_tointeger(L, 1);
                    int _skinID = LuaAPI.xlua_tointeger(L, 2);
                    System.Action<GameMessages.HttpResponseEvolutionPoint> _onResponse = translator.GetDelegate<System.Action<GameMessages.HttpResponseEvolutionPoint>>(L, 3);
                    
                        // Three-argument form: ids and response callback only.
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.ActivateEvolutionPoint( _evolutionPointID, _skinID, _onResponse );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Raised for any count other than three or four, or a mismatched slot. For
                    // example, (1, 2) with no callback ends here.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.ActivateEvolutionPoint!");
                
            }
            catch(System.Exception __gen_e) {
                // An exception from conversion or from ActivateEvolutionPoint is reported as a Lua
                // error.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Needs at least three arguments: a SearchType, a name, and a response callback. The
        /// success callback is optional.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SendSearchUnion_xlua_st_(RealStatePtr L)
        {
            // Translator for this call's Lua state; it also converts the SearchType slot.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The name slot accepts nil or a string only. A number such as 42 is rejected,
                // even though lua_tostring could convert it, so the call raises the error below.
                // Slot 1 must be assignable to the SearchType enum through the translator.
                if(__gen_param_count == 4&& translator.Assignable<GameMessages.SearchType>(L, 1)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action<GameMessages.HttpResponseSearchUnion>>(L, 3)&& translator.Assignable<Delegates.VoidCallback>(L, 4)) 
                {
                    // translator.Get reads slot 1 into the enum through the out parameter.
                    GameMessages.SearchType _type;translator.Get(L, 1, out _type);
                    // For a nil slot lua_tostring yields no string, so the name reaches
                    // SendSearchUnion as null.
                    string _name = LuaAPI.lua_tostring(L, 2);
                    System.Action<GameMessages.HttpResponseSearchUnion> _onResponse = translator.GetDelegate<System.Action<GameMessages.HttpResponseSearchUnion>>(L, 3);
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 4);
                    
                        // The arguments go out in slot order: search type, name, response
                        // callback, success callback.
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.SendSearchUnion( _type, _name, _onResponse, _onSuccess );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    // One result, the pushed handle.
                    return 1;
                }
                // Three arguments: same checks as above, without the success callback.
                if(__gen_param_count == 3&& translator.Assignable<GameMessages.SearchType>(L, 1)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action<GameMessages.HttpResponseSearchUnion>>(L, 3)) 
                {
                    // Same enum read as in the four-argument branch.
                    GameMessages.SearchType _type;translator.Get(L, 1, out _type);
                    // A nil name becomes null here as well.
                    string _name = LuaAPI.lua_tostring(L, 2);
                    System.Action<GameMessages.HttpResponseSearchUnion> _onResponse = translator.GetDelegate<System.Action<GameMessages.HttpResponseSearchUnion>>(L, 3);
                    
                        // Three-argument form, without the success callback.
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.SendSearchUnion( _type, _name, _onResponse );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Raised when the count is not three or four, or any slot fails its check.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.SendSearchUnion!");
                
            }
            catch(System.Exception __gen_e) {
                // An exception from conversion or from SendSearchUnion becomes a Lua error.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Zero to two VoidCallbacks. The first is the success callback and the second the failure
        /// callback. A handle is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RefreshAssetsInfo_xlua_st_(RealStatePtr L)
        {
            // Translator for this call's Lua state.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Both slots must fit VoidCallback. The first is treated as the success callback,
                // so swapping them in Lua swaps their roles.
                if(__gen_param_count == 2&& translator.Assignable<Delegates.VoidCallback>(L, 1)&& translator.Assignable<Delegates.VoidCallback>(L, 2)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    Delegates.VoidCallback _onFailure = translator.GetDelegate<Delegates.VoidCallback>(L, 2);
                    
                        // Both callbacks are passed on in slot order, and the returned handle is
                        // kept for Lua.
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.RefreshAssetsInfo( _onSuccess, _onFailure );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // One argument: success callback only.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.RefreshAssetsInfo( _onSuccess );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // No arguments: the parameterless form runs and its handle is still returned.
                if(__gen_param_count == 0) 
                {
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.RefreshAssetsInfo(  );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Three or more arguments, or a slot that does not fit VoidCallback, end here.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshAssetsInfo!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for RefreshMatchInfo. It takes an optional success VoidCallback, calls a form that
        /// returns nothing and reports zero results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RefreshMatchInfo_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try
            {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // One VoidCallback selects the one-parameter form.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    LocalPlayerDatabase.RefreshMatchInfo( _onSuccess );
                    
                    
                    // Nothing was pushed, so zero results are reported.
                    return 0;
                }
                // No arguments.
                if(__gen_param_count == 0) 
                {
                    
                    LocalPlayerDatabase.RefreshMatchInfo(  );
                    
                    
                    return 0;
                }
                
                // Any other argument list raises this error.
                return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshMatchInfo!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for RefreshSpringActivityInfo. It takes zero or one VoidCallback and returns no
        /// value to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RefreshSpringActivityInfo_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try
            {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // One argument must fit VoidCallback.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    LocalPlayerDatabase.RefreshSpringActivityInfo( _onSuccess );
                    
                    
                    // Zero results, as nothing was pushed.
                    return 0;
                }
                // No arguments.
                if(__gen_param_count == 0) 
                {
                    
                    LocalPlayerDatabase.RefreshSpringActivityInfo(  );
                    
                    
                    return 0;
                }
                
                // Two or more arguments, or a non-callback argument, raise this error.
                return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshSpringActivityInfo!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for RefreshGradeActivityInfo. It takes an optional success VoidCallback and
        /// returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RefreshGradeActivityInfo_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try
            {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // One VoidCallback selects the one-parameter form.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    LocalPlayerDatabase.RefreshGradeActivityInfo( _onSuccess );
                    
                    
                    // Zero results.
                    return 0;
                }
                // No arguments.
                if(__gen_param_count == 0) 
                {
                    
                    LocalPlayerDatabase.RefreshGradeActivityInfo(  );
                    
                    
                    return 0;
                }
                
                // Any other argument list ends in this error.
                return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshGradeActivityInfo!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for RefreshRewardAddress. Like RefreshGradeSummary, it accepts at most one
        /// VoidCallback yet returns a GameAsyncCallback, which is pushed as one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RefreshRewardAddress_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // One VoidCallback: the success callback.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.RefreshRewardAddress( _onSuccess );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    // One result, the pushed handle.
                    return 1;
                }
                // No arguments: the handle from the parameterless form is pushed.
                if(__gen_param_count == 0) 
                {
                    
                        GameMessages.GameAsyncCallback __gen_ret = LocalPlayerDatabase.RefreshRewardAddress(  );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
                    // Two or more arguments, or a wrongly typed single argument, end here.
                    return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshRewardAddress!");
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Entry for RefreshCarnivalInfo. It takes zero or one VoidCallback, calls a form that
        /// returns nothing and reports zero results to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RefreshCarnivalInfo_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try
            {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // One VoidCallback selects the one-parameter form.
                if(__gen_param_count == 1&& translator.Assignable<Delegates.VoidCallback>(L, 1)) 
                {
                    Delegates.VoidCallback _onSuccess = translator.GetDelegate<Delegates.VoidCallback>(L, 1);
                    
                    LocalPlayerDatabase.RefreshCarnivalInfo( _onSuccess );
                    
                    
                    // Nothing was pushed, so zero results are reported.
                    return 0;
                }
                // No arguments.
                if(__gen_param_count == 0) 
                {
                    
                    LocalPlayerDatabase.RefreshCarnivalInfo(  );
                    
                    
                    return 0;
                }
                
                // Any other argument list raises this error.
                return LuaAPI.luaL_error(L, "invalid arguments to LocalPlayerDatabase.RefreshCarnivalInfo!");
                
            }
            catch(System.Exception __gen_e) {
                // An exception from conversion or from RefreshCarnivalInfo becomes a Lua error
                // carrying the exception's full text.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
    }
}
