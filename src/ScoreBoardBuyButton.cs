using UnityEngine;

/// <summary>
/// The scoreboard's button to the store's offer; UiManager.hidePurchasedItemInStore hides it
/// once something is bought while the scoreboard is open.
/// </summary>
public class ScoreBoardBuyButton : MonoBehaviour
{
	public GameObject buyButton;

	public virtual void hideButton()
	{
		buyButton.SetActive(false);
	}
}
