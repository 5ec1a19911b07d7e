using UnityEngine;

namespace Core
{
	/// <summary>
	/// A timed power-up. It runs from Activate until Deactivate, or until ElapsedTime (game time,
	/// ticked by PowerUpManager) reaches Duration. The upgrade level lives in PlayerPrefs and picks
	/// the duration.
	/// </summary>
	public class PowerUp
	{
		public delegate void Actions(Core.PowerUp p);

		public event Actions OnActivate;

		public event Actions OnDeactivate;

		/// <summary>
		/// Coins to go from level i to level i + 1.
		/// </summary>
		private static readonly int[] upgradeCosts = new int[] { 250, 500, 1000, 2000, 4000, 8000 };

		private readonly string levelKey;

		/// <summary>
		/// Seconds per upgrade level; levels past the end keep the last value.
		/// </summary>
		private readonly float[] durations;

		public PowerUp(string name, float[] durations)
		{
			levelKey = name + "UpgradeLevel";
			this.durations = durations;
		}

		public bool IsActive { get; private set; }

		public float ElapsedTime { get; private set; }

		public int CurrentUpgradeLevel
		{
			get { return PlayerPrefs.GetInt(levelKey, 0); }
		}

		public float Duration
		{
			get { return durations[System.Math.Min(CurrentUpgradeLevel, durations.Length - 1)]; }
		}

		public virtual int NextUpgradeCost()
		{
			return upgradeCosts[System.Math.Min(CurrentUpgradeLevel, upgradeCosts.Length - 1)];
		}

		/// <summary>
		/// Pays the cost from the wallet first; if the wallet throws, the level stays.
		/// </summary>
		public virtual void UpgradeToNextLevel()
		{
			Wallet wallet = Singleton<Wallet>.Instance;
			wallet.CoinCount = wallet.CoinCount - NextUpgradeCost();
			PlayerPrefs.SetInt(levelKey, CurrentUpgradeLevel + 1);
		}

		/// <summary>
		/// An active power-up is left running as it is, so its meter keeps timing one activation.
		/// </summary>
		public virtual void Activate()
		{
			if (IsActive)
				return;
			IsActive = true;
			ElapsedTime = 0;
			if (OnActivate != null)
				OnActivate(this);
		}

		/// <summary>
		/// Raises OnDeactivate even when the power-up is not running: a revive deactivates the
		/// head start so that roadManager puts the level's speed back.
		/// </summary>
		public virtual void Deactivate()
		{
			IsActive = false;
			if (OnDeactivate != null)
				OnDeactivate(this);
		}

		public virtual void Tick(float deltaTime)
		{
			if (!IsActive)
				return;
			ElapsedTime += deltaTime;
			if (ElapsedTime >= Duration)
				Deactivate();
		}
	}
}
