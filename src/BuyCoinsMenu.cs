using UnityEngine;

/// <summary>
/// The store's menu of items to buy. Each item button is named after the item's store id; once an
/// item is bought, UiManager.hidePurchasedItemInStore sends that id here and its button goes.
/// </summary>
public class BuyCoinsMenu : MonoBehaviour
{
	public GameObject[] itemButtons;

	public virtual void hidePurchasedItemInStore(string itemId)
	{
		foreach (GameObject item in itemButtons)
		{
			if (item.name == itemId)
				item.SetActive(false);
		}
	}
}
