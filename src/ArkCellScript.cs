/*
 * Runs one collectible cell in the world. Each frame it spins the cell, measures how far it is
 * from the scooter mesh and shows its shadow once the scooter is near. Within 8 units it credits
 * the wallet and run metrics and deactivates itself through BaseObstacle.free. While the magnet
 * power-up is active it leaves its parent and follows the scooter. OnEnable clears the collected
 * and magnet flags, so each time the object is enabled again it starts fresh.
 */
using System;
using Core;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ArkCellScript : BaseObstacle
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

	public virtual void OnEnable()
	{
		this.shadow.SetActive(false);
		this.magnetised = false;
		this.uiMan = ((UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager)));
		this.drone = this.uiMan.drone.transform.Find("Scooter_Mesh");
		this.soundController = ((SoundController) GameObject.Find("UIManager").GetComponent(typeof(SoundController)));
		this.collected = false;
		this.coinMultiplier = 0;
		this.arkCellsCollected= 0;
	}

	public virtual void Update()
	{
		// Adds 70 degrees per second to the local yaw, so the spin rate does not depend on frame
		// rate.
		float yaw = base.transform.localEulerAngles.y + ((Time.deltaTime * 70f));
		Vector3 localEulerAngles = base.transform.localEulerAngles;
		localEulerAngles.y = yaw;
		base.transform.localEulerAngles = localEulerAngles;
		this.dist = this.drone.position - base.transform.position;
		this.dis = this.dist.magnitude;
		// The activeInHierarchy check means the shadow is placed only once per enable, and only
		// for cells at or below a local height of 10.
		if (this.dis <= 125f && !this.shadow.activeInHierarchy && base.transform.localPosition.y <= 10f)
		{
			this.shadow.SetActive(true);
			Vector3 localPosition = this.shadow.transform.localPosition;
			// A cell exactly at height 10 takes the lower offset of -9.2; any cell below 10 takes
			// -4.2.
			if (base.transform.localPosition.y < 10f)
			{
				localPosition.y = -4.2f;
			}
			else
			{
				localPosition.y = -9.2f;
			}
			this.shadow.transform.localPosition = localPosition;
		}
		// The collected flag stops a second credit on later frames while the object is still in
		// range.
		if (this.dis < 8f && !this.collected)
		{
			this.coinMultiplier = Singleton<Wallet>.Instance.CoinMirror;
			this.collected = true;
			// The reward is CoinMirror doubled while the 2x multiplier is active. For example, a
			// CoinMirror of 3 with 2x active gives 1 * 2 * 3 = 6, added to both the run total and
			// the wallet.
			this.arkCellsCollected = (uint)(1 * ((!Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.TwoXMultiplier].IsActive) ? 1 : 2) * this.coinMultiplier);
			this.coinCollectedFX.SetActive(true);
			Singleton<Metrics>.Instance.OneTimeCoinsCollected += (long)this.arkCellsCollected;
			Singleton<Wallet>.Instance.CoinCount += (long)this.arkCellsCollected;
			Singleton<Metrics>.Instance.CoinsPicked++;
			this.soundController.arkCellCollected();
			this.destroy();
		}
		if (this.magnetised)
		{
			// Once magnetised, the cell eases toward the scooter every frame with a 0.15 s
			// smoothing time; coinvelo carries SmoothDamp's velocity between frames.
			base.transform.position = Vector3.SmoothDamp(base.transform.position, this.drone.position, ref this.coinvelo, 0.15f);
		}
		else if (this.dis < 90f && !this.magnetised && Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.Magnet].IsActive)
		{
			this.magnetised = true;
			// Clearing the parent keeps the cell from moving with its old parent while it homes in
			// on the scooter.
			base.transform.parent = null;
		}
		// Cells that pass behind z = -90 are removed without being collected.
		if (base.transform.position.z < -90f)
		{
			this.destroy();
		}
	}

	public virtual void destroy()
	{
		this.shadow.SetActive(false);
		this.free();
	}
}
