/*
 * These tests run the loading scene from start to finish. Load resets LoadingUI's static reload
 * counter and the Facebook and guide state, registers the scenes with a server URL, loads the
 * loading scene and steps one frame. It returns the list of scene names built so far. Each test
 * then steps the engine with TestHost.RunUntil until the active scene leaves the loading scene or
 * the loading scene has been built a second time. It then checks the login platform, the message
 * box texts, the reload count or the tables loaded. Every test calls TestHost.Reset before Load.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The loading screen's flows, run through LoadingUI in the scenes the example builds, against the server stand-in.
/// </summary>
public class LoadingTests
{
	#region Helpers
	// Registers the scenes as the example does and loads the loading scene; returns the names of the scenes built.
	static List<string> Load(bool fbDisplay = false, string serverUrl = null)
	{
		// LoadingUI counts failed loads in a static field, which a fresh process starts at 0.
		typeof(LoadingUI).GetField("errorReloadCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		LocalPlayerDatabase.FbDisplay = fbDisplay;
		// Clearing the Facebook user and token here leaves the login path to whatever each test
		// sets after Load returns.
		FB.UserId = null;
		AccessToken.CurrentAccessToken = null;
		var built = new List<string>();
		// built.Add receives each scene name as it is built, so a reload of the loading scene
		// shows up as a second entry.
		LoadingScene.Register(serverUrl ?? TestHost.ServerUrl, built.Add);
		SceneManager.LoadScene(LoadingScene.Loading);
		// The scene loads in the next frame.
		EngineLoop.Frame(0);
		return built;
	}

	static int Loads(List<string> built)
	{
		// A count of 2 means the loading scene was built again once after a failure or a cancel.
		return built.FindAll(scene => scene == LoadingScene.Loading).Count;
	}

	static string ActiveScene { get { return SceneManager.GetActiveScene().name; } }

	static UILobby.MessageBox WaitMessageBox()
	{
		// Polls for up to 20 seconds until the lobby has a message box open.
		TestHost.RunUntil(() => UILobby.Current != null && UILobby.Current.CurrentMessageBox != null, 20f);
		return UILobby.Current.CurrentMessageBox;
	}

	static void WaitLoggedInScene()
	{
		TestHost.RunUntil(() => ActiveScene != LoadingScene.Loading, 20f);
	}

	static string DeadServerUrl()
	{
		// Nothing is expected to answer on this port, so requests fail as a network error, which
		// the update-error test checks.
		return "http://127.0.0.1:" + GameServer.StandInServer.FreePort() + "/";
	}
	#endregion

	[Theory]
	[InlineData(false, false, "Guide")]
	[InlineData(true, false, LoadingScene.Lobby)]
	[InlineData(false, true, LoadingScene.Lobby)]
	public void TouristLogin_PreparesGameInfo_AndLoadsGuideOrLobby(bool guideShownBefore, bool guideComplete, string scene)
	{
		// Guide flag unset with the guide incomplete leads to the Guide scene; a flag set earlier
		// or the guide completed on the server leads to the Lobby.
		TestHost.Reset();
		if (guideShownBefore)
			PlayerPrefs.SetInt("newGuide" + VirtualUniqueDeviceID.ID, 1);
		if (guideComplete)
		{
			bool done = false;
			// Completes guide GuideId1 on the server under a tourist login before the loading
			// scene runs, so the login inside Load finds it complete.
			LocalPlayerDatabase.TouristLogin(() => LocalPlayerDatabase.SetGuide(LoadingScene.GuideId1, () => done = true));
			TestHost.RunUntil(() => done);
		}
		LocalPlayerDatabase.CountryCode = null;
		UnityLocalNotification.Instance.Scheduled.Clear();
		Load();
		WaitLoggedInScene();

		Assert.Equal(scene, ActiveScene);
		Assert.False(LocalPlayerDatabase.FbLogined);
		// The flag ends at 1 whenever the guide is incomplete, even if it was 1 before; a
		// completed guide leaves it at 0.
		Assert.Equal(guideComplete ? 0 : 1, PlayerPrefs.GetInt("newGuide" + VirtualUniqueDeviceID.ID));
		// PrepareGameInfo: the country code is acquired and the login reminders are scheduled.
		Assert.Equal(AndroidSDKAdapter.CountryCode, LocalPlayerDatabase.CountryCode);
		Assert.NotEmpty(UnityLocalNotification.Instance.Scheduled);
	}

	[Fact]
	public void FacebookToken_LogsInWithFacebook_WithoutButtons()
	{
		TestHost.Reset();
		Load(true);
		// The token only appears after the loading scene has started, and the scene must still
		// pick it up without ever showing the login buttons.
		AccessToken.CurrentAccessToken = new AccessToken("fb-100");
		bool buttonsShown = false;
		TestHost.RunUntil(() =>
		{
			// Or-ed over every frame, so a button active for a single frame fails the test.
			buttonsShown |= LoadingScene.UI.m_TouristBtn.activeSelf || LoadingScene.UI.m_FacebookBtn.activeSelf;
			return ActiveScene != LoadingScene.Loading;
		}, 20f);

		Assert.False(buttonsShown);
		Assert.True(LocalPlayerDatabase.FbLogined);
		Assert.Equal(GameMessages.PlatformID.FaceBook, LocalPlayerDatabase.LoginPlatformID);
	}

	[Theory]
	[InlineData(false, "fb-200", GameMessages.PlatformID.Tourist)]
	[InlineData(true, "fb-200", GameMessages.PlatformID.FaceBook)]
	[InlineData(true, null, null)] // the sign-in is cancelled: the loading scene is loaded again
	public void NoFacebookToken_ShowsButtons_EachLogsInItsWay(bool facebook, string fbUser, GameMessages.PlatformID? platform)
	{
		TestHost.Reset();
		var built = Load(true);
		FB.UserId = fbUser;
		LoadingUI ui = LoadingScene.UI;
		TestHost.RunUntil(() => ui.m_TouristBtn.activeSelf && ui.m_FacebookBtn.activeSelf, 20f);
		Assert.False(ui.m_ProgressTab.activeSelf);

		(facebook ? ui.m_FacebookBtn : ui.m_TouristBtn).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		// Waits for either outcome: leaving the loading scene on a login, or a second build of the
		// loading scene on a cancel.
		TestHost.RunUntil(() => ActiveScene != LoadingScene.Loading || Loads(built) == 2, 20f);

		Assert.Equal(platform == null ? 2 : 1, Loads(built));
		if (platform != null)
			Assert.Equal(platform, LocalPlayerDatabase.LoginPlatformID);
	}

	[Fact]
	public void UpdateError_NetworkBoxOkReloads_FromThirdReloadTryLater()
	{
		TestHost.Reset();
		var built = Load(false, DeadServerUrl());

		// Each OK press on the network error box reloads the loading scene, so loads 1, 2 and 3
		// each show the same box.
		for (int load = 1; load <= 3; load++)
		{
			var box = WaitMessageBox();
			Assert.Equal(load, Loads(built));
			Assert.Equal(string.Format(Localization.MsgBoxHttpError, Localization.ErrorNetwork), box.Text);
			box.Press(0);
		}
		// After the third reload the box turns into TryLoginLater and no fourth load follows.
		Assert.Equal(Localization.TryLoginLater, WaitMessageBox().Text);
		Assert.Equal(3, Loads(built));
	}

	[Fact]
	public void LoginFailure_ReloadsLoadingScene()
	{
		TestHost.Reset();
		// With the update passing and the login call refused, the loading scene is expected to
		// load again instead of logging in.
		TestHost.Server.Refused.Add("HttpRequestLogin");
		var built = Load();
		TestHost.RunUntil(() => Loads(built) == 2, 20f);
		Assert.False(LocalPlayerDatabase.IsLogined);
	}

	[Theory]
	[InlineData(true, false)]  // release: the release URL
	[InlineData(false, false)] // develop: the develop URL
	[InlineData(false, true)]  // the override server wins over both
	public void UpdateConfig_ChoosesTheServer(bool release, bool overrideServer)
	{
		TestHost.Reset();
		TestHost.Server.IsRelease = release;
		if (overrideServer)
			TestHost.Server.OverrideServer = TestHost.ServerUrl;
		var built = Load();
		string dead = DeadServerUrl();
		// Only the URL the config should pick points at the live server and the other at a dead
		// port; with an override both are dead, so one load plus a login proves the choice.
		LoadingScene.UI.m_ReleaseURL = release && !overrideServer ? TestHost.ServerUrl : dead;
		LoadingScene.UI.m_AndroidDevelopURL = !release && !overrideServer ? TestHost.ServerUrl : dead;
		WaitLoggedInScene();

		Assert.Equal(1, Loads(built));
		Assert.True(LocalPlayerDatabase.IsLogined);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DownloadConfirm_OkLoadsTheBundle_CancelReloads(bool ok)
	{
		TestHost.Reset();
		// A zip with one table entry whose Id 77 differs from the default Ids 1, 2 and 3 checked
		// at the end.
		var zip = new MemoryStream();
		using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
		using (var writer = new StreamWriter(archive.CreateEntry("Tables/GoodsTable.json").Open()))
			writer.Write("[{ \"Id\": 77 }]");
		TestHost.Server.BundleBytes = zip.ToArray();
		var built = Load();
		try
		{
			var box = WaitMessageBox();
			// The size is shown in megabytes: zip.Length divided by 1048576 bytes.
			Assert.Equal(string.Format(Localization.MsgBoxDownloadConfirm, zip.Length / 1048576.0f), box.Text);
			// One second of frames passes to show the download waits for the answer and not for a
			// timer.
			for (int i = 0; i < 10; i++)
				EngineLoop.Frame(0.1f);
			Assert.False(LoadingScene.UI.m_DownloadProgress.gameObject.activeSelf); // no download before the answer
			box.Press(ok ? 0 : 1);
			TestHost.RunUntil(() => ActiveScene != LoadingScene.Loading || Loads(built) == 2, 20f);

			Assert.Equal(ok ? 1 : 2, Loads(built));
			if (ok)
				Assert.Equal(Localization.DownloadComplete, LoadingScene.UI.m_DownloadProgress.text);
			Assert.Equal(ok ? new[] { 77 } : new[] { 1, 2, 3 }, LocalResources.GoodsTable.Select(info => info.Id));
		}
		finally
		{
			// Unloads the downloaded bundle so its tables do not stay loaded after this test.
			DynamicResources.UnInitialize();
		}
	}
}
