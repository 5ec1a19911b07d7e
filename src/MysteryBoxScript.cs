/*
 * Makes a floating pickup bob each frame and tracks its distance to the Scooter_Mesh child of the
 * UIManager's drone, which it looks up again on each enable. Within 10 units the box is collected
 * once. Beyond 5 units, with the target lying ahead along +Z, it is hidden without being
 * collected. Both paths end in the Destroy coroutine.
 */
using System;
using UnityEngine;

[Serializable]
public class MysteryBoxScript : MonoBehaviour {
    public float ty;
    public float time;
    public float timea;
    public bool act = true;
    public Vector3 scale;
    public bool noCollider = true;
    public int div;
    public int vid;
    public GameObject target;
    public Vector3 dist;
    public Vector3 distA;
    public float dis;
    public float dot;
    public Vector3 disnorm;
    private GameObject oTarget;
    public GameObject tempTarget;
    public SoundController sC;
    public GameObject mageffect;
    public UiManager uiMan;
    public bool collide;

    public virtual void Start() {
        time = 0;
        scale = transform.localScale;
    }

    public virtual void OnEnable() {
        time = 0;
        uiMan = (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
        target = uiMan.drone.transform.Find("Scooter_Mesh").gameObject;
        collide = false;
    }

    public virtual void Update() {
        if (Time.timeScale == 1) {
            if (target) {
                dist = target.transform.position - transform.position;
                disnorm = Vector3.Normalize(dist);
                dot = Vector3.Dot(disnorm, Vector3.forward);
                dis = dist.magnitude;
                tempTarget = target;
                // collide is cleared in OnEnable, so Rocket and the collected flag fire at most
                // once per activation. The else branch treats a dot above 0.5 as passed; that is a
                // target direction within 60 degrees of +Z.
                if (!(dis >= 10) && !collide) {
                    sC.Rocket();
                    Core.Singleton<GameStateManager>.Instance.IsMysteryBoxCollected = true;
                    collide = true;
                    StartCoroutine(Destroy());
                } else if (!(dis <= 5) && !(dot <= 0.5f))
                    StartCoroutine(Destroy());
            }

            // ty runs from -4 to 10, so y moves between about -0.013 and +0.033 (10/300) per frame
            // and drifts upward overall; timea advances 7 radians per second.
            ty = Mathf.Sin(timea) * 7 + 3;
            timea += Time.deltaTime * 7;
            if (Time.timeScale != 0)
                transform.position = new Vector3(transform.position.x, transform.position.y + ty / 300,
                    transform.position.z);
        }
    }

    public virtual System.Collections.IEnumerator Destroy() {
        transform.parent = null;
        yield return null;
        gameObject.SetActive(false);
    }
}
