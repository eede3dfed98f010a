using System;
using GameMessages;
using XLua;
using XLua.CSObjectWrap;
using Xunit;

// Lua scripts calling LocalPlayerDatabase through the XLua wrap, as the example runs them.
public class LuaTests
{
    static LuaEnv NewEnv()
    {
        return new LuaEnv(LocalPlayerDatabaseWrap.__Register);
    }

    [Fact]
    public void CallReturnsItsResultToLua()
    {
        TestHost.Reset();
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
            env.DoString(@"
                local db = CS.LocalPlayerDatabase
                db.TouristLogin(function()
                    handle = db.RefreshSettings(function() done = true end, function() failed = true end)
                end)");
            Assert.Equal(1, env.PendingCallbacks);
            TestHost.RunUntil(() => env.PendingCallbacks == 0);

            object[] results = env.DoString("return done, failed, handle");
            Assert.Equal(true, results[0]);
            Assert.Null(results[1]);
            Assert.IsType<GameAsyncCallback>(results[2]);
            Assert.NotNull(LocalPlayerDatabase.LoginInfo);
            Assert.NotNull(LocalPlayerDatabase.Settings);
        }
    }

    [Fact]
    public void EnumArgumentReachesTheCall()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        var mails = new MailInfo[] { new MailInfo { mailID = 1 }, new MailInfo { mailID = 2 } };
        LocalPlayerDatabase.MailParcel = new HttpResponseMailParcel
        {
            systemParcel = new MailParcelInfo { mails = mails },
            privateParcel = new MailParcelInfo { mails = new MailInfo[0] },
        };
        using (LuaEnv env = NewEnv())
        {
            // The enum as its number: the answer's handler removes a Deleted mail from its parcel.
            env.DoString("CS.LocalPlayerDatabase.ChangeMailStatus(" + (int)MailStatus.Deleted + ", 2, 0, function() done = true end)");
            TestHost.RunUntil(() => env.PendingCallbacks == 0);
        }
        Assert.NotNull(LocalPlayerDatabase.MailParcel.systemParcel.Find(1));
        Assert.Null(LocalPlayerDatabase.MailParcel.systemParcel.Find(2));
    }

    [Theory]
    [InlineData("CS.LocalPlayerDatabase.RefreshSettings, 1", "invalid arguments to LocalPlayerDatabase.RefreshSettings!")]
    [InlineData("CS.LocalPlayerDatabase.PlatformAutoLogin, 1, 2", "invalid arguments to LocalPlayerDatabase.PlatformAutoLogin!")]
    [InlineData("CS.LocalPlayerDatabase.ChangeMailStatus, 'Deleted', 2, 0", "invalid arguments to LocalPlayerDatabase.ChangeMailStatus!")]
    [InlineData("CS.LocalPlayerDatabase", "LocalPlayerDatabase does not have a constructor!")]
    public void WrongArgumentsRaiseLuaErrorThatPcallCatches(string pcallArguments, string message)
    {
        TestHost.Reset();
        using (LuaEnv env = NewEnv())
        {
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
            // InitStoreInfoData calls its callback at once; the Lua error there comes back to the
            // wrap as a C# exception.
            object[] results = env.DoString("return pcall(CS.LocalPlayerDatabase.InitStoreInfoData, function() error('boom') end)");
            Assert.Equal(false, results[0]);
            string message = (string)results[1];
            Assert.StartsWith("c# exception:XLua.LuaException", message);
            Assert.Contains("boom", message);
            Assert.Throws<LuaException>(() => env.DoString("CS.LocalPlayerDatabase.RefreshSettings(1)"));
            Assert.Equal(new object[] { true }, env.DoString("return CS.LocalPlayerDatabase.IsMyWeekCardVip() == false"));
        }
    }
}
