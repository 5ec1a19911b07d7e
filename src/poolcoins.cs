/*
 * Holds a list of pooled coin objects; a coin counts as free, and so reusable, when it is inactive
 * in the hierarchy.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class poolcoins : MonoBehaviour
{
	public GameObject coinPrefab;
	public System.Collections.Generic.List<GameObject> fruitPool = new System.Collections.Generic.List<GameObject>();
	public int count;
	public bool coinfree;
	
	public virtual bool IsCoinFree(GameObject coin)
	{
		return !coin.activeInHierarchy;
	}
	
	public virtual void Main()
	{
	}
}
