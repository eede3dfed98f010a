/*
 * Runs the bottle popup. OnBottleOpen shows a bottle ad, and when the ad finishes it reports the
 * open, goes back and opens a bottle box. When that box finishes opening, today's ad bottle count
 * drops by one, assets refresh and the callback given to SetInfo runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class BottleAdUI : MonoBehaviour
{
	public BoxOpenUI m_BoxOpenUI;
	bool m_AdShowed;
	private Delegates.VoidCallback m_BottleOpenComplete;
	public void SetInfo(Delegates.VoidCallback bottleOpenComplete)
	{
		m_BottleOpenComplete = bottleOpenComplete;
	}

	public void OnBottleOpen()
	{
		AdSDKManager.Inst.ShowAd(GameMessages.AdScene.BOTTLE, () =>
		{
			//广告播放完毕
			LocalPlayerDatabase.ReportEvent(GameMessages.Event.CLICK_COUNT, ((int)GameMessages.Event.BOTTLE_OPENED).ToString(),
				Application.identifier);
			m_AdShowed = true;
			UILobby.Current.GoBack();
			//这个没有飞行动效
			BoxOpenUI.OpenBoxByTypeID(m_BoxOpenUI, 100402, GameMessages.BoxType.Bottle, OnBottleOpenComplete);
		});
	}

	void OnBottleOpenComplete()
	{
		if (LocalPlayerDatabase.BoxListInfo != null)
		{
			var info = LocalPlayerDatabase.GetADdataInfo(GameMessages.ADawardType.AD_BOTTLE);
			// Lowers the local count so the bottle button's next check sees one fewer bottle.
			info.adCntTdy--;
		}
		LocalPlayerDatabase.RefreshAssetsInfo();
		if (m_BottleOpenComplete != null)
		{
			m_BottleOpenComplete();
		}
	}

	public void TryReportAdReject()
	{
		if (m_AdShowed)
		{
			m_AdShowed = false;
		}
	}
}
