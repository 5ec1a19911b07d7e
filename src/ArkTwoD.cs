using System;
using UnityEngine;

/// <summary>
/// Fly-to-counter effect: the icon starts at 100x100 and drifts into the coin counter's text, then
/// hides itself and pulses the counter.
/// </summary>
[System.Serializable]
public class ArkTwoD : MonoBehaviour
{
	public float time;

	public float velox;

	public float veloy;

	public Transform coinImage;

	public float textWidth;

	public Animator anim;

	public virtual void OnEnable()
	{
		time = 0;
		((RectTransform)((Component)transform).GetComponent(typeof(RectTransform))).sizeDelta = new Vector2((float)100, (float)100);
		coinImage = GameObject.Find("GameScreen/Panel/CoinCount").transform;
		textWidth = ((RectTransform)GameObject.Find("GameScreen/Panel/CoinCount/Text").GetComponent(typeof(RectTransform))).sizeDelta.x;
		anim = (Animator)GameObject.Find("GameScreen/Panel/CoinCount/Text").GetComponent(typeof(Animator));
	}

	/// <summary>
	/// Named Update1, so Unity does not call it each frame; some other code has to drive it for the
	/// effect to move.
	/// </summary>
	public virtual void Update1()
	{
		time += Time.deltaTime;
		// The flight lasts a quarter second of accumulated deltaTime; the first frame past that
		// triggers the counter animation and disables this object.
		if (time < 0.25f)
		{
			// The x target is offset by 150 minus the text width, so a wider counter text moves
			// the landing point left.
			float b = Mathf.SmoothDamp(((RectTransform)((Component)transform).GetComponent(typeof(RectTransform))).anchoredPosition.x, ((RectTransform)((Component)coinImage).GetComponent(typeof(RectTransform))).anchoredPosition.x + 150 - textWidth, ref velox, 0.065f);
			Vector2 a = ((RectTransform)((Component)transform).GetComponent(typeof(RectTransform))).anchoredPosition;
			a.x = b;
			((RectTransform)((Component)transform).GetComponent(typeof(RectTransform))).anchoredPosition = a;
			float b2 = Mathf.SmoothDamp(((RectTransform)((Component)transform).GetComponent(typeof(RectTransform))).anchoredPosition.y, ((RectTransform)((Component)coinImage).GetComponent(typeof(RectTransform))).anchoredPosition.y, ref veloy, 0.1f);
			Vector2 a2 = ((RectTransform)((Component)transform).GetComponent(typeof(RectTransform))).anchoredPosition;
			a2.y = b2;
			((RectTransform)((Component)transform).GetComponent(typeof(RectTransform))).anchoredPosition = a2;
			((RectTransform)((Component)transform).GetComponent(typeof(RectTransform))).sizeDelta = Vector2.Lerp(((RectTransform)((Component)transform).GetComponent(typeof(RectTransform))).sizeDelta, new Vector2((float)50, (float)50), time * 2);
		}
		else
		{
			anim.SetBool("coinAdded", true);
			((Component)this).gameObject.SetActive(false);
		}
	}
}
