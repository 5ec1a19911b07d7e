/*
 * On enable, closes the road at z 163.8 with three pooled barricades across lanes x = 0, 18 and
 * -18. It also places a police officer earlier in the left lane at z 54.6. Any piece the pool
 * cannot supply is skipped.
 */
using System;
using UnityEngine;


[Serializable]
public class Tutorial4_populate : MonoBehaviour {
    public obstacleManager oM;
    public GameObject obstacle;
    public int lorryRandom;

    public virtual void OnEnable() {
        oM = (obstacleManager) GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
        fillObstacle();
    }

    public virtual void fillObstacle() {
        obstacle = oM.getFreeBarricade();
        if (obstacle) {
            obstacle.transform.parent = transform;
            // Barricades face +Z, the opposite of the officer and of most obstacles in the other
            // tutorial sections.
            obstacle.transform.forward = new Vector3(0, 0, 1);
            obstacle.transform.localPosition = new Vector3(0, 0, 163.8f);
            obstacle.SetActive(true);
        }

        obstacle = oM.getFreeBarricade();
        if (obstacle) {
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, 1);
            obstacle.transform.localPosition = new Vector3(18, 0, 163.8f);
            obstacle.SetActive(true);
        }

        obstacle = oM.getFreeBarricade();
        if (obstacle) {
            obstacle.transform.parent = transform;
            obstacle.transform.forward = new Vector3(0, 0, 1);
            obstacle.transform.localPosition = new Vector3(-18, 0, 163.8f);
            obstacle.SetActive(true);
        }

        GameObject policeOfficer = oM.getFreePoliceOfficer();
        if (policeOfficer) {
            policeOfficer.transform.parent = transform;
            // The officer faces -Z and stands at ground height, y 0, like the barricades.
            policeOfficer.transform.forward = new Vector3(0, 0, -1);
            policeOfficer.transform.localPosition = new Vector3(-18, 0, 54.6f);
            policeOfficer.SetActive(true);
        }
    }
}
