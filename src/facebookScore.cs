/*
 * Every frame, in the editor as well, sets this RectTransform to the child's width plus offset and
 * a fixed height; a 120-wide child with offset 20 gives 140.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class facebookScore : MonoBehaviour {
    public GameObject childtext;
    public int offset;
    public int height;

    public virtual void Start() {
    }

    public virtual void Update() {
        ((RectTransform) transform.GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(
            ((RectTransform) childtext.GetComponent(typeof(RectTransform))).sizeDelta.x + offset, height);
    }
}
