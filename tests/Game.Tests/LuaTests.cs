/*
 * Checks that Lua chunks run in XLua reach LocalPlayerDatabase through its registered wrap. The
 * tests cover returned values, callbacks fired after server round trips, enums passed as plain
 * numbers, reading answer objects from Lua, argument errors that pcall catches, and C# exceptions
 * that come back as Lua errors. Each test calls TestHost.Reset first and then builds its own
 * LuaEnv inside a using block. Tests that reach the server use RunAnswered before reading Lua
 * globals back with a second DoString.
 */
using System;
using GameMessages;
using XLua;
using XLua.CSObjectWrap;
using Xunit;

// Lua scripts calling LocalPlayerDatabase through the XLua wrap, as the example runs them.
public class LuaTests
{
    /// <summary>
    /// Each test gets a new environment with LocalPlayerDatabaseWrap.__Register passed to the
    /// LuaEnv constructor, so globals such as done, handle or award start as nil in every test.
    /// </summary>
    static LuaEnv NewEnv()
    {
        return new LuaEnv(LocalPlayerDatabaseWrap.__Register);
    }

    // Runs the chunk, then frames until every request it made is answered, as the example does.
    static void RunAnswered(LuaEnv env, string chunk)
    {
        env.DoString(chunk);
        // This waits on GameHttpManager.Inst.Busy rather than on a callback flag, so the chunk
        // needs no hook into C#. TestHost.RunUntil fails the test if this takes more than its
        // default 10 seconds.
        TestHost.RunUntil(() => !GameHttpManager.Inst.Busy);
    }

    [Fact]
    public void CallReturnsItsResultToLua()
    {
        TestHost.Reset();
        // The week card expires an hour from now and the month card expired one second ago, so the
        // expected answers are true and then false.
        LocalPlayerDatabase.MyVipInfo = new HttpResponseMyVipInfo { weekCardExpireTime = (uint)UtcTimeStamp.Now + 3600, monthCardExpireTime = (uint)UtcTimeStamp.Now - 1 };
        using (LuaEnv env = NewEnv())
        {
            object[] results = env.DoString("return CS.LocalPlayerDatabase.IsMyWeekCardVip(), CS.LocalPlayerDatabase.IsMyMonthCardVip()");
            Assert.Equal(new object[] { true, false }, results);
        }
    }

    [Fact]
    public void LuaCallbackRunsAfterServerRoundTrip()
    {
        TestHost.Reset();
        using (LuaEnv env = NewEnv())
        {
            // RefreshSettings is issued only inside the login's success callback, so it goes out
            // after login. Its return value is kept in the global handle.
            RunAnswered(env, @"
                local db = CS.LocalPlayerDatabase
                db.TouristLogin(function()
                    handle = db.RefreshSettings(function() done = true end, function() failed = true end)
                end)");

            // A Lua global that was never set reads as nil and arrives here as null, so a null
            // results[1] shows the failure callback never ran.
            object[] results = env.DoString("return done, failed, handle");
            Assert.Equal(true, results[0]);
            Assert.Null(results[1]);
            Assert.IsType<GameAsyncCallback>(results[2]);
        }
    }

    [Fact]
    public void EnumArgumentReachesTheCall()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        // Mails 1 and 2 are in the system parcel and the private parcel is empty. This matches the
        // type 0 that ServerTests uses when it deletes a system mail.
        var mails = new MailInfo[] { new MailInfo { mailID = 1 }, new MailInfo { mailID = 2 } };
        LocalPlayerDatabase.MailParcel = new HttpResponseMailParcel
        {
            systemParcel = new MailParcelInfo { mails = mails },
            privateParcel = new MailParcelInfo { mails = new MailInfo[0] },
        };
        using (LuaEnv env = NewEnv())
        {
            // The enum as its number: the answer's handler removes a Deleted mail from its parcel.
            RunAnswered(env, "CS.LocalPlayerDatabase.ChangeMailStatus(" + (int)MailStatus.Deleted + ", 2, 0, function() done = true end)");
        }
        // Mail 1 is untouched, and only mail 2, the id passed from Lua, is removed.
        Assert.NotNull(LocalPlayerDatabase.MailParcel.systemParcel.Find(1));
        Assert.Null(LocalPlayerDatabase.MailParcel.systemParcel.Find(2));
    }

    [Fact]
    public void LuaCallbackReadsItsAnswer()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        using (LuaEnv env = NewEnv())
        {
            // The award's fields by name, its items by index from 0; a name the answer lacks reads nil.
            RunAnswered(env, "CS.LocalPlayerDatabase.RockGoldTree(1, function(r) award = r end)");
            object[] results = env.DoString("return award, award.items.Length, award.items[0].itemCount, award.noSuchName");
            var award = Assert.IsType<HttpResponseRockGoldTree>(results[0]);
            Assert.Equal(new object[] { (long)award.items.Length, (long)award.items[0].itemCount, null }, results[1..]);
        }
    }

    [Fact]
    public void RefreshMyOwnedGiftsCompletesWithNoSubscriber()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        using (LuaEnv env = NewEnv())
        {
            // Reset clears the delegates held in LocalPlayerDatabase's statics, so no
            // OnMyOwnedGiftsChanged handler is attached here. The Lua callback must still run.
            RunAnswered(env, "CS.LocalPlayerDatabase.RefreshMyOwnedGifts(function() done = true end)");
            Assert.Equal(new object[] { true }, env.DoString("return done"));
        }
    }

    /// <summary>
    /// The first row passes a number where RefreshSettings expects callbacks. The second row calls
    /// the class table as if it were a constructor.
    /// </summary>
    [Theory]
    [InlineData("CS.LocalPlayerDatabase.RefreshSettings, 1", "invalid arguments to LocalPlayerDatabase.RefreshSettings!")]
    [InlineData("CS.LocalPlayerDatabase", "LocalPlayerDatabase does not have a constructor!")]
    public void WrongArgumentsRaiseLuaErrorThatPcallCatches(string pcallArguments, string message)
    {
        TestHost.Reset();
        using (LuaEnv env = NewEnv())
        {
            // The arguments are spliced into pcall(...). Reaching 'went on' shows the chunk
            // carries on after the caught error.
            object[] results = env.DoString("local ok, err = pcall(" + pcallArguments + ") return ok, err, 'went on'");
            Assert.Equal(new object[] { false, message, "went on" }, results);
        }
    }

    [Fact]
    public void CSharpExceptionRaisesLuaError()
    {
        TestHost.Reset();
        using (LuaEnv env = NewEnv())
        {
            // The callback's Lua error comes back to the wrap as a C# exception.
            object[] results = env.DoString("return pcall(CS.LocalPlayerDatabase.InitStoreInfoData, function() error('boom') end)");
            // pcall returns false and the error message instead of raising the error.
            Assert.Equal(false, results[0]);
            string message = (string)results[1];
            Assert.StartsWith("c# exception:XLua.LuaException", message);
            Assert.Contains("boom", message);
        }
    }
}
