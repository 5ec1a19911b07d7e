/*
 * Counts a barrier dodge and releases the obstacle once it moves far enough behind, skipping the
 * count if a head-start or sky-drive power-up was active as it passed. OnEnable resets per-use
 * state and finds the scooter mesh. Update then runs these checks each frame and starts the
 * animation when near.
 */
using System;
using Core;
using UnityEngine;

[Serializable]
public class Obstacle : BaseObstacle
{
    private bool countTheDodge;
    public Vector3 dist;
    public float dis;
    private Transform drone;
    public GameObject obstacle;
    private GameObject obstaclesManager;
    public Animator Anim;

    public SoundController sC;
    private UiManager uiMan;

    public Obstacle() => countTheDodge = true;

    public virtual void OnEnable()
    {
        // Reset on every enable so a reused obstacle can count one new dodge.
        this.countTheDodge = true;
        this.uiMan = (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
        this.drone = this.uiMan.drone.transform.Find("Scooter_Mesh"); // Keep this for calculating the obstacle distance

        this.dist = Vector3.zero;
        this.dis = 0;
    }

    public override void Start() => this.obstaclesManager = GameObject.Find("ObstaclesManager");

    // Update is called once per frame
    public virtual void Update()
    {
        // From z of -1 onward, an active power-up cancels the dodge for this pass.
        if (this.countTheDodge)
            if (this.transform.position.z <= -1)
                if (Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.HeadStart].IsActive ||
                    Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.SkyDrive].IsActive)
                    this.countTheDodge = false;

        // The flag is cleared after tracking, so each pass reports at most one dodge.
        if (this.transform.position.z <= -100)
        {
            if (this.countTheDodge)
            {
                MissionManager.Instance.TrackDodgeBarriers(1);
                this.countTheDodge = false;
            }

            this.destroy();
        }

        this.dist = this.drone.transform.position - this.transform.position;
        this.dis = this.dist.magnitude;
        // For example, a distance of 150 starts the animation and 250 does not.
        if (this.dis < 200)
            this.Anim.SetBool("PlayAnimation", true);
    }

    public virtual void destroy() => this.free();
}
