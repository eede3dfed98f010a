/*
 * Scene UI root as a plain view: Awake publishes the instance through the static Current, and
 * message boxes, pages and popups are kept as in-memory state with no drawing. Message boxes and
 * popups are stacks whose top is the last entry, and Press and GoBack remove the top before
 * running its callback. One page is active at a time. The wait flag and the last tip are only
 * recorded and logged.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI root of a scene: pages, popups, message boxes, the wait indicator and tips, as a plain view (no art).
/// </summary>
public class UILobby : MonoBehaviour
{
    public static UILobby Current;

    #region Message box
    public class MessageBox
    {
        public string Title;
        public string Text;
        public string[] Buttons;
        internal Delegates.VoidCallback[] m_Callbacks;
        internal UILobby m_Owner;

        /// <summary>
        /// Removes the box before its callback runs, so a box opened from the callback becomes the
        /// new top; a button index beyond the array throws after the box is already gone.
        /// </summary>
        public void Press(int button)
        {
            m_Owner.m_MessageBoxes.Remove(this);
            if (m_Callbacks[button] != null)
            {
                m_Callbacks[button]();
            }
        }
    }

    private readonly List<MessageBox> m_MessageBoxes = new List<MessageBox>();

    public MessageBox CurrentMessageBox { get { return m_MessageBoxes.Count > 0 ? m_MessageBoxes[m_MessageBoxes.Count - 1] : null; } }

    public void ShowMessageBoxOK(string text, string okLabel, string title, Delegates.VoidCallback onOK = null, bool modal = true)
    {
        AddMessageBox(title, text, new[] { okLabel }, new[] { onOK });
    }

    public void ShowMessageBoxYesNo(string text, string yesLabel, string noLabel, string title,
        Delegates.VoidCallback onYes = null, Delegates.VoidCallback onNo = null, bool modal = true)
    {
        AddMessageBox(title, text, new[] { yesLabel, noLabel }, new[] { onYes, onNo });
    }

    void AddMessageBox(string title, string text, string[] buttons, Delegates.VoidCallback[] callbacks)
    {
        m_MessageBoxes.Add(new MessageBox { Title = title, Text = text, Buttons = buttons, m_Callbacks = callbacks, m_Owner = this });
        Debugger.Log("MessageBox: " + title + ": " + text);
    }
    #endregion

    #region Wait and tips
    public bool IsWaiting { get; private set; }

    public string LastTip { get; private set; }

    public void ShowWait(bool withMask)
    {
        IsWaiting = true;
    }

    public void HideWait()
    {
        IsWaiting = false;
    }

    public void ShowTips(string tips)
    {
        LastTip = tips;
        Debugger.Log("Tips: " + tips);
    }
    #endregion

    #region Pages and popups
    private UIPage m_CurrentPage;
    // Open popups, the top one last.
    private readonly List<UIPopup> m_Popups = new List<UIPopup>();

    public void GoToPage(UIPage page)
    {
        // Showing the page that is already current leaves it active instead of hiding it.
        if (m_CurrentPage != null && m_CurrentPage != page)
        {
            m_CurrentPage.gameObject.SetActive(false);
        }
        m_CurrentPage = page;
        page.gameObject.SetActive(true);
    }

    public UIPage CurrentPage()
    {
        return m_CurrentPage;
    }

    public void Popup(UIPopup popup)
    {
        // Removing first moves a popup that is already open to the top rather than listing it
        // twice.
        m_Popups.Remove(popup);
        m_Popups.Add(popup);
        popup.gameObject.SetActive(true);
    }

    public UIPopup CurrentPopup()
    {
        return m_Popups.Count > 0 ? m_Popups[m_Popups.Count - 1] : null;
    }

    // Runs the top popup's OnCloseOnce once.
    public void GoBack()
    {
        var popup = CurrentPopup();
        if (popup != null)
        {
            m_Popups.RemoveAt(m_Popups.Count - 1);
            popup.gameObject.SetActive(false);
            // The callback is cleared before it runs, so it fires once, and a callback set again
            // from inside it stays for the next close.
            var onClose = popup.OnCloseOnce;
            popup.OnCloseOnce = null;
            if (onClose != null)
            {
                onClose();
            }
        }
    }
    #endregion

    void Awake()
    {
        Current = this;
    }

    void OnDestroy()
    {
        // Clears only its own registration, so a newer UILobby that already took Current is left
        // in place.
        if (Current == this)
        {
            Current = null;
        }
    }
}
