/*
 * A mystery box pickup driven by its distance to the drone. Within 125 units it shows its shadow.
 * Within 8 units it is collected once: it adds the manager's free gift as a mystery box, plays the
 * shared pickup effect and frees itself. It also frees itself below world z -90. OnEnable re-finds
 * the drone and the sound controller and clears the collected flag for reuse.
 */
using System;
using UnityEngine;

[Serializable]
public class MysteryBoxCollectable : BaseObstacle
{
	public Transform drone;

	public Vector3 dist;

	public Vector3 disnorm;

	public float dis;

	public float ty;

	public float timea;

	public bool magnetised;

	public Vector3 coinvelo;

	public UiManager uiMan;

	public GameObject coinCollectedFX;

	public GameScreen gameScreen;

	public GameObject shadow;

	private SoundController soundController;

	private bool collected;

	public int coinMultiplier;

	public ulong arkCellsCollected;

	public GameObject powerupCollectFX;

	public void OnEnable()
	{
		shadow.SetActive(false);
		magnetised = false;
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = uiMan.drone.transform.Find("Scooter_Mesh");
		soundController = (SoundController)GameObject.Find("UIManager").GetComponent(typeof(SoundController));
		collected = false;
		coinMultiplier = 0;
		arkCellsCollected = 0L;
		powerupCollectFX = ((collision)GameObject.Find("Collider_Objects/DroneFrontCollider").GetComponent(typeof(collision))).powerupCollectFX;
	}

	public virtual void Update()
	{
		dist = drone.transform.position - gameObject.transform.position;
		dis = dist.magnitude;
		// The shadow sits at -4.2 for pickups below local y 10; exactly 10 gives -9.2, and higher
		// pickups get no shadow.
		if (!(dis > 125f) && !shadow.activeInHierarchy && !(gameObject.transform.localPosition.y > 10f))
		{
			shadow.SetActive(true);
			if (gameObject.transform.localPosition.y < 10f)
			{
				Vector3 localPosition = this.shadow.transform.localPosition;
				localPosition.y = -4.2f;
				this.shadow.transform.localPosition = localPosition;
			}
			else
			{
				Vector3 localPosition = this.shadow.transform.localPosition;
				localPosition.y = -9.2f;
				this.shadow.transform.localPosition = localPosition;
			}
		}
		if (!(dis >= 8f) && !collected)
		{
			collected = true;
			// GetFreeGift's result goes straight to AddAMysteryBox; collected is set first, so
			// this happens only once per activation.
			Core.Singleton<MysteryBoxManager>.Instance.AddAMysteryBox(Core.Singleton<MysteryBoxManager>.Instance.GetFreeGift());
			soundController.arkCellCollected();
			powerupCollectFX.SetActive(true);
			destroy();
		}
		if (gameObject.transform.position.z >= -90f)
		{
			return;
		}
		destroy();
	}

	public virtual void destroy()
	{
		shadow.SetActive(false);
		free();
	}
}
