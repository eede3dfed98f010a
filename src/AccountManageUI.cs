using UnityEngine;

/// <summary>
/// The account management page: one tab page shown at a time.
/// </summary>
public class AccountManageUI : MonoBehaviour
{
    // The tab pages, by index.
    public GameObject[] m_Pages;

    public void OnTogglePage(int index)
    {
        for (int i = 0; i < m_Pages.Length; i++)
        {
            m_Pages[i].SetActive(i == index);
        }
    }
}
