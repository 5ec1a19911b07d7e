/*
 * On enable, lays up to 60 pooled ArkCells in three lanes of twenty, parented to this section.
 */
using System;
using UnityEngine;

[Serializable]
public class Tutorial6_Populate : MonoBehaviour {
    public obstacleManager oM;
    public GameObject coin;
    public int lorryRandom;

    public virtual void OnEnable() {
        oM = (obstacleManager) GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
        fillObstacle();
    }

    public virtual void fillObstacle() {
        for (int i = 0; i < 3; i++) {
            for (int j = 0; j < 20; j++) {
                coin = oM.getFreeArkCell();
                if (coin) {
                    coin.transform.parent = transform;
                    // i gives x = -18, 0, 18; j gives z = 60 + 9j and a yaw of 15j, so j = 19 sits
                    // at z 231 turned 285 degrees.
                    coin.transform.localPosition = new Vector3(18 * (i - 1), 5, 60 + j * 9);
                    coin.transform.localEulerAngles = new Vector3(0, j * 15, 0);
                    coin.SetActive(true);
                }
            }
        }
    }
}
