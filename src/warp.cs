/*
 * Destroy here only deactivates the GameObject and does not call Object.Destroy.
 */
using System;
using UnityEngine;

[Serializable]
public class warp : MonoBehaviour {
    public virtual void Start() {
    }

    public virtual void Destroy() => gameObject.SetActive(false);
}
