/*
 * Scales and raises a selection icon according to how close it sits to the centre of a scrolling
 * panel. Far from the centre, the unlocked image is dimmed and the shadow is hidden. A separate
 * method shows lock overlays for three helmet unlocks.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class selectioniconscale : MonoBehaviour
{
	private float scale;
	private float dist;
	public GameObject shadow;
	public GameObject unlocked;
	public GameObject panel;
	public GameObject[] @lock;
	
	public virtual void Update()
	{
		dist = ((RectTransform) panel.GetComponent(typeof(RectTransform))).anchoredPosition.x + ((RectTransform) gameObject.GetComponent(typeof(RectTransform))).anchoredPosition.x;
		// dist becomes |panel x + icon x| + 1, so it is always at least 1.
		if (dist < 0)
			dist = dist * -1 + 1;
		else
			dist += 1;
		// At the centre (dist 1), 15 clamps to 1.6, giving 2.6 / 1.6 = 1.625, which clamps to 1.1
		// and becomes about 0.957 after dividing by 1.15. Far away the result is 0.8 / 1.15, about
		// 0.696.
		scale = Mathf.Clamp((1 + Mathf.Clamp((15 / dist), 0, 1.6f)) / 1.6f, 0.8f, 1.1f);
		scale /= 1.15f;
		transform.localScale = new Vector3(scale, scale, scale);
		float y = scale * 20 - 1;
		var anchored = ((RectTransform) gameObject.GetComponent(typeof(RectTransform))).anchoredPosition;
		anchored.y = y;
		((RectTransform) gameObject.GetComponent(typeof(RectTransform))).anchoredPosition = anchored;
		// Scale drops below 0.9 at roughly dist 23.
		if (scale < 0.9f)
		{
			Color color = ((Image) unlocked.GetComponent(typeof(Image))).color;
			color.a = 0.5f;
			((Image) unlocked.GetComponent(typeof(Image))).color = color;
			shadow.SetActive(false);
		}
		else
		{
			Color color = ((Image) unlocked.GetComponent(typeof(Image))).color;
			color.a = 1;
			((Image) unlocked.GetComponent(typeof(Image))).color = color;
			shadow.SetActive(true);
		}
	}
	
	public virtual void showUnlockStatus()
	{
		bool[] unlocks = new bool[3];
		for (int i = 0; i < 3; i++)
		{
			// A lock shows unless the stored Helmet value is exactly 1.
			unlocks[i] = (PlayerPrefs.GetInt("Helmet" + (i + 1)) == 1);
			@lock[i].SetActive(!unlocks[i]);
		}
	}
	
	public virtual void Main()
	{
	}
}
