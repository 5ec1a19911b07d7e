/*
 * Fills a tutorial road section from the pool of the object named ObstaclesManager when the
 * section is enabled. fillObstacle asks for seven pieces in turn, five enemy drones and two
 * lorries. Each piece that comes back non-null is parented to this section, faced down -Z, given a
 * fixed local position and activated. Every piece here is flagged stationary, and the lanes sit at
 * x = -16, 0 and 16. A slot whose request returns nothing is left empty.
 */
using System;
using UnityEngine;

[Serializable]
public class Tutorial1_populate : MonoBehaviour {
    public obstacleManager oM;
    public GameObject obstacle;
    public int lorryRandom;

    public virtual void OnEnable() {
        // oM is looked up by object name on each enable, and GameObject.Find only sees active
        // objects, so ObstaclesManager must be active before this section is enabled.
        oM = (obstacleManager) GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
        fillObstacle();
    }

    public virtual void fillObstacle() {
        obstacle = oM.getFreeEnemyDrone();
        if (obstacle) {
            ((WorkerDrone) obstacle.GetComponent(typeof(WorkerDrone))).stationary = true;
            // Parenting comes before localPosition so the offset is measured from this section,
            // and activation comes last so the piece only appears once it is placed and
            // configured.
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(16, 0.3f, 133);
            obstacle.SetActive(true);
        }

        obstacle = oM.getFreeEnemyDrone();
        if (obstacle) {
            ((WorkerDrone) obstacle.GetComponent(typeof(WorkerDrone))).stationary = true;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(0, 0.3f, 181.4f);
            obstacle.SetActive(true);
        }

        // Range with int arguments excludes the upper bound, so lorryRandom is 0 or 1 and picks
        // one of the two lorry variants with even odds.
        lorryRandom = UnityEngine.Random.Range(0, 2);
        obstacle = lorryRandom == 0
            ? oM.getFreeLorryVertical_01()
            : oM.getFreeLorryVertical();
        if (obstacle) {
            ((Lorry) obstacle.GetComponent(typeof(Lorry))).stationary = true;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(16, 0.3f, 190.8f);
            obstacle.SetActive(true);
        }

        obstacle = oM.getFreeEnemyDrone();
        if (obstacle) {
            ((WorkerDrone) obstacle.GetComponent(typeof(WorkerDrone))).stationary = true;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(16, 0.3f, 82.7f);
            obstacle.SetActive(true);
        }

        obstacle = oM.getFreeEnemyDrone();
        if (obstacle) {
            ((WorkerDrone) obstacle.GetComponent(typeof(WorkerDrone))).stationary = true;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(-16, 0.3f, 368.6f);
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
            obstacle.transform.localPosition = new Vector3(16, 0.3f, 269.3f);
            obstacle.SetActive(true);
        }

        obstacle = oM.getFreeEnemyDrone();
        if (obstacle) {
            ((WorkerDrone) obstacle.GetComponent(typeof(WorkerDrone))).stationary = true;
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(16, 0.3f, 348.8f);
            obstacle.SetActive(true);
        }
    }
}
