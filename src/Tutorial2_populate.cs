/*
 * On enable, places three pooled pieces under this section, each facing -Z. A stationary car goes
 * in the centre lane at z 67.4, a stationary lorry of either variant goes in the right lane, and a
 * non-stationary enemy drone goes in the left lane at z 298.4.
 */
using System;
using UnityEngine;


[Serializable]
public class Tutorial2_populate : MonoBehaviour {
    public obstacleManager oM;
    public GameObject obstacle;
    public int lorryRandom;

    public virtual void OnEnable() {
        oM = (obstacleManager) GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
        fillObstacle();
    }

    public virtual void fillObstacle() {
        obstacle = oM.getFreeCar();
        if (obstacle) {
            ((WorkerDrone) obstacle.GetComponent(typeof(WorkerDrone))).stationary = true;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(0, 0.3f, 67.4f);
            obstacle.SetActive(true);
        }

        lorryRandom = UnityEngine.Random.Range(0, 2);
        obstacle = lorryRandom == 0
            ? oM.getFreeLorryVertical_01()
            : oM.getFreeLorryVertical();
        if (obstacle) {
            ((Lorry) obstacle.GetComponent(typeof(Lorry))).stationary = true;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            // This lorry sits at z 0 and y 0, right at the section's start row, unlike the other
            // pieces here.
            obstacle.transform.localPosition = new Vector3(18, 0, 0);
            obstacle.SetActive(true);
        }

        obstacle = oM.getFreeEnemyDrone();
        if (obstacle) {
            ((WorkerDrone) obstacle.GetComponent(typeof(WorkerDrone))).stationary = false;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(-18, 0.3f, 298.4f);
            obstacle.SetActive(true);
        }
    }
}
