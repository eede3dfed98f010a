// The host's part: plays the engine's player for the loading screen and prints what the screen shows; message
// boxes are answered in the order the --ok/--yes/--no options give; --lua FILE then runs the file through the wrap.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The class is a test driver: it answers each loading screen step from the command line and
/// returns 0 when the lobby is reached, 1 on a timeout or an unanswered box, and 2 on bad
/// arguments.
/// </summary>
public static class Program
{
	const string Usage = "usage: Example SERVER_URL [--ok|--yes|--no]... [--fb tourist|facebook] [--lua FILE]";
	const float TimeoutSeconds = 60f;

	public static int Main(string[] args)
	{
		var answers = new Queue<string>();
		string fbButton = null, luaFile = null;
		// The loop starts at 1 because args[0] is the server URL; an unknown or incomplete option
		// replaces args with an empty array, which ends the loop and leads to the usage message
		// below.
		for (int i = 1; i < args.Length; i++)
		{
			if (args[i] == "--ok" || args[i] == "--yes" || args[i] == "--no")
				answers.Enqueue(args[i].Substring(2));
			else if (args[i] == "--fb" && i + 1 < args.Length && (args[i + 1] == "tourist" || args[i + 1] == "facebook"))
				fbButton = args[++i];
			else if (args[i] == "--lua" && i + 1 < args.Length)
				luaFile = args[++i];
			else
				args = new string[0];
		}
		// This also covers a call with no arguments at all, so args[0] below always exists.
		if (args.Length == 0)
		{
			Console.Error.WriteLine(Usage);
			return 2;
		}
		string serverUrl = args[0].EndsWith("/") ? args[0] : args[0] + "/";

		// The tables must be loaded before Register, which reads GuideTable to find the scenes to
		// register.
		GameSettings.Inst.ReLoadLocalResources();
		LocalPlayerDatabase.FbDisplay = fbButton != null;
		LoadingScene.Register(serverUrl, scene => Console.WriteLine("[scene built] " + scene));
		SceneManager.LoadScene(LoadingScene.Loading);

		// The last texts printed are kept across rounds, so a line is printed only when its text
		// changes.
		string progress = null, download = null;
		while (true)
		{
			// Each round runs frames until the loading scene has been left or it waits on the user
			// (a message box open or the login buttons shown); a false result means the timeout
			// passed first.
			bool stopped = EngineLoop.RunUntil(() =>
			{
				// Until the first frame builds the loading scene, nothing is on the screen.
				if (ReferenceEquals(LoadingScene.UI, null))
					return false;
				if (SceneManager.GetActiveScene().name != LoadingScene.Loading)
					return true;
				Print("[progress] ", LoadingScene.UI.m_OverallProgress, ref progress, true);
				Print("[download] ", LoadingScene.UI.m_DownloadProgress, ref download, false);
				return (UILobby.Current != null && UILobby.Current.CurrentMessageBox != null) || LoadingScene.UI.m_TouristBtn.activeSelf;
			}, TimeoutSeconds);
			if (!stopped)
			{
				Console.WriteLine("[timeout] nothing happened for " + TimeoutSeconds + " s");
				return 1;
			}
			// Leaving the loading scene is the only way to reach the success output after the
			// loop.
			if (SceneManager.GetActiveScene().name != LoadingScene.Loading)
				break;

			var box = UILobby.Current.CurrentMessageBox;
			if (box != null)
			{
				Console.WriteLine("[message box] " + box.Title + ": " + box.Text + " [" + string.Join(" | ", box.Buttons) + "]");
				// A "no" presses the second button, so on a box with one button the run stops
				// instead.
				if (answers.Count == 0 || (answers.Peek() == "no" && box.Buttons.Length < 2))
				{
					Console.WriteLine("[stop] no answer given for this box");
					return 1;
				}
				// Both "ok" and "yes" press the first button.
				int button = answers.Dequeue() == "no" ? 1 : 0;
				Console.WriteLine("[answer] " + box.Buttons[button]);
				box.Press(button);
			}
			else
			{
				// With no --fb option fbButton is null, the line ends with an empty name, and the
				// tourist button is pressed.
				Console.WriteLine("[buttons] tourist, facebook; pressing " + fbButton);
				var pressed = fbButton == "facebook" ? LoadingScene.UI.m_FacebookBtn : LoadingScene.UI.m_TouristBtn;
				pressed.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			}
		}
		Console.WriteLine("[loaded] " + SceneManager.GetActiveScene().name + " (logged in as role " + LocalPlayerDatabase.LoginInfo.roleID + ")");
		return luaFile == null ? 0 : RunLua(luaFile);
	}

	// Prints the text when its label changes or its percentage enters another quarter.
	static void Print(string tag, UnityEngine.UI.Text text, ref string last, bool byQuarter)
	{
		// An inactive text counts as nothing shown, so it is neither printed nor remembered.
		string now = text.gameObject.activeSelf ? text.text : null;
		if (string.IsNullOrEmpty(now) || now == last)
			return;
		// With byQuarter, "Loading: 30%" after "Loading: 10%" gives the same bucket and is only
		// remembered, while "Loading: 50%" moves to the next quarter and is printed.
		if (!byQuarter || last == null || Bucket(now) != Bucket(last))
			Console.WriteLine(tag + now);
		last = now;
	}

	static string Bucket(string progressText)
	{
		// "Loading: 73%" gives "Loading:" plus 73 / 25 = 2, so "Loading:2"; with no colon, colon
		// is -1, the label is empty and the whole text is parsed, and an unparseable number counts
		// as 0.
		int colon = progressText.LastIndexOf(':');
		int percent;
		int.TryParse(progressText.Substring(colon + 1).Trim().TrimEnd('%'), out percent);
		return progressText.Substring(0, colon + 1) + (percent / 25);
	}

	// Runs the file with CS.LocalPlayerDatabase reachable, then frames until every request it made has been answered.
	static int RunLua(string path)
	{
		Console.WriteLine("[lua] " + path);
		using (var env = new XLua.LuaEnv(XLua.CSObjectWrap.LocalPlayerDatabaseWrap.__Register))
		{
			// Only Lua errors and file read errors become exit code 1; any other exception leaves
			// Main, and the Lua environment is disposed on every path.
			try
			{
				env.DoString(File.ReadAllText(path), path);
				// Busy stays true until Update has handled every queued answer, so this waits for
				// the handlers too, not just the network.
				if (!EngineLoop.RunUntil(() => !GameHttpManager.Inst.Busy, TimeoutSeconds))
				{
					Console.WriteLine("[timeout] requests still unanswered after " + TimeoutSeconds + " s");
					return 1;
				}
			}
			catch (Exception e) when (e is XLua.LuaException || e is IOException)
			{
				Console.WriteLine("[lua error] " + e.Message);
				return 1;
			}
		}
		return 0;
	}
}
