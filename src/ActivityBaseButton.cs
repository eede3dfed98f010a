using UnityEngine;
public class ActivityBaseButton : MonoBehaviour
{
	void OnDestroy()
	{
		CancelInvoke();
	}
	public void TryShowButton(GameMessages.ActivityTime time, int unlockGrade = 0, int unlockLevel = 0)
	{
		TryShowButton(time.beginDate, time.endDate, unlockGrade, unlockLevel);
	}
	/// <summary>
	/// Times are UTC seconds compared against UtcTimeStamp.Now; both zero means no event, so the
	/// button stays hidden.
	/// </summary>
	public void TryShowButton(int startTime, int endTime, int unlockGrade = 0, int unlockLevel = 0)
	{
		// Timers from an earlier call are dropped. Hiding first also covers a player below the
		// unlock grade or level, and an event that has already ended.
		CancelInvoke();
		Hide();
		var playerInfo = LocalPlayerDatabase.PlayerInfo;
		if (playerInfo == null || playerInfo.bestGrade < unlockGrade || playerInfo.publicInfo.levelInfo.level < unlockLevel)
		{
			return;
		}
		if (startTime == 0 && endTime == 0)
		{
			return;
		}
		var localTime = UtcTimeStamp.Now;
		if (startTime > localTime)
		{
			// If the event has not begun, Show fires at the start time and Hide at the end.
			Invoke("Show", startTime - localTime);
			Invoke("Hide", endTime - localTime);
		}
		else if (endTime > localTime)
		{
			Show();
			// For example with 3600 seconds left, the button hides itself an hour from now.
			Invoke("Hide", endTime - localTime);
		}
	}
	protected virtual void Show()
	{
		gameObject.SetActive(true);
	}
	protected virtual void Hide()
	{
		gameObject.SetActive(false);
	}
}
