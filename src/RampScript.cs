/*
 * A ramp obstacle that returns itself to the pool once it passes behind a z threshold.
 */
using UnityEngine;

[System.Serializable]
public class RampScript : BaseObstacle
{
	private obstacleManager obsManager;

	private roadManager roadMgr;

	private float rampLength;

	public RampScript()
	{
		rampLength = -1;
	}

	[System.NonSerialized]
	public static float RAMP_LENGTH = -1f;

	public virtual void Update()
	{
		// With rampLength at -1 the threshold is -1 * -1.75 = 1.75, so the ramp is freed once its
		// z drops below 1.75.
		if (transform.position.z < rampLength * -1.75f) destroy();
	}

	public virtual void destroy()
	{
		free();
	}
}
