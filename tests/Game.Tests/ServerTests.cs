using System.Linq;
using GameMessages;
using UnityEngine;
using Xunit;

/// <summary>
/// LocalPlayerDatabase's server calls, through GameHttpManager, against the game server stand-in.
/// </summary>
public class ServerTests
{
    // Runs frames until the call's handle completes; returns whether it succeeded.
    static bool Await(GameAsyncCallback call)
    {
        // The null value marks an unfinished call. Whichever of Then's two handlers runs first
        // sets it, so Value is read only after the call has ended one way or the other.
        bool? success = null;
        call.Then(() => success = true, () => success = false);
        TestHost.RunUntil(() => success.HasValue);
        return success.Value;
    }

    /// <summary>
    /// Signs in with the fixed password "pw" and replaces the current LoginInfo, so later calls act
    /// as this player. Returns its role id.
    /// </summary>
    static uint PlatformLogin(string accountName)
    {
        TestHost.Wait(done => LocalPlayerDatabase.PlatformPasswordLogin(accountName, "pw", false, done));
        return LocalPlayerDatabase.LoginInfo.roleID;
    }

    #region Login flows
    [Fact]
    public void TouristLogin_FillsLoginAndPlayerInfo()
    {
        TestHost.Reset();
        // The PlayerInfo asked for on login is in before the login's onSuccess.
        bool done = false, hadPlayerInfo = false;
        LocalPlayerDatabase.TouristLogin(() => { done = true; hadPlayerInfo = LocalPlayerDatabase.PlayerInfo != null; });
        TestHost.RunUntil(() => done);
        Assert.True(hadPlayerInfo);
        Assert.NotNull(LocalPlayerDatabase.Settings);
        Assert.True(LocalPlayerDatabase.IsLogined);
    }

    [Fact]
    public void PlatformLogin_SignsInAnotherPlayer()
    {
        TestHost.Reset();
        uint tourist = TestHost.TouristLogin();
        uint platform = PlatformLogin("alice");
        Assert.NotEqual(tourist, platform);
        // After a platform login, LoginPlatformID reports Official instead of Tourist.
        Assert.Equal(PlatformID.Official, LocalPlayerDatabase.LoginPlatformID);
        Assert.Equal("alice", LocalPlayerDatabase.PlatformLoginInfo.accountName);
        // A password reset keeps the account and its key in the history.
        TestHost.Wait(done => LocalPlayerDatabase.ChangePassword("pw2", "alice", "1234", done));
        // The history entry for "alice" must carry the same loginKey as the current platform login
        // after the reset.
        Assert.Equal(LocalPlayerDatabase.PlatformLoginInfo.loginKey, LocalPlayerDatabase.FindHistoryAccount("alice").loginKey);
    }

    [Fact]
    public void PlatformLogin_FailingLogin_RestoresThePreviousLogin()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        HttpResponseLogin before = LocalPlayerDatabase.LoginInfo;
        HttpResponsePlayerInfo playerBefore = LocalPlayerDatabase.PlayerInfo;
        TestHost.Server.Refused.Add("HttpRequestLogin");

        bool failed = false;
        GameAsyncCallback call = LocalPlayerDatabase.PlatformAutoLogin("alice", "key", null, () => failed = true);

