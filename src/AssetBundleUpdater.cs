using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// The asset update of the loading scene: downloads the update config, then, once the download is confirmed, the
/// bundle, which goes to DynamicResources.
/// </summary>
public class AssetBundleUpdater : MonoBehaviour
{
	[Serializable]
	public class UpdateConfig
	{
		public bool isRelease;
		public string overrideServer;
		// Relative to the config's URL, or absolute; empty when there is no bundle.
		public string bundleURL;
		public int bundleSize;
	}

	#region 配置
	// The update config's URL, set by the scene.
	public string m_ConfigURL;
	#endregion

	public Delegates.ObjectCallback<string> OnError;
	public Delegates.ObjectCallback<float> OnProgress;
	public Delegates.VoidCallback OnComplete;
	public Delegates.IntCallback OnDownloadConfirm;
	public Delegates.ObjectCallback2<int, int> OnDownloadProgress;

	// Set when the update failed; the update stops there.
	public bool Break { get; private set; }
	public bool IsReleaseEnvironment { get; private set; }
	public string OverrideServer { get; private set; }

	private bool m_DownloadConfirmed;
	private static AssetBundle m_Bundle;

	private static readonly HttpClient m_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

	void Start()
	{
		StartCoroutine(UpdateAssets());
	}

	public void ConfirmDownload()
	{
		m_DownloadConfirmed = true;
	}

	IEnumerator UpdateAssets()
	{
		var download = new Download(m_ConfigURL);
		while (!download.IsDone)
		{
			if (OnProgress != null)
				OnProgress(download.Progress);
			yield return null;
		}
		UpdateConfig config = null;
		string error = download.Error;
		try
		{
			if (error == null)
				config = JsonUtility.FromJson<UpdateConfig>(download.Text);
		}
		catch (Exception e)
		{
			error = e.Message;
		}
		if (config == null)
		{
			Fail("Update config: " + (error ?? "empty"));
			yield break;
		}
		if (OnProgress != null)
			OnProgress(1.0f);
		IsReleaseEnvironment = config.isRelease;
		OverrideServer = config.overrideServer;

		// A bundle still loaded (before a reload of the loading scene) is not downloaded again.
		if (!string.IsNullOrEmpty(config.bundleURL) && m_Bundle == null)
		{
			if (OnDownloadConfirm != null)
			{
				OnDownloadConfirm(config.bundleSize);
				while (!m_DownloadConfirmed)
				{
					yield return null;
				}
			}
			download = new Download(new Uri(new Uri(m_ConfigURL), config.bundleURL).AbsoluteUri);
			while (!download.IsDone)
			{
				if (OnDownloadProgress != null)
					OnDownloadProgress((int)download.Received, config.bundleSize);
				yield return null;
			}
			AssetBundle bundle = download.Error == null ? AssetBundle.LoadFromMemory(download.Data) : null;
			if (bundle == null)
			{
				Fail("Asset bundle: " + (download.Error ?? "unreadable"));
				yield break;
			}
			if (OnDownloadProgress != null)
				OnDownloadProgress(download.Data.Length, download.Data.Length);
			yield return DynamicResources.Initialize(bundle);
			m_Bundle = bundle;
			// The bundle's tables replace the shipped ones.
			GameSettings.Inst.ReLoadLocalResources();
		}

		if (OnComplete != null)
			OnComplete();
	}

	void Fail(string error)
	{
		Debugger.LogError(error);
		Break = true;
		if (OnError != null)
			OnError(error);
	}

	// One HTTP GET on a worker thread, polled by the coroutine.
	class Download
	{
		public volatile bool IsDone;
		public string Error;
		public byte[] Data;
		public long Received, Total;

		public string Text { get { return System.Text.Encoding.UTF8.GetString(Data); } }
		public float Progress { get { return Total > 0 ? (float)Interlocked.Read(ref Received) / Total : 0.0f; } }

		public Download(string url)
		{
			Task.Run(() => Run(url));
		}

		async Task Run(string url)
		{
			try
			{
				using (var response = await m_Client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
				{
					response.EnsureSuccessStatusCode();
					Total = response.Content.Headers.ContentLength ?? 0;
					using (var stream = await response.Content.ReadAsStreamAsync())
					{
						var data = new MemoryStream();
						var buffer = new byte[16384];
						int n;
						while ((n = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
						{
							data.Write(buffer, 0, n);
							Interlocked.Add(ref Received, n);
						}
						Data = data.ToArray();
					}
				}
			}
			catch (Exception e)
			{
				Error = e.Message;
			}
			IsDone = true;
		}
	}
}
