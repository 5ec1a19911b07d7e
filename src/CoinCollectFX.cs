/*
 * Plays for maxTime seconds after each activation and then deactivates its own GameObject;
 * OnEnable zeroes time so a reused instance runs the full span again.
 */
using System;
using UnityEngine;

[Serializable]
public class CoinCollectFX : MonoBehaviour
{
	public int uvAnimationTileX;

	public int uvAnimationTileY;

	public int framesPerSecond = 24;

	public float time;

	public Renderer ren;

	public int index;

	public Vector2 size;

	public Vector2 offset;

	public int maxIndex;

	public float maxTime;

	public void OnEnable()
	{
		time = 0f;
		index = 0;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		time += Time.deltaTime;
		if (!(time < maxTime))
		{
			gameObject.SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
