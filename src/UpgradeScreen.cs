/*
 * Runs the power-up upgrade screen. It logs an analytics event on open and for each navigation
 * click. Every frame, Update reads each power-up's level from PowerUpManager, lights that many
 * level indicators, and shows either the next cost or "FULL" once the inspector maximum is
 * reached. The upgrade handlers compare Wallet coins to that cost, then either upgrade and notify
 * MissionManager or show the not-enough-coins panel. Coin and heart labels refresh through Wallet
 * change events.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeScreen : MonoBehaviour {

	/// <summary>
	/// Shown when an upgrade is clicked without enough coins; nothing here hides it again.
	/// </summary>
	public GameObject NotEnoughCoins;
	/// <summary>
	/// Indexed from zero by upgrade level, so it must have at least as many entries as the magnet
	/// level can reach, or Update throws.
	/// </summary>
	public GameObject[] magnetLvl;										// where to put lvl ups

	public GameObject[] helmetLvl;										// where to put lvl ups

	public GameObject[] skydriveLvl;									// where to put lvl ups

	public Text magnetUpCost;
	public Text helmetUpCost;
	public Text skydriveUpCost;
	public Text coinCount;
	public Text heartCount;
	/// <summary>
	/// Update compares the current level to this with "&lt;", so a level equal to it shows "FULL"
	/// and disables the button.
	/// </summary>
	public int maxHelmetUpLvl;						// set in inspector. not blockable
	public int maxMagnetUpLvl;
	public int maxSkydriveUpLvl;

	//button 
	public GameObject magnetUpButton;
	public GameObject helmetUpButton;
	public GameObject skydriveUpButton;
	//button images
	public GameObject magnetUpBtnImg;
	public GameObject helmetUpBtnImg;
	public GameObject skydriveUpBtnImg;

		/// <summary>
		/// Runs each time the screen object becomes active, so reopening the screen logs the event
		/// again.
		/// </summary>
		void OnEnable () {
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Events:UI Flows:Upgrades:Flows:UI_Upgrades", 1);
		}

		public void OnHomeClicked() {
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Events:UI Flows:Upgrades:Flows:UI_Upgrades_MainMenu", 1);
		}

		public void OnBazaarClicked() {
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Events:UI Flows:Upgrades:Flows:UI_Upgrades_Bazaar", 1);
		}

		public void OnMeClicked() {
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Events:UI Flows:Upgrades:Flows:UI_Upgrades_Characters", 1);
		}

	void Start () {
		// Subscribed in Start and removed in OnDestroy.
		Wallet.OnCoinCountChanged += OnWalletCoinCountChanged;
		Wallet.OnHeartCountChanged += OnWalletHeartCountChanged;

		// Fills both labels once at startup, because the events only fire on later changes.
		OnWalletHeartCountChanged ();
		OnWalletCoinCountChanged ();
	}

	void OnDestroy () {
		Wallet.OnCoinCountChanged -= OnWalletCoinCountChanged;
		Wallet.OnHeartCountChanged -= OnWalletHeartCountChanged;
	}

	/// <summary>
	/// Polls state every frame instead of reacting to events, so upgrades made anywhere show up on
	/// the next frame.
	/// </summary>
	void Update () {
		
		// update level display's
		for (int i = 0; i < PowerUpManager.Instance[PowerUpManager.Instance.Magnet].CurrentUpgradeLevel; ++i) {
			magnetLvl [i].SetActive (true); // set all that young levels on on :D
		}

		for (int i = 0; i < PowerUpManager.Instance[PowerUpManager.Instance.Shield].CurrentUpgradeLevel; ++i) {
			helmetLvl [i].SetActive (true); // set all that young levels on on :D
		}

		for (int i = 0; i < PowerUpManager.Instance[PowerUpManager.Instance.SkyDrive].CurrentUpgradeLevel; ++i) {
			skydriveLvl [i].SetActive (true); // set all that young levels on on :D
		}

		// stop upgrading at max level
		if (PowerUpManager.Instance [PowerUpManager.Instance.Magnet].CurrentUpgradeLevel < maxMagnetUpLvl) {
			magnetUpButton.gameObject.GetComponent<Button>().interactable = true;
			magnetUpCost.text = PowerUpManager.Instance [PowerUpManager.Instance.Magnet].NextUpgradeCost ().ToString ();
			magnetUpCost.fontSize = 24;
			magnetUpBtnImg.SetActive (true);
		} else {
			magnetUpButton.gameObject.GetComponent<Button>().interactable = false;
			magnetUpCost.transform.localPosition = new Vector3(18f,0,0);
			magnetUpCost.text = "FULL";
			magnetUpCost.fontSize = 11;
			magnetUpBtnImg.SetActive (false);
		}

		if (PowerUpManager.Instance [PowerUpManager.Instance.Shield].CurrentUpgradeLevel < maxHelmetUpLvl) {
			helmetUpCost.text = PowerUpManager.Instance [PowerUpManager.Instance.Shield].NextUpgradeCost ().ToString ();
			helmetUpButton.gameObject.GetComponent<Button>().interactable = true;
			helmetUpCost.fontSize = 24;
			helmetUpBtnImg.SetActive (true);
		} else {
			helmetUpButton.gameObject.GetComponent<Button>().interactable = false;
			helmetUpCost.transform.localPosition = new Vector3(18f,0,0);
			helmetUpCost.text = "FULL";
			helmetUpCost.fontSize = 11;
			helmetUpBtnImg.SetActive (false);
		}

		if (PowerUpManager.Instance [PowerUpManager.Instance.SkyDrive].CurrentUpgradeLevel < maxSkydriveUpLvl) {
			skydriveUpCost.text = PowerUpManager.Instance [PowerUpManager.Instance.SkyDrive].NextUpgradeCost ().ToString ();
			skydriveUpButton.gameObject.GetComponent<Button>().interactable = true;
			skydriveUpCost.fontSize = 24;
			skydriveUpBtnImg.SetActive (true);
		} else {
			skydriveUpButton.gameObject.GetComponent<Button>().interactable = false;
			skydriveUpCost.transform.localPosition = new Vector3(18f,0,0);
			skydriveUpCost.text = "FULL";
			skydriveUpCost.fontSize = 11;
			skydriveUpBtnImg.SetActive (false);
		}

	}

	/// <summary>
	/// The level is read before upgrading, so at level 2 the event is "Upgrade_Magnet_2_3" on
	/// success or "Upgrade_Magnet_2_3_NER" on failure.
	/// </summary>
	public void onUpgradeMagnetButtonClicked() {
				int lvl = PowerUpManager.Instance [PowerUpManager.Instance.Magnet].CurrentUpgradeLevel;
				// Holding exactly the cost is enough; fewer coins log the _NER event.
				if (Wallet.Instance.CoinCount >= PowerUpManager.Instance [PowerUpManager.Instance.Magnet].NextUpgradeCost ()) {
						GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Events:UI Flows:Upgrades:Events:Upgrade_Magnet_" + lvl + "_" + (lvl + 1), 1);
						PowerUpManager.Instance [PowerUpManager.Instance.Magnet].UpgradeToNextLevel ();
						MissionManager.Instance.MagnetUpgraded ();
				} else {
						GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Events:UI Flows:Upgrades:Events:Upgrade_Magnet_" + lvl + "_" + (lvl + 1) + "_NER", 1);
						NotEnoughCoins.SetActive (true);
				}
		}

	/// <summary>
	/// Same flow as the magnet handler, applied to the Shield power-up and logged under the
	/// "Helmet" name.
	/// </summary>
	public void onUpgradeHelmetButtonClicked() {
				int lvl = PowerUpManager.Instance [PowerUpManager.Instance.Shield].CurrentUpgradeLevel;
				if (Wallet.Instance.CoinCount >= PowerUpManager.Instance [PowerUpManager.Instance.Shield].NextUpgradeCost ()) {
					
						GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Events:UI Flows:Upgrades:Events:Upgrade_Helmet_" + lvl + "_" + (lvl + 1), 1);
						PowerUpManager.Instance [PowerUpManager.Instance.Shield].UpgradeToNextLevel ();
						MissionManager.Instance.HelmetsUpgraded ();
				} else {
						GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Events:UI Flows:Upgrades:Events:Upgrade_Helmet_" + lvl + "_" + (lvl + 1) + "_NER", 1);
						NotEnoughCoins.SetActive (true);
				}
		}

		/// <summary>
		/// Upgrades the SkyDrive power-up, but logs and reports it to MissionManager under the
		/// "FlyOver" name.
		/// </summary>
		public void onUpgradeSkydriveButtonClicked() {
				int lvl = PowerUpManager.Instance [PowerUpManager.Instance.SkyDrive].CurrentUpgradeLevel;
				if (Wallet.Instance.CoinCount >= PowerUpManager.Instance [PowerUpManager.Instance.SkyDrive].NextUpgradeCost ()) {
						GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Events:UI Flows:Upgrades:Events:Upgrade_FlyOver_" + lvl + "_" + (lvl+1), 1);
						PowerUpManager.Instance [PowerUpManager.Instance.SkyDrive].UpgradeToNextLevel ();
						MissionManager.Instance.FlyOverUpgraded ();
				} else {
						GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Events:UI Flows:Upgrades:Events:Upgrade_FlyOver_" + lvl + "_" + (lvl+1) + "_NER", 1);
						NotEnoughCoins.SetActive (true);
				}
		}

		/// <summary>
		/// Subscribed to Wallet.OnHeartCountChanged in Start, and called once there to set the
		/// first value.
		/// </summary>
		private void OnWalletHeartCountChanged() {
		heartCount.text = Wallet.Instance.HeartCount.ToString();
	}

	private void OnWalletCoinCountChanged() {
		coinCount.text = Wallet.Instance.CoinCount.ToString();
	}
}
