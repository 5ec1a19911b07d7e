/*
 * A one-shot effect that picks a random Variation when enabled and hides itself once maxTime
 * seconds have passed.
 */
using UnityEngine;

[System.Serializable]
public class PowerupCollectFX : MonoBehaviour
{
	public  int uvAnimationTileX;

	public  int uvAnimationTileY;

	public  int framesPerSecond;

	public  float time;

	public  Renderer ren;

	public  int index;

	public  Vector2 size;

	public  Vector2 offset;

	public  int maxIndex;

	public  float maxTime;

	public  int rand;

	public  Animator anim;

	public PowerupCollectFX()
	{
		framesPerSecond = 24;
	}

	public virtual void OnEnable()
	{
		time = 0;
		index = 0;
		// Integer Random.Range excludes its maximum, so Variation is 0, 1 or 2.
		rand = UnityEngine.Random.Range(0, 3);
		anim.SetInteger("Variation", rand);
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Time is reset in OnEnable, so each reuse runs for the full maxTime.
		time += Time.deltaTime;
		if (time < maxTime)
			return;
		gameObject.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
