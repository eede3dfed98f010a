// The scenes the host registers, built in code (no scene files): the loading scene as the first scene's objects
// stand (LoadingUI with its AssetBundleUpdater and the UI objects it reads, a UILobby for message boxes), the lobby
// scene and the guide scenes of GuideTable. Shared by the example and the tests.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class LoadingScene
{
	public const string Loading = "Loading";
	public const string Lobby = "Lobby";
	public const int GuideId1 = 101;
	public const int GuideId2 = 102;

	// The LoadingUI of the last loading scene built.
	public static LoadingUI UI;

	// serverUrl ends with '/'; onBuilt gets each scene's name once it is built. Tables must be loaded.
	public static void Register(string serverUrl, System.Action<string> onBuilt)
	{
		SceneManager.Register(Loading, () => { BuildLoading(serverUrl); onBuilt(Loading); });
		foreach (string scene in LocalResources.GuideTable.Select(info => info.SceneName).Distinct().Append(Lobby))
		{
			SceneManager.Register(scene, () => { NewObject<UILobby>("UILobby"); onBuilt(scene); });
		}
	}

	static void BuildLoading(string serverUrl)
	{
		NewObject<UILobby>("UILobby");
		// Inactive while its fields are set, so Awake reads them set, as a scene's objects are.
		var go = new GameObject("LoadingUI");
		go.SetActive(false);
		go.AddComponent<AssetBundleUpdater>().m_ConfigURL = serverUrl + "update/config";
		var ui = go.AddComponent<LoadingUI>();
		ui.m_DownloadProgress = NewObject<Text>("DownloadProgress");
		ui.m_OverallProgress = NewObject<Text>("OverallProgress");
		ui.m_LoadingSlither = NewObject<LoadingSlither>("LoadingSlither");
		ui.m_ProgressBar = NewObject<Image>("ProgressBar");
		ui.m_ProgressBar.fillAmount = 0;
		ui.m_ProgressTab = new GameObject("ProgressTab");
		ui.m_TouristBtn = NewButton("TouristBtn", ui.OnTouristLogin);
		ui.m_FacebookBtn = NewButton("FacebookBtn", ui.OnFacebookLogin);
		ui.m_GuideId1 = GuideId1;
		ui.m_GuideId2 = GuideId2;
		ui.m_ProgressInterplation = 1.0f;
		ui.m_LoadingScene = Loading;
		ui.m_LobbyScene = Lobby;
		ui.m_ReleaseURL = ui.m_AndroidDevelopURL = ui.m_IOSDevelopURL = serverUrl;
		go.SetActive(true);
		UI = ui;
	}

	static T NewObject<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject NewButton(string name, UnityEngine.Events.UnityAction onClick)
	{
		var button = NewObject<Button>(name);
		button.onClick.AddListener(onClick);
		return button.gameObject;
	}
}
