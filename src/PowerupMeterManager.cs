/*
 * Shows countdown meters for the magnet and shield power-ups and swaps helmet and hair models
 * while the shield is on. Each frame Update polls PowerUpManager and passes each power-up's active
 * flag, duration and elapsed time to handleProgressBar. handleProgressBar shows or hides the meter
 * and drives its fill from a PowerupMeterMetadata record. Awake must run before the first Update,
 * because it creates the records at indices 2 and 3 that handleProgressBar casts. The shield's
 * activate and deactivate events drive the helmet handlers separately from the meters.
 */
using UnityEngine;
using UnityScript.Lang;
using Core;

[System.Serializable]
internal class PowerupMeterMetadata
{
	public  GameObject meter;
	public  Transform clockTimer;
	public  float duration;
	public  float timeDelta;
	public  float lerpFactor;
	public  float time;
	public  float countdown;

	public PowerupMeterMetadata(GameObject nMeter)
	{
		meter = nMeter;
		// The meter must have a child named CountdownImage with an Image on it, because resetData
		// and handleProgressBar set that Image's fill.
		clockTimer = meter.transform.Find("CountdownImage");
	}

	/// <summary>
	/// Called every frame while the meter is hidden, so the next activation starts with duration 0,
	/// which forces a fresh latch, and with a full image.
	/// </summary>
	public virtual void resetData()
	{
		duration = 0;
		timeDelta = 0;
		lerpFactor = 0;
		time = 0;
		countdown = 0;
		((UnityEngine.UI.Image)clockTimer.GetComponent(typeof(UnityEngine.UI.Image))).fillAmount = 1;
	}
}

[System.Serializable]
public class PowerupMeterManager : MonoBehaviour
{
	public  GameObject meterShield;

	public  GameObject meterMagnet;

	/// <summary>
	/// These indices key powerupMeterValues; entries 0 and 1 are never filled.
	/// </summary>
	private int METER_SHIELD;

	private int METER_MAGNET;

	private UiManager uiManager;

	private bool updatePowerupTimes;

	/// <summary>
	/// Keyed by METER_SHIELD and METER_MAGNET. Each entry holds a PowerupMeterMetadata that
	/// handleProgressBar reads back with a cast.
	/// </summary>
	private Array powerupMeterValues;

	private float duration;

	private float currTime;

	public PowerupMeterManager()
	{
		METER_SHIELD = 2;
		METER_MAGNET = 3;
		updatePowerupTimes = true;
		powerupMeterValues = new Array();
	}

