using System;
using UnityEngine;

/// <summary>
/// The player's balances: coins, hearts, helmets and head starts. They live in PlayerPrefs, so a
/// new start finds them again. Setting a balance below zero throws and leaves it unchanged;
/// callers catch that as "not enough".
/// </summary>
public class Wallet : Core.Singleton<Wallet>
{
	public delegate void BalanceChanged();

	public static event BalanceChanged OnCoinCountChanged;

	public static event BalanceChanged OnHeartCountChanged;

	public long CoinCount
	{
		get { return long.Parse(PlayerPrefs.GetString("walletCoins", "0")); }
		set
		{
			long old = CoinCount;
			checkBalance(value);
			PlayerPrefs.SetString("walletCoins", value.ToString());
			if (value != old && OnCoinCountChanged != null)
				OnCoinCountChanged();
		}
	}

	public int HeartCount
	{
		get { return PlayerPrefs.GetInt("walletHearts", 0); }
		set
		{
			int old = HeartCount;
			checkBalance(value);
			PlayerPrefs.SetInt("walletHearts", value);
			if (value != old && OnHeartCountChanged != null)
				OnHeartCountChanged();
		}
	}

	public int HelmetCount
	{
		get { return PlayerPrefs.GetInt("walletHelmets", 0); }
		set
		{
			checkBalance(value);
			PlayerPrefs.SetInt("walletHelmets", value);
		}
	}

	public int HeadStartCount
	{
		get { return PlayerPrefs.GetInt("walletHeadStarts", 0); }
		set
		{
			checkBalance(value);
			PlayerPrefs.SetInt("walletHeadStarts", value);
		}
	}

	/// <summary>
	/// Multiplier on the value of every collected energy cell.
	/// </summary>
	public int CoinMirror
	{
		get { return 1; }
	}

	private static void checkBalance(long value)
	{
		if (value < 0)
			throw new InvalidOperationException("Not enough in the wallet: the balance would be " + value);
	}
}
