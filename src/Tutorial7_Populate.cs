/*
 * On enable, places three pooled pieces facing -Z under this section. A non-stationary enemy drone
 * goes in the right lane and a non-stationary lorry in the left lane, both at z 250, with a
 * stationary drone in the centre lane earlier at z 80.
 */
using System;
using UnityEngine;

[Serializable]
public class Tutorial7_Populate : MonoBehaviour {
    public obstacleManager oM;
    public GameObject obstacle;
    public int lorryRandom;

    public virtual void OnEnable() {
        oM = (obstacleManager) GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
        fillObstacle();
    }

    public virtual void fillObstacle() {
        obstacle = oM.getFreeEnemyDrone();
        if (obstacle) {
            ((WorkerDrone) obstacle.GetComponent(typeof(WorkerDrone))).stationary = false;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(18, 0.3f, 250);
            obstacle.SetActive(true);
        }

        obstacle = oM.getFreeEnemyDrone();
        if (obstacle) {
            ((WorkerDrone) obstacle.GetComponent(typeof(WorkerDrone))).stationary = true;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(0, 0.3f, 80);
            obstacle.SetActive(true);
        }

        // lorryRandom is 0 or 1, because the int Range excludes its upper bound, and it chooses
        // one of the two lorry variants with even odds.
        lorryRandom = UnityEngine.Random.Range(0, 2);
        obstacle = lorryRandom == 0
            ? oM.getFreeLorryVertical_01()
            : oM.getFreeLorryVertical();
        if (obstacle) {
            ((Lorry) obstacle.GetComponent(typeof(Lorry))).stationary = false;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(-18, 0.3f, 250);
            obstacle.SetActive(true);
        }
    }
}
