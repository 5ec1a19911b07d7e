/*
 * On enable, builds a fixed layout under this section from the ObstaclesManager pool. A stationary
 * piece from getFreeIndica goes in the centre at z 62.8 beside a right-lane barricade, a second
 * right-lane barricade goes at z 171.5, and a stationary enemy drone goes in the centre at z 169.
 * Each piece faces -Z and is skipped when its pool returns nothing.
 */
using System;
using UnityEngine;


[Serializable]
public class Tutorial3_populate : MonoBehaviour {
    public obstacleManager oM;
    public GameObject obstacle;
    public int lorryRandom;

    public virtual void OnEnable() {
        oM = (obstacleManager) GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
        fillObstacle();
    }

    /// <summary>
    /// Update is empty, so all placement happens once per enable.
    /// </summary>
    public virtual void Update() {
    }

    public virtual void fillObstacle() {
        obstacle = oM.getFreeIndica();
        if (obstacle) {
            ((WorkerDrone) obstacle.GetComponent(typeof(WorkerDrone))).stationary = true;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(0, 0.2f, 62.8f);
            obstacle.SetActive(true);
        }

        obstacle = oM.getFreeBarricade();
        if (obstacle) {
            // Barricades get no stationary flag; only their parent, facing, position and active
            // state are set.
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(18, 0.2f, 62.8f);
            obstacle.SetActive(true);
        }

        obstacle = oM.getFreeBarricade();
        if (obstacle) {
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(18, 0.2f, 171.5f);
            obstacle.SetActive(true);
        }

        obstacle = oM.getFreeEnemyDrone();
        if (obstacle) {
            ((WorkerDrone) obstacle.GetComponent(typeof(WorkerDrone))).stationary = true;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(0, 0.06f, 169);
            obstacle.SetActive(true);
        }
    }
}
