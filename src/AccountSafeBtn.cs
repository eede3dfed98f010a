/*
 * Shows a lobby button until a guide step is recorded as complete or settings turn it off.
 * OnEnable reads that state, and clicking records the step, opens the page of m_preAccountManager
 * and calls OnTogglePage(1) on it.
 */
using UnityEngine;

public class AccountSafeBtn : MonoBehaviour {

    public AccountManageUI m_preAccountManager;


    private bool m_isPointed = false;

    private bool m_isDisable = false;

    //引导ID
    private int m_GuideID = 116;

	void Awake () {
       
    }

    void Start()
    { 
        
    }

    void OnEnable()
    {
        // Completion is reread on every enable, so a step recorded elsewhere hides the button the
        // next time it is enabled.
        m_isPointed = LocalPlayerDatabase.IsGuideComplete(m_GuideID);
        checkAccountSafeBtnState();
    }

    public void OnClickAccountSafeBtn()
    {
        m_isPointed = true;
        LocalPlayerDatabase.SetGuide(m_GuideID, null);
        if (m_preAccountManager != null)
        {
            UILobby.Current.GoToPage(m_preAccountManager.gameObject.GetComponent<UIPage>());
            UILobby.Current.CurrentPage().gameObject.GetComponent<AccountManageUI>().OnTogglePage(1);
        }
    }

    void checkAccountSafeBtnState()
    {
        // m_isDisable is set only below and is never cleared, so once settings turn the button
        // off, it stays off for this instance.
        if (LocalPlayerDatabase.Settings == null || m_isPointed || m_isDisable)
        {
            gameObject.SetActive(false);
            return;
        }

        m_isDisable = !LocalPlayerDatabase.Settings.isShowAccountSafeBtn;

        gameObject.SetActive(!m_isDisable && !m_isPointed);
    }

}
