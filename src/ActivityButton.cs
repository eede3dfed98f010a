/*
 * Registers OnClicked on m_Button and hides that button in Awake before calling TryShowButton.
 * HideButton hides it again only when the reference is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ActivityButton : MonoBehaviour
{
	public Button m_Button;
	void Awake()
	{
		m_Button.onClick.AddListener(OnClicked);
		m_Button.gameObject.SetActive(false);
		TryShowButton();
	}

	void OnClicked()
	{

	}
	public void TryShowButton()
	{
		
	}
	void HideButton()
	{
		if (m_Button != null)
		{
			m_Button.gameObject.SetActive(false);
		}
	}
}
