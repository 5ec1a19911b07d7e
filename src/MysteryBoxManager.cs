using UnityEngine;

/// <summary>
/// Mystery boxes picked up in a run stay closed until the scoreboard opens them all in a chain,
/// each paying its gift into the wallet. The closed boxes' gifts are kept in prefs.
/// </summary>
public class MysteryBoxManager : Core.Singleton<MysteryBoxManager>
{
	public class Gift
	{
		public long coins;

		public int hearts;

		public Gift(long coins, int hearts)
		{
			this.coins = coins;
			this.hearts = hearts;
		}
	}

	const string PREF_COINS = "mysteryBoxCoins";
	const string PREF_HEARTS = "mysteryBoxHearts";

	Gift[] gifts = new Gift[] {
		new Gift(100, 0),
		new Gift(250, 0),
		new Gift(500, 0),
		new Gift(0, 1)
	};

	public virtual Gift GetFreeGift()
	{
		return gifts[Random.Range(0, gifts.Length)];
	}

	public virtual void AddAMysteryBox(Gift gift)
	{
		PlayerPrefs.SetInt(PREF_COINS, PlayerPrefs.GetInt(PREF_COINS) + (int)gift.coins);
		PlayerPrefs.SetInt(PREF_HEARTS, PlayerPrefs.GetInt(PREF_HEARTS) + gift.hearts);
	}

	public virtual void TriggerMysteryBoxChainReaction()
	{
		int coins = PlayerPrefs.GetInt(PREF_COINS);
		int hearts = PlayerPrefs.GetInt(PREF_HEARTS);
		if (coins == 0 && hearts == 0)
			return;
		Wallet wallet = Core.Singleton<Wallet>.Instance;
		wallet.CoinCount = wallet.CoinCount + coins;
		wallet.HeartCount = wallet.HeartCount + hearts;
		PlayerPrefs.SetInt(PREF_COINS, 0);
		PlayerPrefs.SetInt(PREF_HEARTS, 0);
	}
}
