using UnityEngine;

/// <summary>
/// The helmet tab of the profile screen: shows the model of the helmet in focus.
/// </summary>
[System.Serializable]
public class HelmetScreen : MonoBehaviour
{
	// One model per helmet ID: 0 USA, 1 Army, 2 PinkFlower.
	public GameObject[] helmetModels = new GameObject[0];

	public virtual void OnHelmetFocus(int helmetId)
	{
		for (int i = 0; i < helmetModels.Length; i++)
			helmetModels[i].SetActive(i == helmetId);
	}
}
