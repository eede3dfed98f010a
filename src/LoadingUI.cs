using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class LoadingUI : MonoBehaviour
{
	#region 场景元素	
	public Text m_DownloadProgress;
	// 加载进度统计
	public Text m_OverallProgress;
	public LoadingSlither m_LoadingSlither;
	public Image m_ProgressBar;
	public GameObject m_ProgressTab; // 进度条UI
	public UIPopup m_AccountLoginUI;
	#endregion

	#region 配置
	// 新手引导ID
	public int m_GuideId1;
	public int m_GuideId2;
	public float m_MaxTime = 5.0f;
	public float m_CompleteWaitTime = 0.5f;
	// 进度条插值系数，值越大则显示的更新进度带入带出越尖锐。
	public float m_ProgressInterplation = 0.1f;

	// 进入的场景
	public string m_LoadingScene;
	public string m_LobbyScene;
	// 默认域名
	public string m_ReleaseURL;
	public string m_AndroidDevelopURL;
	public string m_IOSDevelopURL;
	#endregion

	//FB+
	public GameObject m_TouristBtn;
	public GameObject m_FacebookBtn;
	
	private float m_StartSDKLoginTime;
	private bool m_SDKLoginStarted;
	private int m_IsNewPlayer;
	private AssetBundleUpdater m_Updater;
	private float m_StartTime;
	// 为网络资源进度计算权重，因为要考虑解压过程，所以进度满值并不是1
	private float m_UpdateScale;
	private float m_ProgressCurrent, m_ProgressTarget;
	// SDK登录的最大等待时间
	public float m_WaitSDKLoginTime = 5.0f;

	private const float BytesToMB = 1.0f / 1048576.0f;

	private string info;
	private float loginTimeConsuming;

	void Awake()
	{
		AndroidSDKAdapter.Instance.Initialize();
		PermissionListener.Instance.Initialize();
		m_Updater = GetComponent<AssetBundleUpdater>();
		m_Updater.OnError = OnUpdateError;
		m_Updater.OnProgress = OnUpdateProgress;
		m_Updater.OnComplete = OnUpdateComplete;
		m_Updater.OnDownloadConfirm = OnDownloadConfirm;
		m_Updater.OnDownloadProgress = OnDownloadProgress;
		m_TouristBtn.SetActive(false);
		m_FacebookBtn.SetActive(false);
	}

	void Start()
	{
		GameSettings.Inst.ReLoadLocalResources();
		m_DownloadProgress.gameObject.SetActive(false);
		m_StartTime = Time.time;
		StatisticsReport.Inst.LossStat("LoadingUI");
		LocalPlayerDatabase.TrackEvent("lyym3n");

	}
	private void OnDownloadConfirm(int size)
	{
		var msg = string.Format(Localization.MsgBoxDownloadConfirm, size * BytesToMB);
		UILobby.Current.ShowMessageBoxYesNo(
			msg,
			Localization.MsgBoxOK,
			Localization.MsgBoxCancel,
			Localization.MsgBoxTitle, () =>
			{
				m_Updater.ConfirmDownload();
			}, Reload, true);

	}

	private void OnDownloadProgress(int downloadSize, int totalSize)
	{
		m_StartTime = Time.time;
		if (!m_DownloadProgress.gameObject.activeSelf)
		{
			m_DownloadProgress.gameObject.SetActive(true);
		}

		if (downloadSize == totalSize)
		{
			m_DownloadProgress.text = Localization.DownloadComplete;
			m_DownloadProgress.DOFade(0, 0.5f).SetDelay(1);
		}
		else
		{
			m_DownloadProgress.text = string.Format(Localization.DownloadProgressFormat,
				downloadSize * BytesToMB, totalSize * BytesToMB);
		}
	}

	private void OnUpdateError(string err)
	{
		var msg = string.Format(Localization.MsgBoxHttpError, Localization.ErrorNetwork);
		UILobby.Current.ShowMessageBoxOK(msg, Localization.MsgBoxOK, Localization.MsgBoxTitle, Reload, true);
	}

	private void OnUpdateProgress(float progress)
	{
		if(progress > 0.0f && progress <= 1.0f)
		{
			m_UpdateScale = 0.99f;
		}
		info = "Download config";
		SetProgress(progress * m_UpdateScale);
	}

	private void OnUpdateComplete()
	{
		LocalPlayerDatabase.TrackEvent("9erjar");
		if (m_Updater.IsReleaseEnvironment)
		{
			GameHttpManager.Inst.URL = m_ReleaseURL;
		}
		else
		{
	#if UNITY_IPHONE
			GameHttpManager.Inst.URL = m_IOSDevelopURL;
	#else
			GameHttpManager.Inst.URL = m_AndroidDevelopURL;
	#endif
		}
		if (!string.IsNullOrEmpty(m_Updater.OverrideServer))
		{
			GameHttpManager.Inst.URL = m_Updater.OverrideServer;
		}
		Debug.Log("Using URL:" + GameHttpManager.Inst.URL);
		StartCoroutine(WaitProgress(StartLogin));
	}



	IEnumerator StartLoadScene()
	{
		bool loadGuide = LocalPlayerDatabase.PlayerInfo.publicInfo.levelInfo.level <= 1 &&
					!LocalPlayerDatabase.IsGuideComplete(m_GuideId1) &&
					!LocalPlayerDatabase.IsGuideComplete(m_GuideId2);

		GameRuntimeMP.GuideID = (loadGuide == true ? m_GuideId2 : 0);
		GameRuntimeMP.LoadFromLoading = !loadGuide;
		GameRuntimeMP.SceneInitialize = null;
		GameRuntimeMP.Reset(false);

		if (loadGuide)
		{
			if (PlayerPrefs.GetInt("newGuide" + VirtualUniqueDeviceID.ID) > 0)
			{
				loadGuide = false;
			}
			else
			{
				LocalPlayerDatabase.ReportEvent(GameMessages.Event.CLICK_COUNT,
							((int)Pages.NEW_GUIDE).ToString(),
							Application.identifier);
				PlayerPrefs.SetInt("newGuide" + VirtualUniqueDeviceID.ID, 1);
				PlayerPrefs.Save();
			}
		}
		else if (m_IsNewPlayer == 0)
		{
			PlayerPrefs.SetInt("IsNewPlayer" + VirtualUniqueDeviceID.ID, 1);
			PlayerPrefs.Save();
		}

		//统计
		LocalPlayerDatabase.loadSceneTimeConsuming = Time.time;

		m_ProgressBar.fillAmount = m_ProgressTarget = m_ProgressCurrent = 0;
		info = "Initialization scene";
		LocalPlayerDatabase.TrackEvent("43zisk");
		AsyncOperation op = SceneManager.LoadSceneAsync(
			loadGuide ? LocalResources.GuideTable.Get(GameRuntimeMP.GuideID).SceneName : m_LobbyScene
		);
		op.allowSceneActivation = false;
		while (!op.isDone && op.progress < 0.9f)
		{
			SetProgress(op.progress);
			yield return Yielders.EndOfFrame;
		}

		m_ProgressTarget = 0.99f;
		while (m_ProgressBar.fillAmount < 0.99f)
		{
			yield return Yielders.EndOfFrame;
		}
		op.allowSceneActivation = true;
		LocalPlayerDatabase.TrackEvent("dambjl");
	}

	void TryPreloadData()
	{
		if (!GamePreloadManager.Inst.DisablePreload)
		{
			GamePreloadManager.Inst.Preload<GameMessages.HttpResponseNotice>(new GameMessages.HttpRequestNotice());
			GamePreloadManager.Inst.Preload<GameMessages.HttpResponseFollowList>(new GameMessages.HttpRequestFollowList());
			GamePreloadManager.Inst.Preload<GameMessages.HttpResponseBoxList>(new GameMessages.HttpRequestBoxList());
		}
	}
	private void SetProgress(float p)
	{
		m_ProgressTarget = Mathf.Max(m_ProgressTarget, p);
	}
	void Update()
	{
		if (m_Updater.Break)
		{
			return;
		}
		if (m_ProgressTarget > m_ProgressCurrent)
		{
			// 由于再低帧率下，此处插值会被跳过，表现上就是近似完成，这里为了避免这一点，给stepg做个限制
			m_ProgressCurrent += Mathf.Min(Time.deltaTime, 0.05f) * m_ProgressInterplation;
		}
		if (m_ProgressCurrent >= m_ProgressBar.fillAmount)
		{
			m_ProgressBar.fillAmount = m_ProgressCurrent;
			m_OverallProgress.text = string.Format(info + " : {0}%", Mathf.Min((int)(m_ProgressCurrent * 100), 99));
		}
	}
	void LateUpdate()
	{
		if (!m_SDKLoginStarted) return;
		if ((Time.time - m_StartSDKLoginTime) > m_WaitSDKLoginTime)
		{
			OnSDKLoginCallback(false);
		}
	}

	IEnumerator WaitProgress(Delegates.VoidCallback onComplete)
	{
		yield return GameHttpManager.Inst.InitializeRoute(true, null);
		LocalPlayerDatabase.TrackEvent("65t32z");
		while (m_ProgressBar.fillAmount < 0.99f)
		{
			yield return Yielders.EndOfFrame;
		}
		onComplete();
	}

	void StartLogin()
	{
		if (LocalPlayerDatabase.FbDisplay)
		{
			if (!Facebook.Unity.FB.IsInitialized)
			{
				Facebook.Unity.FB.Init(OnFacebookInitComplete, (isGameShown) =>
				{
					UnityEngine.Debug.Log("Facebook init hideUnity " + isGameShown);
					OnFacebookInitComplete();
				}, null);
			}
			else
			{
				OnFacebookInitComplete();
			}
		}
		else
		{
			LoginAsTourist();
		}
	}



	void OnFacebookInitComplete()
	{
		UnityEngine.Debug.Log("OnFacebookInitComplete");
		if (Facebook.Unity.AccessToken.CurrentAccessToken != null)
		{
			UnityEngine.Debug.Log("OnFacebookInitComplete : true");
			LoginAsFB(Facebook.Unity.AccessToken.CurrentAccessToken.UserId);
		}
        else
        {
			m_ProgressTab.SetActive(false);
			m_TouristBtn.SetActive(true);
			m_FacebookBtn.SetActive(true);
		}
	}
#region SDKLOGIN
	void OnSDKLoginCallback(bool success)
	{
		m_SDKLoginStarted = false;
		if (success)
		{
			LocalPlayerDatabase.ChannelLogin(PrepareGameInfo, Reload);
		}
		else
		{
			UILobby.Current.ShowMessageBoxOK(
				Localization.ErrorNetwork,
				Localization.MsgBoxRetry,
				Localization.MsgBoxTitle, StartLogin, true);
		}
	}
	void OnPlatformAutoLoginFailed()
	{
		UILobby.Current.Popup(m_AccountLoginUI);
		UILobby.Current.CurrentPopup().OnCloseOnce = delegate
		{
		if (LocalPlayerDatabase.IsLogined)
			{
				Invoke("PrepareGameInfo", 0.5f);
			}
		else
			{
				Invoke("OnPlatformAutoLoginFailed", 0.5f);
			}
		};
	}

#endregion
#region FB+
	public void OnTouristLogin()
	{
		this.m_ProgressTab.SetActive(true);
		this.m_TouristBtn.SetActive(false);
		this.m_FacebookBtn.SetActive(false);
		LoginAsTourist();
	}

	public void OnFacebookLogin()
	{
		this.m_ProgressTab.SetActive(true);
		this.m_TouristBtn.SetActive(false);
		this.m_FacebookBtn.SetActive(false);
		Facebook.Unity.FB.LogInWithReadPermissions(new System.Collections.Generic.List<string>() { "public_profile", "email", "user_friends" }, this.HandleResult);
		
	}
	void LoginAsFB(string fbUserId)
	{
		LocalPlayerDatabase.TrackEvent("riu2lr");
		UpdateProgressBar("Connect server");
		UnityEngine.Debug.Log("LoginAsFB");
		LocalPlayerDatabase.FbLogined = true;
		LocalPlayerDatabase.FacebookLogin(fbUserId,
			() =>
		{
			loginTimeConsuming = Time.time - loginTimeConsuming;
			StartCoroutine(WaitProgress(PrepareGameInfo));
		}, Reload);
	}
	void LoginAsTourist()
	{
		LocalPlayerDatabase.TrackEvent("ymh6g1");
		UpdateProgressBar("Connect server");
		UnityEngine.Debug.Log("LoginAsTourist");
		LocalPlayerDatabase.FbLogined = false;
		LocalPlayerDatabase.TouristLogin(() =>
		{
			loginTimeConsuming = Time.time - loginTimeConsuming;
			StartCoroutine(WaitProgress(PrepareGameInfo));
		}, Reload);
	}

	void UpdateProgressBar(string infoStr)
	{
		m_ProgressBar.fillAmount = m_ProgressTarget = m_ProgressCurrent = 0;
		info = infoStr;
		m_ProgressTarget = 0.99f;
		loginTimeConsuming = Time.time;
	}
	
	void PrepareGameInfo()
	{
		LocalPlayerDatabase.TrackEvent("fex66g");
		errorReloadCount = 0;
		StartCoroutine(StartLoadScene());
		TryPreloadData();
		LocalPlayerDatabase.GetAdvertisingID();
		LocalPlayerDatabase.InitSkuDetails();
		LocalPlayerDatabase.AcquireLocalArea(() =>
			{
				LocalPlayerDatabase.ReportEvent(GameMessages.Event.LOGIN_TIME_CONSUMING,
					loginTimeConsuming.ToString("f1"), GameMessageRoute.Inst.GetURL(0));
			});
		LocalPlayerDatabase.GetMyVipInfo(null, null);
		LocalPlayerDatabase.RefreshDailyMedalInfo(null);
		LocalPlayerDatabase.UploadClientAndDeviceInfo();
		CustomNotificationManager.TryRegisterNotificationForLogin();
	}

	void Reload()
	{
		if (++errorReloadCount >= 3)
		{
			UILobby.Current.ShowMessageBoxOK(Localization.TryLoginLater, Localization.MsgBoxOK, Localization.MsgBoxTitle, Reload, true);
		}
		else
		{
			Debug.Log("Reload");
			SceneManager.LoadScene(m_LoadingScene);
		}
	}
	static int errorReloadCount = 0;


	protected void HandleResult(Facebook.Unity.IResult result)
	{
		UnityEngine.Debug.Log("HandleResult");
		if (result == null)
		{
			UnityEngine.Debug.Log("HandleResult::Null Response");
			UILobby.Current.ShowMessageBoxOK(Localization.LoginFBerror, Localization.MsgBoxOK, Localization.MsgBoxTitle, Reload, true);
			return;
		}

		if (!string.IsNullOrEmpty(result.Error))
		{
			UnityEngine.Debug.Log("HandleResult::Error Response:\n" + result.Error);
			UILobby.Current.ShowMessageBoxOK(Localization.LoginFBerror, Localization.MsgBoxOK, Localization.MsgBoxTitle, Reload, true);
		}
		else if (result.Cancelled)
		{
			UnityEngine.Debug.Log("HandleResult::Cancelled Response:\n" + result.RawResult);
			Reload();
		}
		else if (!string.IsNullOrEmpty(result.RawResult))
		{
			UnityEngine.Debug.Log("HandleResult::Success Response:\n" + result.RawResult);
			if (Facebook.Unity.AccessToken.CurrentAccessToken != null)
			{
				UnityEngine.Debug.Log("AccessToken.CurrentAccessToken.UserId=" + Facebook.Unity.AccessToken.CurrentAccessToken.UserId);
				LoginAsFB(Facebook.Unity.AccessToken.CurrentAccessToken.UserId);
			}
			else
			{
				Reload();
			}
		}
		else
		{
			UnityEngine.Debug.Log("HandleResult::Empty Response:\n");
			if (Facebook.Unity.AccessToken.CurrentAccessToken != null)
			{
				UnityEngine.Debug.Log("AccessToken.CurrentAccessToken.UserId=" + Facebook.Unity.AccessToken.CurrentAccessToken.UserId);
				LoginAsFB(Facebook.Unity.AccessToken.CurrentAccessToken.UserId);
			}
			else
			{
				Reload();
			}
		}
	}
#endregion
}