        Assert.False(Await(call));
        Assert.True(failed);
        // Same checks object identity, so the earlier LoginInfo and PlayerInfo objects themselves
        // must be put back, not equal copies.
        Assert.Same(before, LocalPlayerDatabase.LoginInfo);
        Assert.Same(playerBefore, LocalPlayerDatabase.PlayerInfo);
        Assert.Null(LocalPlayerDatabase.PlatformLoginInfo);
        Assert.Equal(PlatformID.Tourist, LocalPlayerDatabase.LoginPlatformID);
    }
    #endregion

    [Fact]
    public void PlayerAndAssets_ChangedSkinComesBackInAssets()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        Assert.True(Await(LocalPlayerDatabase.ChangeSkin(1001)));
        // ChangeSkin's effect is read only after RefreshAssetsInfo, so currentSkin reflects what
        // the server reports.
        Assert.True(Await(LocalPlayerDatabase.RefreshAssetsInfo()));
        Assert.Equal(1001, LocalPlayerDatabase.PlayerInfo.currentSkin.skinID);
    }

    [Fact]
    public void DressBubbleAndResidenceAward_AreKept()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        // Wing is expected to put 7 into wingsID and leave ornamentID at 0, as checked at the end
        // of the test.
        Assert.True(Await(LocalPlayerDatabase.ChangeDress(1001, 7, LayoutBoxState.Wing)));
        bool bubbleChanged = false;
        // Reset cleared the handler, so it is assigned after Reset to observe the bubble change.
        LocalPlayerDatabase.OnBubbleChanged = () => bubbleChanged = true;
        Assert.True(Await(LocalPlayerDatabase.ChangeBubble(3)));
        Assert.True(bubbleChanged);
        Assert.Equal(Localization.ChangeSuccess, UILobby.Current.LastTip);
        TestHost.Wait(done => LocalPlayerDatabase.ReceiveResidenceAward(11, null, done));
        // Clearing the cached status makes the checks below depend only on what
        // RefreshResidenceAwardStatus brings back from the server.
        LocalPlayerDatabase.ResidenceAwardStatus = null;
        TestHost.Wait(done => LocalPlayerDatabase.RefreshResidenceAwardStatus(done));
        // Only award 11 was received, so 12 must still read as not received.
        Assert.True(LocalPlayerDatabase.IsReceiveResidenceAward(11));
        Assert.False(LocalPlayerDatabase.IsReceiveResidenceAward(12));

        Assert.Equal(3, LocalPlayerDatabase.PlayerInfo.currentBubbleBox);
        SkinRelation relation = Assert.Single(LocalPlayerDatabase.PlayerInfo.skinRelation);
        Assert.Equal(new[] { 1001, 7, 0 }, new[] { relation.skinID, relation.wingsID, relation.ornamentID });
    }

    [Fact]
    public void RandomStore_BoughtGoodStaysSold()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        TestHost.Wait(done => LocalPlayerDatabase.RequestRandomStore(done));
        HttpResponseRandomStore store = LocalPlayerDatabase.RandomStoreInfo;
        // A store answer without items is ignored.
        LocalPlayerDatabase.OnHttpRandomStoreInfo(new HttpResponseRandomStore { items = new RandomStoreItemInfo[0] });
        Assert.Same(store, LocalPlayerDatabase.RandomStoreInfo);

        // The purchase flips sold on the item in the store object held before the call, here the
        // second item, index 1.
        Assert.True(Await(LocalPlayerDatabase.BuyRandomGoods(1, store.items[1].id)));
        Assert.True(store.items[1].sold);
        Assert.True(Await(LocalPlayerDatabase.RefreshRandomStore()));
        // The refresh brings a new store object whose sold flags match the old ones in order, so
        // the server kept the purchase.
        Assert.NotSame(store, LocalPlayerDatabase.RandomStoreInfo);
        Assert.Equal(store.items.Select(i => i.sold), LocalPlayerDatabase.RandomStoreInfo.items.Select(i => i.sold));
    }

    [Fact]
    public void Profile_ChangesAreKept()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        Assert.True(Await(LocalPlayerDatabase.ChangeDescription("hello snakes")));
        Assert.True(Await(LocalPlayerDatabase.ChangeSexAndAge(1, 20)));
        Assert.True(Await(LocalPlayerDatabase.ChangeAccountName("neo")));
        // The new name must appear in both LoginInfo.accountName and publicInfo.name.
        Assert.Equal("neo", LocalPlayerDatabase.LoginInfo.accountName);
        PlayerPublicInfo info = LocalPlayerDatabase.PlayerInfo.publicInfo;
        Assert.Equal("hello snakes", LocalPlayerDatabase.PlayerInfo.description);
        Assert.Equal(new object[] { 1, 20, "neo" }, new object[] { info.sex, info.age, info.name });
    }

    [Fact]
    public void Follows_FollowBackMakesFriendAndCancelRemovesBoth()
    {
        TestHost.Reset();
        uint me = TestHost.TouristLogin();
        // Now signed in as alice. The list is refreshed before following, and alice then follows
        // the tourist.
        uint alice = PlatformLogin("alice");
        TestHost.Wait(done => LocalPlayerDatabase.RefreshFollowList(done));
        Assert.True(Await(LocalPlayerDatabase.Follow(me)));

        // This signs back in as a tourist. The friend check below expects this to be the player
        // alice followed.
        TestHost.TouristLogin();
        TestHost.Wait(done => LocalPlayerDatabase.RefreshFollowList(done));
        Assert.True(Await(LocalPlayerDatabase.Follow(alice)));
        Assert.Equal(new[] { alice }, LocalPlayerDatabase.Follows.followIDs);
        Assert.Equal(new[] { alice }, LocalPlayerDatabase.Follows.friendIDs);
        Assert.Equal(1, LocalPlayerDatabase.PlayerInfo.friendNum);
        // followNum is zeroed locally so that reading 1 afterwards shows RefreshRelationCount
        // fetched it from the server.
        LocalPlayerDatabase.PlayerInfo.followNum = 0;
        TestHost.Wait(done => LocalPlayerDatabase.RefreshRelationCount(done));
        Assert.Equal(1, LocalPlayerDatabase.PlayerInfo.followNum);

        // Cancelling removes alice from both the follow list and the friend list.
        Assert.True(Await(LocalPlayerDatabase.CancelFollow(alice)));
        Assert.Empty(LocalPlayerDatabase.Follows.followIDs);
        Assert.Empty(LocalPlayerDatabase.Follows.friendIDs);
    }

    [Fact]
    public void FlowersAndNotes_FlowersAreCountedPaidOnesCostCoinsEachAndNoteAnswers()
    {
        TestHost.Reset();
        uint me = TestHost.TouristLogin();
        // With 10 coins per flower and 100 gold, the expected 70 is 100 − 3 × 10 for the second
        // call's three flowers. The expected total of 4 is the 1 + 3 flowers of the two calls.
        LocalPlayerDatabase.Settings.flowerCostCoin = 10;
        LocalPlayerDatabase.PlayerInfo.gold = 100;
        Assert.True(Await(LocalPlayerDatabase.SendFlower(me, true)));
        Assert.True(Await(LocalPlayerDatabase.SendFlower(me, false, null, 3)));
        Assert.Equal(70, LocalPlayerDatabase.PlayerInfo.gold);
        TestHost.Wait(done => LocalPlayerDatabase.RefreshRelationCount(done));
        Assert.Equal(4, LocalPlayerDatabase.PlayerInfo.flowerTotalNum);

        HttpResponseWriteNote note = null;
        // The note's answer object reaches the test only through the callback.
        Assert.True(Await(LocalPlayerDatabase.WriteNote(5, 0, 0, "hi", response => note = response)));
        Assert.NotNull(note);
    }

    [Fact]
    public void ReportClickEvent_SendsTheGivenSecondParameter()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        string sent = null;
        // Captures the logged report line. Its tail must name the second argument as param2.
        Application.logMessageReceived += (log, stack, type) => { if (log.StartsWith("ReportEvent eventID = CLICK_COUNT")) sent = log; };
        LocalPlayerDatabase.ReportClickEvent("a", "b");
        Assert.EndsWith("param2 = b", sent);
    }

    [Fact]
    public void Unions_MyUnionListsAndJoinedUnionAreKept()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        Assert.True(Await(LocalPlayerDatabase.RefreshPlayerUnionInfo()));
        Assert.NotNull(LocalPlayerDatabase.PlayerUnionInfo);
        Assert.True(Await(LocalPlayerDatabase.RefreshUnionRecommendList(0)));
        Assert.NotNull(LocalPlayerDatabase.UnionItemList);
        HttpResponseSearchUnion found = null;
        // default(SearchType) passes the enum's zero value.
        Assert.True(Await(LocalPlayerDatabase.SendSearchUnion(default(SearchType), "x", response => found = response)));
        Assert.NotNull(found);
        Assert.True(Await(LocalPlayerDatabase.SendJoinUnion(7)));
        Assert.True(Await(LocalPlayerDatabase.RefreshPlayerInfo()));
        // Joining union 7 is read back through RefreshPlayerInfo rather than trusted locally.
        Assert.Equal(7, LocalPlayerDatabase.PlayerInfo.curUnionID);
    }

    [Fact]
    public void Gifts_OwnedGiftsAndValueAreKept()
    {
        TestHost.Reset();
        uint me = TestHost.TouristLogin();
        int changed = 0;
        // Counts handler calls, so one refresh must fire OnMyOwnedGiftsChanged exactly once.
        LocalPlayerDatabase.OnMyOwnedGiftsChanged = () => changed++;
        Assert.True(Await(LocalPlayerDatabase.RefreshMyOwnedGifts()));
        Assert.Equal(1, changed);
        Assert.NotNull(LocalPlayerDatabase.MyOwnedGifts);
        // With the request refused, the refresh must reach the onFailure callback.
        TestHost.Server.Refused.Add("HttpRequestMyOwnedGifts");
        bool failed = false;
        LocalPlayerDatabase.RefreshMyOwnedGifts(null, () => failed = true);
        TestHost.RunUntil(() => failed);
        // The 7 is a local value that the refresh must overwrite with the server's 0.
        LocalPlayerDatabase.MyGiftScore = 7;
        Assert.True(Await(LocalPlayerDatabase.RefreshMyGiftValueInfo(me, 0)));
        Assert.Equal(0, LocalPlayerDatabase.MyGiftScore);
    }

    [Fact]
    public void Mail_ContentStatusAndDeletionAreKept()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        TestHost.Wait(done => LocalPlayerDatabase.RefreshMailParcel(done));
        // The parcel objects captured here are queried again after the later refresh.
        MailParcelInfo system = LocalPlayerDatabase.MailParcel.systemParcel, mine = LocalPlayerDatabase.MailParcel.privateParcel;
        // The content answer finds its mail by the ids it carries.
        MailInfo mail = mine.mails[0];
        string content = mail.content;
        mail.content = null;
        // Mail type 1 is used for private mail here, while the system deletion below uses 0.
        Assert.True(Await(LocalPlayerDatabase.RequestMailContent(mail.mailID, 1)));
        Assert.Equal(content, mail.content);

        Assert.True(Await(LocalPlayerDatabase.ChangeMailStatus(MailStatus.ReadClaimed, mail.mailID, 1)));
        uint deleted = 0, gone = system.mails[0].mailID;
        LocalPlayerDatabase.OnMailDeleted = (id, type) => deleted = id;
        Assert.True(Await(LocalPlayerDatabase.ChangeMailStatus(MailStatus.Deleted, gone, 0)));
        Assert.Equal(gone, deleted);
        Assert.Null(system.Find(gone));
        // After the refresh, the captured private parcel must show ReadClaimed, and the deleted
        // system mail must still be absent.
        TestHost.Wait(done => LocalPlayerDatabase.RefreshMailParcel(done));
        Assert.Equal(MailStatus.ReadClaimed, mine.Find(mail.mailID).status);
        Assert.Null(system.Find(gone));
    }

    [Fact]
    public void ActivitiesTasksAndBoxList_AreKept()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        // Each refresh fills its own static, checked as non-null below.
        TestHost.Wait(done => LocalPlayerDatabase.RefreshBoxList(done));
        TestHost.Wait(done => LocalPlayerDatabase.RefreshSkinActivity(done));
        Assert.True(Await(LocalPlayerDatabase.RefreshTimeLimitedTaskInfo(1)));
        Assert.True(Await(LocalPlayerDatabase.RefreshBoxActivityInfo()));
        Assert.NotNull(LocalPlayerDatabase.BoxListInfo);
        Assert.NotNull(LocalPlayerDatabase.SkinActivity);
        Assert.NotNull(LocalPlayerDatabase.TimeLimitedTaskActitvityInfos);
        Assert.NotNull(LocalPlayerDatabase.BoxActivityInfo);
    }

    [Fact]
    public void Guides_SetGuideCompletesIt()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        // Guide 101 is incomplete before SetGuide, and completing it leaves guide 102 incomplete.
        Assert.False(LocalPlayerDatabase.IsGuideComplete(101));
        Assert.True(Await(LocalPlayerDatabase.SetGuide(101)));
        Assert.True(LocalPlayerDatabase.IsGuideComplete(101));
        Assert.False(LocalPlayerDatabase.IsGuideComplete(102));
    }

    #region Error paths
    [Fact]
    public void ErrorCode_RunsOnFailureAndShowsItsErrorText()
    {
        // No login happens first, so RefreshPlayerInfo is answered with an error code, expected
        // here as 2.
        TestHost.Reset();
        bool failed = false;
        GameAsyncCallback call = LocalPlayerDatabase.RefreshPlayerInfo(null, () => failed = true);
        // The wait indicator is on as soon as the request goes out, and must be off once the
        // failure has run.
        Assert.True(UILobby.Current.IsWaiting);

        Assert.False(Await(call));
        Assert.True(failed);
        Assert.False(UILobby.Current.IsWaiting);
        Assert.Equal(LocalResources.ErrorInfoTable.Get(2).Error, UILobby.Current.CurrentMessageBox.Text);

        // SendNoWait fails quietly: no wait indicator, no message box.
        UILobby.Current.CurrentMessageBox.Press(0);
        // The message box was closed by Press(0), so a box present at the end would come from
        // SendNoWait.
        failed = false;
        GameHttpManager.Inst.SendNoWait(new HttpRequestPlayerInfo(), null, null, () => failed = true);
        Assert.False(UILobby.Current.IsWaiting);
        TestHost.RunUntil(() => failed);
        Assert.Null(UILobby.Current.CurrentMessageBox);
    }

    [Fact]
    public void UnreachableServer_RunsOnFailure()
    {
        TestHost.Reset();
        // Nothing listens on the free port, so the login fails without an answer and LoginInfo
        // stays null.
        GameHttpManager.Inst.URL = "http://127.0.0.1:" + GameServer.StandInServer.FreePort() + "/";
        bool failed = false;
        Assert.False(Await(LocalPlayerDatabase.TouristLogin(null, () => failed = true)));
        Assert.True(failed);
        Assert.Null(LocalPlayerDatabase.LoginInfo);
    }

    [Fact]
    public void Preload_NextSendTakesThePreloadedAnswerOnce()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        GamePreloadManager.Inst.Preload(new HttpRequestNotice());
        Assert.True(Await(LocalPlayerDatabase.RefreshPlayerInfo())); // goes out after the preload has been answered
        // Refusing Notice now means the successful RefreshNotice below must come from the
        // preloaded answer.
        TestHost.Server.Refused.Add("HttpRequestNotice");

        TestHost.Wait(done => LocalPlayerDatabase.RefreshNotice(done));
        Assert.NotNull(LocalPlayerDatabase.NoticeInfo);
        bool failed = false;
        // The preload is used up, so this send reaches the server, is refused and fails.
        GameHttpManager.Inst.SendNoWait(new HttpRequestNotice(), null, null, () => failed = true);
        TestHost.RunUntil(() => failed);

        // An answer preloaded for another login is not taken.
        TestHost.Server.Refused.Clear();
        // Preloaded under the tourist login, then the platform login switches players. The refused
        // send below failing shows the preloaded answer was not used for the new login.
        GamePreloadManager.Inst.Preload(new HttpRequestNotice());
        PlatformLogin("preloadAccount");
        TestHost.Server.Refused.Add("HttpRequestNotice");
        failed = false;
        GameHttpManager.Inst.SendNoWait(new HttpRequestNotice(), null, null, () => failed = true);
        TestHost.RunUntil(() => failed);
    }
    #endregion
}
