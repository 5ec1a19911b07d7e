/*
 * A BaseObstacle whose DestroyObject only calls base.free(); its OnEnable does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class tree : BaseObstacle {
    SoundController soundController;
    Transform treelocation;
    public bool isPillar;

    public virtual void OnEnable() {
    }

    public virtual void DestroyObject() => base.free();
}
