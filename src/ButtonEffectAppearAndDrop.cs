/*
 * Hides a button until the player's level or best grade reaches a threshold. At the exact
 * unlocking value, it prepares a one-time drop-in: the root is hidden, raised to m_DropStartPosY,
 * faded out and its layout width collapsed. TryTriggerPlay then schedules StartAnimate after
 * m_ShowDelay, which tweens width, alpha and position back, records m_Key as played and spawns the
 * effect prefab when the drop ends. Disabling cancels pending steps and destroys any spawned
 * effect.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ButtonEffectAppearAndDrop : MonoBehaviour
{
    /// <summary>
    /// Pref key that marks the drop-in as played. When it is empty, the drop-in is prepared
    /// whenever the unlock value matches.
    /// </summary>
    public string m_Key;
    public GameObject m_Root;
    public GameObject m_EffectFX;
    public Vector3 m_EffectOffset;

    public float m_ShowDelay = 0.5f;
    public float m_TweenDuration = 0.7f;
    /// <summary>
    /// Anchored Y the root starts from, which StartAnimate tweens down to 0.
    /// </summary>
    public float m_DropStartPosY = 200;
    /// <summary>
    /// Set when a drop-in is prepared, and TryTriggerPlay consumes it so each preparation plays
    /// once.
    /// </summary>
    private bool m_TriggerPlay = false;
    private bool m_Initialized = false;

    private int m_UnLockLevel;

    private float m_PreferredWidth;

    private GameObject m_EffectFxInst;


    private CanvasGroup m_Alpha;
    private LayoutElement m_LayoutElement;
    private RectTransform m_RootRectTransform;

    public void SetUnlockLevel(int level)
    {

        // The button is visible at or above the level, but the drop-in is prepared only when the
        // level equals it. For example, with an unlock at 5, a player at level 5 gets it and one
        // at level 6 does not.
        gameObject.SetActive(LocalPlayerDatabase.PlayerInfo.publicInfo.levelInfo.level >= level);

        // m_Initialized blocks a second preparation in this instance, including one from the grade
        // setter.
        if (level == LocalPlayerDatabase.PlayerInfo.publicInfo.levelInfo.level && m_Initialized == false)
        {

            Initialize();

            // A stored true for the key means the effect already played, so the button shows at
            // rest.
            bool hasEffect = string.IsNullOrEmpty(m_Key) == false && LocalPlayerDatabase.GetPrefValue(m_Key);
            if (hasEffect == false)
            {
                m_Root.SetActive(false);

                // Only Y changes, so the drop stays vertical.
                m_RootRectTransform.anchoredPosition = new Vector2(m_RootRectTransform.anchoredPosition.x, m_DropStartPosY);

                if (m_Alpha != null)
                {
                    m_Alpha.alpha = 0;
                }

                if (m_LayoutElement != null)
                {
                    m_LayoutElement.preferredWidth = 0;
                }

                m_TriggerPlay = true;
            }

        }
    }

    /// <summary>
    /// Works the same as SetUnlockLevel, but compares against bestGrade.
    /// </summary>
    public void SetUnlockGrade(int grade)
    {

        gameObject.SetActive(LocalPlayerDatabase.PlayerInfo.bestGrade >= grade);

        if (grade == LocalPlayerDatabase.PlayerInfo.bestGrade && m_Initialized == false)
        {

            Initialize();

            bool hasEffect = string.IsNullOrEmpty(m_Key) == false && LocalPlayerDatabase.GetPrefValue(m_Key);
            if (hasEffect == false)
            {
                m_Root.SetActive(false);

                m_RootRectTransform.anchoredPosition = new Vector2(m_RootRectTransform.anchoredPosition.x, m_DropStartPosY);

                if (m_Alpha != null)
                {
                    m_Alpha.alpha = 0;
                }

                if (m_LayoutElement != null)
                {
                    m_LayoutElement.preferredWidth = 0;
                }

                m_TriggerPlay = true;
            }

        }
    }

    public void TryTriggerPlay()
    {

        if (m_TriggerPlay)
        {

            // Does nothing unless a setter prepared a drop-in first.
            Invoke("StartAnimate", m_ShowDelay);

            m_TriggerPlay = false;
        }
    }

    void OnDisable()
    {
        if (m_EffectFxInst != null)
        {
            Destroy(m_EffectFxInst);
        }
        // Only the pending invokes are cancelled here, and running DOTween tweens are not touched.
        CancelInvoke("StartAnimate");
        CancelInvoke("PlayEffectFX");
    }

    private void StartAnimate()
    {
        if (m_LayoutElement != null)
        {
            // Width grows over 60% of the duration and alpha over 50%, while the bounce drop takes
            // the full duration. For example, 0.7 s gives 0.42 s for width and 0.35 s for alpha.
            DOTween.To(() => { return m_LayoutElement.preferredWidth; }, x => { m_LayoutElement.preferredWidth = x; }, m_PreferredWidth, m_TweenDuration * 0.6f);
        }

        if (m_Alpha != null)
        {
            m_Alpha.DOFade(1, m_TweenDuration * 0.5f);
        }

        m_RootRectTransform.DOAnchorPosY(0, m_TweenDuration).SetEase(Ease.OutBounce);

        // The effect spawns when the drop lands, parented to this object at m_EffectOffset.
        Invoke("PlayEffectFX", m_TweenDuration);

        if (string.IsNullOrEmpty(m_Key) == false)
        { 
            // Saved when the animation starts, so an interrupted drop still counts as played.
            LocalPlayerDatabase.SetPrefValue(m_Key, true);
        }
        // The root becomes active only after its tweens have started from the collapsed values.
        m_Root.SetActive(true);
    }

    private void Initialize()
    {
        if (m_Initialized == false)
        {
            // m_Root must have a RectTransform. CanvasGroup and LayoutElement are optional and are
            // null-checked wherever they are used.
            m_RootRectTransform = m_Root.GetComponent<RectTransform>();

            m_Alpha = m_Root.GetComponent<CanvasGroup>();

            m_LayoutElement = GetComponent<LayoutElement>();
            if (m_LayoutElement != null)
            {
                // Width is captured before it is set to zero, so Initialize must run first.
                m_PreferredWidth = m_LayoutElement.preferredWidth;
            }

            m_Initialized = true;
        }
    }

    private void PlayEffectFX()
    {
        if (m_EffectFX != null)
        {
            m_EffectFxInst = GameObject.Instantiate(m_EffectFX, transform, false);

            m_EffectFxInst.transform.localPosition = m_EffectOffset;

        }    
    }
}
