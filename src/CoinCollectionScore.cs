/*
 * Clears the coinAdded animator flag that ArkTwoD sets, so the coin counter animation can be
 * triggered again.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CoinCollectionScore : MonoBehaviour
{
	public virtual void EndCoinAdded()
	{
		((Animator)gameObject.GetComponent(typeof(Animator))).SetBool("coinAdded", false);
	}
}
