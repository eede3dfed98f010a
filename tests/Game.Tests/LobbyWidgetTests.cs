/*
 * These tests exercise the lobby widgets and services, each in its own region. Each test builds
 * its component through TestHost.Host, usually after TestHost.Reset and a tourist login. A setup
 * callback wires the component's fields before it starts. Time is advanced with EngineLoop.Frame
 * or polled with TestHost.RunUntil. State the widgets keep in statics or PlayerPrefs is set
 * directly, through reflection where the fields are private. Server-facing flows add call names to
 * TestHost.Server.Refused to make them fail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GameMessages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The lobby's widgets and services, each started as the lobby starts it, under the engine stand-in and
/// against the game server stand-in where it calls the server.
/// </summary>
public class LobbyWidgetTests
{
    #region AccountSafeBtn
    /// <summary>
    /// An account page with a UIPage and two tabs, left inactive so the test can see the button's
    /// click activate it and pick tab 1.
    /// </summary>
    static AccountManageUI MakeAccountManager()
    {
        var manager = TestHost.Host<AccountManageUI>(m =>
        {
            m.gameObject.AddComponent<UIPage>();
            m.m_Pages = new[] { new GameObject("tab0"), new GameObject("tab1") };
        });
        manager.gameObject.SetActive(false);
        return manager;
    }

    [Fact]
    public void AccountSafeBtn_ClickSetsTheGuideAndOpensTab1OfTheAccountPage()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        // Loads the guide state from the server so the button can check guide 116 when it starts.
        TestHost.Wait(onSuccess => LocalPlayerDatabase.RefreshGuide(onSuccess));
        LocalPlayerDatabase.Settings.isShowAccountSafeBtn = true;
        var manager = MakeAccountManager();
        // The button decides whether it shows as soon as it is hosted, from the settings flag and
        // guide 116.
        var button = TestHost.Host<AccountSafeBtn>(b => b.m_preAccountManager = manager);
        Assert.True(button.gameObject.activeSelf);

        button.OnClickAccountSafeBtn();
        Assert.Same(manager.GetComponent<UIPage>(), UILobby.Current.CurrentPage());
        Assert.True(manager.gameObject.activeSelf);
        Assert.False(manager.m_Pages[0].activeSelf);
        Assert.True(manager.m_Pages[1].activeSelf);
        // The guide is kept locally once the server has stored it.
        TestHost.RunUntil(() => LocalPlayerDatabase.IsGuideComplete(116));
    }

    [Theory]
    [InlineData("no settings")]
    [InlineData("guide complete")]
    [InlineData("setting off")]
    public void AccountSafeBtn_StaysHidden(string why)
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        TestHost.Wait(onSuccess => LocalPlayerDatabase.RefreshGuide(onSuccess));
        // Only the setting-off case turns the flag off; the other cases reach hidden through a
        // completed guide 116 or through null Settings.
        LocalPlayerDatabase.Settings.isShowAccountSafeBtn = why != "setting off";
        if (why == "guide complete") TestHost.Wait(onSuccess => LocalPlayerDatabase.SetGuide(116, onSuccess));
        // Null Settings is set after the flag, so the button starts with no settings object at
        // all.
        if (why == "no settings") LocalPlayerDatabase.Settings = null;

        var button = TestHost.Host<AccountSafeBtn>(b => b.m_preAccountManager = MakeAccountManager());
        Assert.False(button.gameObject.activeSelf);
    }
    #endregion

    #region BottleAdButton, BottleAdUI, BoxOpenUI
    // The button's statics live for the whole session; each test starts a new one.
    static void SetLobbyVisits(int visits)
    {
        const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
        // Both are private statics; m_LastTime back at 0 keeps an interval left from an earlier
        // test from hiding the button.
        typeof(BottleAdButton).GetField("m_LobbyCount", flags).SetValue(null, visits);
        typeof(BottleAdButton).GetField("m_LastTime", flags).SetValue(null, 0f);
    }

    // A logged-in lobby with the bottle data of the day, then the bottle button (the given lobby visit).
    static BottleAdButton MakeBottleLobby(int ads, int bottles, int grade, int visit, bool animationShowed)
    {
        TestHost.Reset();
        // Stores visit - 1 so that hosting the button below counts as the given visit, e.g. visit
        // 2 stores 1.
        SetLobbyVisits(visit - 1);
        LocalPlayerDatabase.BoxID = 0;
        TestHost.TouristLogin();
        TestHost.Wait(onSuccess => LocalPlayerDatabase.RefreshBoxList(onSuccess));
        // The bottle entry's adCntTdy is the number of bottles left today, 2 in the passing cases.
        LocalPlayerDatabase.BoxListInfo.adDataInfos = new[] { new ADdataInfo { type = ADawardType.AD_BOTTLE, adCntTdy = bottles } };
        // Unlock grade 5: the cases pass with grade 6 and fail with grade 5, so the grade must be
        // above it.
        LocalPlayerDatabase.Settings.adBottleUnlockGrade = 5;
        LocalPlayerDatabase.Settings.BottleAdInterval = 60;
        LocalPlayerDatabase.PlayerInfo.publicInfo.grade = grade;
        AdSDKManager.Inst.ReadyAds = ads;
        PlayerPrefs.SetInt("AdBottleAnimationShowed", animationShowed ? 1 : 0);

        var boxUI = TestHost.Host<BoxOpenUI>();
        boxUI.gameObject.SetActive(false);
        // The bottle popup carries BottleAdUI, wired to the box UI it opens once the award
        // arrives.
        var bottleUI = TestHost.Host<UIPopup>(p => p.gameObject.AddComponent<BottleAdUI>().m_BoxOpenUI = boxUI);
        bottleUI.gameObject.SetActive(false);
        return TestHost.Host<BottleAdButton>(b =>
        {
            b.gameObject.AddComponent<Animation>();
            b.m_BottleUI = bottleUI;
        });
    }

    [Fact]
    public void BottleAd_WatchingTheAdOpensTheBottleBoxThenCoolsDown()
    {
        var button = MakeBottleLobby(ads: 1, bottles: 2, grade: 6, visit: 1, animationShowed: true);
        Assert.True(button.gameObject.activeSelf);

        // Clicking opens the bottle popup; opening the bottle closes it at once, and its close
        // handler runs exactly once.
        button.OnBottleClicked();
        int closed = 0;
        UILobby.Current.CurrentPopup().OnCloseOnce += () => closed++; // after TryReportAdReject
        var ui = UILobby.Current.CurrentPopup().GetComponent<BottleAdUI>();
        ui.OnBottleOpen();
        Assert.Null(UILobby.Current.CurrentPopup());
        Assert.Equal(1, closed);

        // Waits for the award reply to set BoxID; then the box UI is open, bottles go from 2 to 1,
        // the button hides and the animation flag is cleared.
        TestHost.RunUntil(() => LocalPlayerDatabase.BoxID == 100402);
        Assert.True(ui.m_BoxOpenUI.gameObject.activeSelf);
        Assert.Equal(1, LocalPlayerDatabase.GetADdataInfo(ADawardType.AD_BOTTLE).adCntTdy);
        Assert.False(button.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("AdBottleAnimationShowed"));

        // Box data changing within the interval leaves it hidden; after it, the button shows again.
        AdSDKManager.Inst.ReadyAds = 1;
        LocalPlayerDatabase.AddBoxListInfo(new BoxItemInfo());
        Assert.False(button.gameObject.activeSelf);
        // 60 seconds equals BottleAdInterval, so the next box data change falls after the interval
        // and shows the button.
        EngineLoop.Frame(60f);
        LocalPlayerDatabase.AddBoxListInfo(new BoxItemInfo());
        Assert.True(button.gameObject.activeSelf);
    }

    [Fact]
    public void BottleAd_RefusedAwardOpensNoBoxAndShowsTheError()
    {
        var button = MakeBottleLobby(ads: 1, bottles: 2, grade: 6, visit: 1, animationShowed: true);
        // With the award refused, BoxID stays 0, bottles stay at 2, the box UI stays closed and
        // the button stays visible.
        TestHost.Server.Refused.Add("HttpRequestReceiveAdAward");
        button.OnBottleClicked();
        var ui = UILobby.Current.CurrentPopup().GetComponent<BottleAdUI>();
        ui.OnBottleOpen();

        TestHost.RunUntil(() => UILobby.Current.CurrentMessageBox != null);
        // One more frame after the box appears, so any late handling has run before checking
        // nothing changed.
        EngineLoop.Frame(0.1f);
        Assert.Equal(0, LocalPlayerDatabase.BoxID);
        Assert.False(ui.m_BoxOpenUI.gameObject.activeSelf);
        Assert.Equal(2, LocalPlayerDatabase.GetADdataInfo(ADawardType.AD_BOTTLE).adCntTdy);
        Assert.True(button.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(0, 2, 6, 1, true, false)]  // no ad from the ad stand-in
    [InlineData(1, 0, 6, 1, true, false)]  // no bottles left today
    [InlineData(1, 2, 5, 1, true, false)]  // at the unlock grade: hidden, and the animation will play again
    [InlineData(1, 2, 6, 1, false, false)] // first lobby visit before the animation played: the roll never shows
    [InlineData(1, 2, 6, 2, false, true)]  // second visit: always shows, with the animation
    public void BottleAdButton_ShowsByAdBottlesGradeAndLobbyVisit(int ads, int bottles, int grade, int visit, bool animationShowed, bool shown)
    {
        var button = MakeBottleLobby(ads, bottles, grade, visit, animationShowed);
        Assert.Equal(shown, button.gameObject.activeSelf);
        if (shown) Assert.True(button.GetComponent<Animation>().enabled);
        // The flag is checked only where the button must have written it: 0 when hidden at or
        // below the unlock grade, 1 when shown.
        if (grade <= 5 || shown) Assert.Equal(shown ? 1 : 0, PlayerPrefs.GetInt("AdBottleAnimationShowed"));
    }
    #endregion

    #region ActivityBaseButton
    /// <summary>
    /// Best grade 2 and level 5, so unlock values 2 and 5 pass while grade 3 or level 6 fail.
    /// </summary>
    static ActivityBaseButton MakeActivityButton()
    {
        TestHost.TouristLogin();
        LocalPlayerDatabase.PlayerInfo.bestGrade = 2;
        LocalPlayerDatabase.PlayerInfo.publicInfo.levelInfo.level = 5;
        return TestHost.Host<ActivityBaseButton>();
    }

    [Theory]
    [InlineData(-10, 5)]
    [InlineData(5, 20)]
    public void ActivityBaseButton_ShowsFromTheBeginTimeAndHidesAtTheEnd(int begin, int end)
    {
        TestHost.Reset();
        var button = MakeActivityButton();
        int now = UtcTimeStamp.Now;
        // A begin in the past shows the button at once; a future begin leaves it hidden until that
        // time.
        button.TryShowButton(new ActivityTime { beginDate = now + begin, endDate = now + end }, 2, 5);
        Assert.Equal(begin < 0, button.gameObject.activeSelf);
        if (begin > 0)
        {
            // begin - 2 seconds stops just short of the start, e.g. 3 seconds for begin 5; 3 more
            // reach 6 seconds, past it.
            EngineLoop.Frame(begin - 2);
            Assert.False(button.gameObject.activeSelf);
            EngineLoop.Frame(3f);
            Assert.True(button.gameObject.activeSelf);
        }
        // Goes 2 seconds past the end, counted from when the button showed: for -10..5 that is 7
        // seconds; for 5..20, 6 seconds passed and 17 more reach 23.
        EngineLoop.Frame(end - Math.Max(begin, 0) + 2);
        Assert.False(button.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(3, 0, -10, 10)]   // below the unlock grade
    [InlineData(0, 6, -10, 10)]   // below the unlock level
    [InlineData(0, 0, -20, -10)]  // already ended
    public void ActivityBaseButton_StaysHidden(int unlockGrade, int unlockLevel, int begin, int end)
    {
        TestHost.Reset();
        var button = MakeActivityButton();
        int now = UtcTimeStamp.Now;
        // This overload takes begin, end, unlock grade and unlock level directly.
        button.TryShowButton(now + begin, now + end, unlockGrade, unlockLevel);
        Assert.False(button.gameObject.activeSelf);
    }
    #endregion

    #region ButtonEffectAppearAndDrop
    /// <summary>
    /// The effect gets a preferred width of 100 and a child root with a RectTransform and a
    /// CanvasGroup, which it moves, fades and widens.
    /// </summary>
    static ButtonEffectAppearAndDrop MakeDrop(string key)
    {
        return TestHost.Host<ButtonEffectAppearAndDrop>(d =>
        {
            d.gameObject.AddComponent<LayoutElement>().preferredWidth = 100;
            var root = new GameObject("Root", typeof(RectTransform), typeof(CanvasGroup));
            root.transform.SetParent(d.transform, false);
            d.m_Root = root;
            d.m_Key = key;
        });
    }

    /// <summary>
    /// Level 4 and best grade 3 match the unlock values 4 and 3 that arm the drop.
    /// </summary>
    static void LoginAtLevel4Grade3()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        LocalPlayerDatabase.PlayerInfo.publicInfo.levelInfo.level = 4;
        LocalPlayerDatabase.PlayerInfo.bestGrade = 3;
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ButtonEffectAppearAndDrop_DropsAfterTheDelayAndRecordsTheKey(bool byLevel)
    {
        LoginAtLevel4Grade3();
        var drop = MakeDrop("drop_key");
        if (byLevel) drop.SetUnlockLevel(4); else drop.SetUnlockGrade(3);
        var rect = (RectTransform)drop.m_Root.transform;
        var alpha = drop.m_Root.GetComponent<CanvasGroup>();
        var layout = drop.GetComponent<LayoutElement>();
        // Once armed, the root is hidden, raised by 200, fully transparent and the width collapsed
        // to 0.
        Assert.False(drop.m_Root.activeSelf);
        Assert.Equal(200f, rect.anchoredPosition.y);
        Assert.Equal(0f, alpha.alpha);
        Assert.Equal(0f, layout.preferredWidth);

        drop.TryTriggerPlay();
        // 0.4 seconds is still inside the delay and 0.6 seconds is past it, so the drop starts in
        // between.
        EngineLoop.Frame(0.4f);
        Assert.False(drop.m_Root.activeSelf);
        EngineLoop.Frame(0.2f);
        Assert.True(drop.m_Root.activeSelf);
        Assert.True(LocalPlayerDatabase.GetPrefValue("drop_key"));
        // Polls until the root has fallen back to 0, faded fully in and regrown to the width of
        // 100.
        TestHost.RunUntil(() => Math.Abs(rect.anchoredPosition.y) < 0.01f && alpha.alpha >= 1f && layout.preferredWidth >= 100f);
    }

    [Theory]
    [InlineData("drop_key", 4, false, true)] // played once per key
    [InlineData("", 4, true, true)]          // an empty key plays every time
    [InlineData("", 3, false, true)]         // a later level just shows the button
    [InlineData("", 5, false, false)]        // below the unlock level the button hides
    public void ButtonEffectAppearAndDrop_ArmsTheDropOnlyAtTheUnlockLevelOncePerKey(string key, int unlockLevel, bool armed, bool shown)
    {
        LoginAtLevel4Grade3();
        // The first effect plays and records the key, so the second one shows what a repeat with
        // that key does.
        var first = MakeDrop(key);
        first.SetUnlockLevel(4);
        first.TryTriggerPlay();
        TestHost.RunUntil(() => first.m_Root.activeSelf);

        var second = MakeDrop(key);
        second.SetUnlockLevel(unlockLevel);
        Assert.Equal(shown, second.gameObject.activeSelf);
        // Armed means the root is still hidden, waiting for TryTriggerPlay.
        Assert.Equal(armed, !second.m_Root.activeSelf);
    }

    [Fact]
    public void ButtonEffectAppearAndDrop_DisablingCancelsThePendingDrop()
    {
        LoginAtLevel4Grade3();
        var drop = MakeDrop("drop_key");
        drop.SetUnlockLevel(4);
        drop.TryTriggerPlay();
        // Disabling and enabling inside the delay drops the pending play, so 2 seconds later the
        // root stays hidden and the key is unrecorded.
        drop.gameObject.SetActive(false);
        drop.gameObject.SetActive(true);
        EngineLoop.Frame(2f);
        Assert.False(drop.m_Root.activeSelf);
        Assert.False(LocalPlayerDatabase.GetPrefValue("drop_key"));
    }
    #endregion

    #region DressLevelAwardsUI_ItemTemplate
    [Fact]
    public void DressLevelAwardsItemTemplate_BindSetsTheItemLevel()
    {
        TestHost.Reset();
        var item = TestHost.Host<DressLevelAwardItem>(i => i.m_Level = i.gameObject.AddComponent<Text>());
        // The template class is internal to the game assembly.
        Type type = typeof(DressLevelAwardItem).Assembly.GetType("DressLevelAwardsUI_ItemTemplate");
        object template = Activator.CreateInstance(type, true);
        type.GetField("m_ItemTemplate").SetValue(template, item);
        // Bind reads the value under "level" and writes it as the item's level text.
        type.GetMethod("Bind").Invoke(template, new object[] { new LightUI.CommonDataCollection { { "level", 7 } } });
        Assert.Equal("7", item.m_Level.text);
    }
    #endregion

    #region ErrorLogger
    /// <summary>
    /// A second call site gives the same message a different stack, so it counts as its own report.
    /// </summary>
    static void LogErrorElsewhere(string message)
    {
        Debug.LogError(message);
    }

    class Faulty : MonoBehaviour
    {
        /// <summary>
        /// Throws on every frame, from the same line each time.
        /// </summary>
        void Update() { throw new InvalidOperationException("fault"); }
    }

    [Fact]
    public void ErrorLogger_WritesTheLogFileAndReportsEachErrorStackOnce()
    {
        TestHost.Reset();
        TestHost.TouristLogin();
        var reports = new List<string>();
        Application.logMessageReceived += (log, stack, type) =>
        {
            if (log.StartsWith("ReportEvent eventID = ERROR_QUIT")) reports.Add(log);
        };
        TestHost.Host<ErrorLogger>();
        for (int i = 0; i < 2; i++) Debug.LogError("boom");
        LogErrorElsewhere("boom");
        Debug.LogWarning("careful");
        TestHost.Host<Faulty>();
        EngineLoop.Frame(0.1f); // the same fault from the same line, twice
        EngineLoop.Frame(0.1f);

        string text = File.ReadAllText(Path.Combine(Application.persistentDataPath, "game_log.txt"));
        Assert.Contains("Game Start", text);
        Assert.Contains("Error:", text);
        Assert.Contains("careful", text);
        // Three reports: the two identical boom calls once, the boom from the other call site
        // once, and the repeated Update fault once; the warning gives none.
        Assert.Equal(3, reports.Count);
    }

    [Theory]
    [InlineData(205, true)]
    [InlineData(195, false)]
    public void ErrorLogger_ShrinksTheLogToItsLaterHalfPastTwiceTheReferenceSize(int halfKB, bool shrunk)
    {
        TestHost.Reset();
        string path = Path.Combine(Application.persistentDataPath, "game_log.txt");
        // Two equal halves: 205 KB each makes 410 KB and is shrunk, 195 KB each makes 390 KB and
        // is kept, so the threshold lies between.
        string older = new string('a', halfKB * 1024), newer = new string('b', halfKB * 1024);
        File.WriteAllText(path, older + newer);
        TestHost.Host<ErrorLogger>();

        string text = File.ReadAllText(path);
        Assert.StartsWith(shrunk ? newer : older + newer, text);
        Assert.Contains("Game Start", text);
        // The file holds only the kept text plus less than 1 KB of new start lines.
        Assert.True(text.Length < (shrunk ? 1 : 2) * newer.Length + 1024);
    }
    #endregion

    #region LocalStorageManager
    static LocalStorageManager MakeStorage(Action<LocalStorageManager> setup = null)
    {
        // The cache path is placed under the persistent path so the files the tests create are in
        // the folder the manager scans.
        Application.temporaryCachePath = Path.Combine(Application.persistentDataPath, "cache");
        return TestHost.Host<LocalStorageManager>(setup);
    }

    [Fact]
    public void LocalStorageManager_CachesFindsAndDeletesFiles()
    {
        TestHost.Reset();
        string stale = Path.Combine(Application.persistentDataPath, "cache", "cachetexs", "stale");
        Directory.CreateDirectory(Path.GetDirectoryName(stale));
        File.WriteAllBytes(stale, new byte[1]);
        // A file 400 hours old sits in cachetexs before the manager starts.
        File.SetLastWriteTime(stale, DateTime.Now.AddHours(-400));
        var storage = MakeStorage();
        string path = storage.GetCachePath("http://host/head.png");
        Assert.False(storage.ExistFile(path));

        storage.Cache(path, new byte[] { 1, 2, 3 });
        Assert.True(storage.ExistFile(path));
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
        storage.Delete(path);
        Assert.False(storage.ExistFile(path));

        // A file cached again is listed once, with its new time, so the age check keeps it.
        storage.Cache(stale, new byte[] { 4 });
        // One frame lets the manager run its age check, which must keep the file just cached
        // again.
        EngineLoop.Frame(0.1f);
        Assert.True(storage.ExistFile(stale));
    }

    [Theory]
    [InlineData("count")]
    [InlineData("age")]
    [InlineData("size")]
    public void LocalStorageManager_CheckUpdateRemovesTheOldestPastALimit(string limit)
    {
        TestHost.Reset();
        string folder = Path.Combine(Application.persistentDataPath, "cache", "cachetexs");
        Directory.CreateDirectory(folder);
        var files = new string[3];
        for (int i = 0; i < files.Length; i++)
        {
            files[i] = Path.Combine(folder, "file" + i);
            // Only the size case uses 600 KB files, three of them past MaxMB of 1.
            File.WriteAllBytes(files[i], new byte[limit == "size" ? 600 * 1024 : 10]);
            // Times of 3, 2 and 1 hours ago make file0 the oldest; the age case pushes file0 back
            // to 400 hours.
            File.SetLastWriteTime(files[i], DateTime.Now.AddHours(i == 0 && limit == "age" ? -400 : i - 3));
        }
        MakeStorage(s =>
        {
            if (limit == "count") s.MaxFiles = 2;
            if (limit == "size") s.MaxMB = 1;
        });
        // One frame runs the check; in each case only the oldest file, file0, is removed.
        EngineLoop.Frame(0.1f);

        Assert.False(File.Exists(files[0]));
        Assert.True(File.Exists(files[1]));
        Assert.True(File.Exists(files[2]));
    }
    #endregion

    #region GetGPS
    [Fact]
    public void GetGPS_GivesTheLocationOnceRunningThenTheCachedOneAtOnce()
    {
        TestHost.Reset();
        Input.location.isEnabledByUser = true;
        var gps = TestHost.Host<GetGPS>();
        var got = new List<LocationInfo>();
        gps.GetGpsInfo(l => got.Add(l));
        // The service is enabled but still initializing, so 1.5 seconds brings no callback.
        EngineLoop.Frame(1.5f);
        Assert.Empty(got);

        Input.location.lastData = new LocationInfo { latitude = 48.1f, longitude = 11.5f };
        Input.location.status = LocationServiceStatus.Running;
        // Once Running, the waiting request is answered with lastData.
        TestHost.RunUntil(() => got.Count == 1);
        Assert.Equal(48.1f, got[0].latitude);

        Input.location.lastData = new LocationInfo { latitude = 1f, longitude = 2f };
        // A later request is answered at once with the first location, ignoring the new lastData.
        gps.GetGpsInfo(l => got.Add(l));
        Assert.Equal(2, got.Count);
        Assert.Equal(48.1f, got[1].latitude);
    }

    [Fact]
    public void GetGPS_GivesNothingWhenTheServiceIsStillInitializingAfter60Seconds()
    {
        TestHost.Reset();
        Input.location.isEnabledByUser = true;
        var gps = TestHost.Host<GetGPS>();
        bool called = false;
        gps.GetGpsInfo(l => called = true);
        // 62 one-second frames pass the 60-second wait while still initializing; turning Running
        // afterwards no longer brings a callback.
        for (int i = 0; i < 62; i++) EngineLoop.Frame(1f);
        Input.location.status = LocationServiceStatus.Running;
        EngineLoop.Frame(1f);
        Assert.False(called);
    }
    #endregion
}
