/*
 * Shows a lobby bottle button when an ad is available and ad bottles remain for today, with a
 * first-time attention animation. Awake subscribes to box-info changes and runs
 * OnBottleCntRefreshed. That method throttles checks with a static timestamp, asks the ad SDK and
 * then calls Show. Clicking opens the bottle popup and passes it a callback that resets the lobby
 * counter, the animation flag and the timer, then rechecks. The static fields are shared by every
 * instance, so the count of lobby visits carries over from one instance to the next.
 */
using UnityEngine;
using UnityEngine.UI;



public class BottleAdButton : MonoBehaviour
{
        /// <summary>
        /// Counts Awake calls since the last completed bottle, and RandomTrue uses it to pick the
        /// chance of the animation.
        /// </summary>
        static int m_LobbyCount = 0;
        public UIPopup m_BottleUI;
        //动效只在第一次触发
        bool m_BottleAnimationShowed;
        /// <summary>
        /// Time.time of the last completed bottle, where zero means no throttle applies yet.
        /// </summary>
        static float m_LastTime;
        void Awake()
        {
            m_LobbyCount++;
            // Once the animation has played, later shows are plain until a completed bottle or a
            // low grade resets the pref to 0.
            m_BottleAnimationShowed = PlayerPrefs.GetInt("AdBottleAnimationShowed", 0) == 1;
            LocalPlayerDatabase.OnBoxInfoChanged += OnBottleCntRefreshed;
            m_Animation = GetComponent<Animation>();
            // Starts hidden with the animation off, and only Show turns either of them on.
            gameObject.SetActive(false);
            m_Animation.enabled = false;
            OnBottleCntRefreshed();
        }

        void OnDestroy()
        {
            LocalPlayerDatabase.OnBoxInfoChanged -= OnBottleCntRefreshed;
        }



        void OnBottleCntRefreshed()
        {
            if (LocalPlayerDatabase.BoxListInfo == null)
            {
                return;
            }
            // Skips the check while fewer than BottleAdInterval seconds have passed since the last
            // bottle. For example, with an interval of 60, a last bottle at 100 s and a current
            // time of 130 s, 30 < 60, so it returns.
            if (m_LastTime != 0 && Time.time - m_LastTime < LocalPlayerDatabase.Settings.BottleAdInterval)
            {
                return;
            }
            AdSDKManager.Inst.CheckHasAd(() =>
            {
                var info = LocalPlayerDatabase.GetADdataInfo(GameMessages.ADawardType.AD_BOTTLE);
                var cnt = info.adCntTdy; //今天可获得的广告瓶子数量
                if (cnt <= 0) //瓶子不可获得
                {
                    Show(false);
                }
                else if (m_BottleAnimationShowed)
                {
                    Show(true);
                }
                else if (RandomTrue())
                {
                    Show(true, true);
                }
            }, () =>
            {
                Show(false); //无广告
            });
        }


        Animation m_Animation;
        void Show(bool show, bool animate = false)
        {
            var grade = LocalPlayerDatabase.PlayerInfo.publicInfo.grade;
            // Players at or below the unlock grade never see the button, and the animation flag is
            // cleared so it can play once they pass that grade.
            if (grade <= LocalPlayerDatabase.Settings.adBottleUnlockGrade)
            {
                PlayerPrefs.SetInt("AdBottleAnimationShowed", 0);
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(show);
            if (show)
            {
                // Every call that shows the button, including repeated refreshes, reports a
                // BOTTLE_SHOWN event.
                LocalPlayerDatabase.ReportEvent(GameMessages.Event.CLICK_COUNT,
                    ((int)GameMessages.Event.BOTTLE_SHOWN).ToString(),
                    Application.identifier);
            }
            if (show && m_Animation != null)
            {
                // Enabling the Animation component plays the effect, and the pref is written as
                // soon as it is enabled.
                m_Animation.enabled = animate;
                if (animate)
                {
                    PlayerPrefs.SetInt("AdBottleAnimationShowed", 1);
                }
            }

        }

        bool RandomTrue()
        {
            // The first visit never animates. The second always does, because 1.1 exceeds any
            // Range(0,1) result. The third does with about 70% chance, and later visits do unless
            // Range returns exactly 1.
            if (m_LobbyCount <= 1)
            {
                return false;
            }
            float random = 0;
            if (m_LobbyCount == 2)
            {
                random = 1.1f; //保险
            }
            else if (m_LobbyCount == 3)
            {
                random = 0.7f;
            }
            else
            {
                random = 1.0f;
            }
            var r = UnityEngine.Random.Range(0f, 1f);
            return r < random;
        }

        public void OnBottleClicked()
        {
            // The popup is read back through CurrentPopup right after opening, and its close hook
            // is set to TryReportAdReject.
            UILobby.Current.Popup(m_BottleUI);
            var ui = UILobby.Current.CurrentPopup().GetComponent<BottleAdUI>();
            if (ui != null)
            {
                ui.SetInfo(() =>
                    {
                        m_LobbyCount = 0; //重新计算
                        PlayerPrefs.SetInt("AdBottleAnimationShowed", 0); //重新计算动效
                        m_LastTime = Time.time;
                        gameObject.SetActive(false); //播放动效前消失，等一会播放动效再出现
                        OnBottleCntRefreshed();
                    });
                UILobby.Current.CurrentPopup().OnCloseOnce = ui.TryReportAdReject;
            }


        }
}
