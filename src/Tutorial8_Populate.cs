/*
 * On enable, places up to three pooled hearts at height 5, one per lane, parented to this section.
 */
using System;
using UnityEngine;

[Serializable]
public class Tutorial8_Populate : MonoBehaviour {
    public obstacleManager oM;
    public GameObject heart;
    public int lorryRandom;

    public virtual void OnEnable() {
        oM = (obstacleManager) GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
        fillObstacle();
    }

    public virtual void fillObstacle() {
        for (int i = 0; i < 3; i++) {
            heart = oM.getFreeHeart();
            if (heart) {
                heart.transform.parent = transform;
                // i = 0, 1, 2 gives x = -18, 0, 18 and z = 160, 162, 164, with rotation reset to
                // zero.
                heart.transform.localPosition = new Vector3(18 * (i - 1), 5, 160 + i * 2);
                heart.transform.localEulerAngles = new Vector3(0, 0, 0);
                heart.SetActive(true);
            }
        }
    }
}