	public virtual void Awake()
	{
		powerupMeterValues[METER_SHIELD] = new PowerupMeterMetadata(meterShield);
		powerupMeterValues[METER_MAGNET] = new PowerupMeterMetadata(meterMagnet);
		// The handlers are added in Awake and never removed, so they stay attached as long as the
		// power-up objects live.
		Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.Shield].OnDeactivate += new Core.PowerUp.Actions(HandleOnDeactivateShield);
		Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.Shield].OnActivate += new Core.PowerUp.Actions(HandleOnActivateShield);
	}

	/// <summary>
	/// Finds every object tagged Helmet and turns on the child model for the selected helmet ID.
	/// Every such object needs that named child, or Find returns null and SetActive throws.
	/// </summary>
	public virtual void HandleOnActivateShield(Core.PowerUp helmetPowerUp)
	{
		int ID = Singleton<HelmetManager>.Instance.SelectedHelmet.ID;
		GameObject[] helmets;
		// Helmet IDs 0, 1 and 2 each map to a child model; any other ID shows no helmet but still
		// hides hair.
		if (ID == 1)
		{
			helmets = GameObject.FindGameObjectsWithTag("Helmet");
			foreach (GameObject helmet in helmets)
			{
				Transform helmetPart = helmet.transform.Find("Helmet_Army");
				helmetPart.gameObject.SetActive(true);
			}
		}
		if (ID == 0)
		{
			helmets = GameObject.FindGameObjectsWithTag("Helmet");
			foreach (GameObject helmet in helmets)
			{
				Transform helmetPart = helmet.transform.Find("Helmet_USA");
				helmetPart.gameObject.SetActive(true);
			}
		}
		if (ID == 2)
		{
			helmets = GameObject.FindGameObjectsWithTag("Helmet");
			foreach (GameObject helmet in helmets)
			{
				Transform helmetPart = helmet.transform.Find("Helmet_PinkFlower");
				helmetPart.gameObject.SetActive(true);
			}
		}
		// Every object tagged Hair is hidden by scaling it to zero.
		helmets = GameObject.FindGameObjectsWithTag("Hair");
		foreach (GameObject hair in helmets)
			hair.transform.localScale = new Vector3(0, 0, 0);
	}

	/// <summary>
	/// Mirrors the activate handler. It turns off the same helmet child and sets hair back to a
	/// scale of exactly 1, not to whatever scale the hair had before.
	/// </summary>
	public virtual void HandleOnDeactivateShield(Core.PowerUp helmetPowerUp)
	{
		int ID = Singleton<HelmetManager>.Instance.SelectedHelmet.ID;
		GameObject[] helmets;
		if (ID == 1)
		{
			helmets = GameObject.FindGameObjectsWithTag("Helmet");
			foreach (GameObject helmet in helmets)
			{
				Transform helmetPart = helmet.transform.Find("Helmet_Army");
				helmetPart.gameObject.SetActive(false);
			}
		}
		if (ID == 0)
		{
			helmets = GameObject.FindGameObjectsWithTag("Helmet");
			foreach (GameObject helmet in helmets)
			{
				Transform helmetPart = helmet.transform.Find("Helmet_USA");
				helmetPart.gameObject.SetActive(false);
			}
		}
		if (ID == 2)
		{
			helmets = GameObject.FindGameObjectsWithTag("Helmet");
			foreach (GameObject helmet in helmets)
			{
				Transform helmetPart = helmet.transform.Find("Helmet_PinkFlower");
				helmetPart.gameObject.SetActive(false);
			}
		}
		helmets = GameObject.FindGameObjectsWithTag("Hair");
		foreach (GameObject hair in helmets)
			hair.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public virtual void OnEnable()
	{
		uiManager = (UiManager)GameObject.Find("UIManager").GetComponent("UiManager");
	}

	public virtual void Update()
	{
		// Meters update only while the game screen or main screen is active; on other screens they
		// keep their last visibility and fill.
		if (uiManager.gameScreen.activeInHierarchy || uiManager.mainScreen.activeInHierarchy)
		{
			if (updatePowerupTimes)
				updatePowerupTimes = false;
			handleProgressBar(METER_MAGNET, Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.Magnet].IsActive, Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.Magnet].Duration, Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.Magnet].ElapsedTime);
			handleProgressBar(METER_SHIELD, Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.Shield].IsActive, Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.Shield].Duration, Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.Shield].ElapsedTime);
			// SkyDrive takes precedence over HeadStart. If neither is active, duration and
			// currTime keep the values from the last frame in which one was.
			if (Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.SkyDrive].IsActive)
			{
				duration = Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.SkyDrive].Duration;
				currTime = Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.SkyDrive].ElapsedTime;
			}
			else
			{
				if (Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.HeadStart].IsActive)
				{
					duration = Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.HeadStart].Duration;
					currTime = Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.HeadStart].ElapsedTime;
				}
			}
		}
		else
			updatePowerupTimes = true;
	}

	/// <summary>
	/// The meterId must be METER_SHIELD or METER_MAGNET, because only those entries exist.
	/// </summary>
	private void handleProgressBar(int meterId, bool active, float duration, float timeDelta)
	{
		PowerupMeterMetadata metaData = (PowerupMeterMetadata)powerupMeterValues[meterId];
		// SetActive is called only on a state change, not every frame.
		if (active && !metaData.meter.activeInHierarchy)
			metaData.meter.SetActive(active);
		else
		{
			if (metaData.meter.activeInHierarchy && !active)
				metaData.meter.SetActive(active);
		}
		if (metaData.meter.activeInHierarchy)
		{
			// Duration is latched once per activation; resetData sets it back to 0 when the meter
			// hides, so the next activation reads a fresh value.
			if (metaData.duration <= 0)
			{
				metaData.duration = duration;
				// Also guards the division below: a duration of 0 here would give an infinite or
				// NaN fill.
				metaData.lerpFactor = 1 / metaData.duration;
			}
			// Time accumulates only while the meter is visible. Past the duration the countdown
			// goes negative; e.g. duration 10 at 12 s gives -0.2, which the Image clamps to an
			// empty fill.
			metaData.time = metaData.time + Time.deltaTime;
			// The fill counts down from local frame time, not the passed elapsed time; e.g.
			// duration 10 after 4 s gives 0.6.
			metaData.countdown = (metaData.duration - metaData.time) / metaData.duration;
			((UnityEngine.UI.Image)metaData.clockTimer.GetComponent(typeof(UnityEngine.UI.Image))).fillAmount = metaData.countdown;
			// The passed elapsed time is only recorded here. resetData zeroes it when the meter
			// hides.
			metaData.timeDelta = timeDelta;
		}
		else
			metaData.resetData();
	}

	public virtual void Main()
	{
	}
}
