/*
 * Flies a UI coin icon toward the on-screen coin counter. For a quarter of a second it eases the
 * icon's position toward the counter and shrinks it from 100 to 50 units. It then sets the counter
 * text's coinAdded animator flag and hides itself. OnEnable looks up the counter, its text width
 * and its animator by scene path, and resets the timer and size.
 */
using System;
using UnityEngine;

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
		((RectTransform)transform.GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(100f, 100f);
		coinImage = GameObject.Find("GameScreen/Panel/CoinCount").transform;
		textWidth = ((RectTransform)GameObject.Find("GameScreen/Panel/CoinCount/Text").GetComponent(typeof(RectTransform))).sizeDelta.x;
		anim = (Animator)GameObject.Find("GameScreen/Panel/CoinCount/Text").GetComponent(typeof(Animator));
	}

	public virtual void Update1()
	{
		time += Time.deltaTime;
		// The x target is the counter's x plus 150 minus the text width. For example, with the
		// counter at x 200 and a text width of 60, the target is 290, so wider text pulls the icon
		// further left.
		if (time < 0.25f)
		{
			float x = Mathf.SmoothDamp(((RectTransform)transform.GetComponent(typeof(RectTransform))).anchoredPosition.x, ((RectTransform)coinImage.GetComponent(typeof(RectTransform))).anchoredPosition.x + 150 - textWidth, ref velox, 0.065f);
			Vector2 anchoredX = ((RectTransform)transform.GetComponent(typeof(RectTransform))).anchoredPosition;
			anchoredX.x = x;
			((RectTransform)transform.GetComponent(typeof(RectTransform))).anchoredPosition = anchoredX;
			float y = Mathf.SmoothDamp(((RectTransform)transform.GetComponent(typeof(RectTransform))).anchoredPosition.y, ((RectTransform)coinImage.GetComponent(typeof(RectTransform))).anchoredPosition.y, ref veloy, 0.1f);
			Vector2 anchoredY = ((RectTransform)transform.GetComponent(typeof(RectTransform))).anchoredPosition;
			anchoredY.y = y;
			((RectTransform)transform.GetComponent(typeof(RectTransform))).anchoredPosition = anchoredY;
			((RectTransform)transform.GetComponent(typeof(RectTransform))).sizeDelta = Vector2.Lerp(((RectTransform)transform.GetComponent(typeof(RectTransform))).sizeDelta, new Vector2(50f, 50f), time * 2);
		}
		else
		{
			// CoinCollectionScore.EndCoinAdded sets this flag back to false.
			anim.SetBool("coinAdded", true);
			gameObject.SetActive(false);
		}
	}
}
