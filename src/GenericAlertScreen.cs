using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog screen (generic alert, quit, coming soon), driven by UiManager through SendMessage.
/// A modal dialog hides its close button, so it stays until the game closes it.
/// </summary>
[System.Serializable]
public class GenericAlertScreen : MonoBehaviour
{
	public Text header;

	public Text description;

	public GameObject closeButton;

	public bool modal;

	public virtual void setHeader(string text)
	{
		header.text = text;
	}

	public virtual void setDescription(string text)
	{
		description.text = text;
	}

	public virtual void setModal(bool isModal)
	{
		modal = isModal;
	}

	public virtual void showDialog()
	{
		gameObject.SetActive(true);
		if (closeButton)
			closeButton.SetActive(!modal);
	}
}
