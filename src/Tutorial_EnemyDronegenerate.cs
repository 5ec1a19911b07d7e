/*
 * On enable, takes one enemy drone from the pool and places it at (-12.2, 0, 10) under this
 * object, facing -Z.
 */
using System;
using UnityEngine;

[Serializable]
public class Tutorial_EnemyDronegenerate : MonoBehaviour {
    /// <summary>
    /// oM is not looked up here, so it must be assigned before the object is enabled.
    /// </summary>
    public obstacleManager oM;
    public GameObject obstacle;

    public virtual void OnEnable() => fillObstacleEnemyDrone();

    public virtual void fillObstacleEnemyDrone() {
        obstacle = oM.getFreeEnemyDrone();
        if (obstacle) {
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, -1);
            obstacle.transform.localPosition = new Vector3(-12.2f, 0, 10);
            obstacle.SetActive(true);
        }
    }
}
