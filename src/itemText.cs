/*
 * Pulses the object's scale between its starting size and three times that size, reversing every
 * scaleRate seconds. Once the main camera is disabled, it restores the starting scale and stops
 * for good.
 */
using UnityEngine;

public class itemText : MonoBehaviour {
    private float smoothFactor = 0.1f;
    GameObject textObject;
    Camera mainCam;

    private Vector3 firstScale;
    private Vector3 lastScale;
    private bool bitti;
    private float scaleTimer;
    private bool scalingUp = true;
    float scaleSpeed = 1.0f;
    float scaleRate = 1.0f;

    void Start() {
        mainCam = GameObject.FindGameObjectWithTag(constants.tagMainCam).GetComponent<Camera>();
        firstScale = this.gameObject.transform.localScale;
        // Sets the growth target; for example, a starting scale of (1,1,1) gives (3,3,3).
        lastScale = this.gameObject.transform.localScale * 3.0f;
    }
    void FixedUpdate() {
        if (bitti) {
            return;
        }

        // After this branch, bitti stays true, so no later step changes the scale again.
        if (!mainCam.enabled) {
            this.gameObject.transform.localScale = firstScale;
            bitti = true;

             Debug.Log("BİTTİ");           
            return;
        }
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this timer counts
        // simulated seconds.
        scaleTimer += Time.deltaTime;

        if (scalingUp) {
            // Each step moves scaleSpeed times fixedDeltaTime of the remaining gap, so the scale
            // eases toward its target and may not reach it before the direction flips.
            transform.localScale = Vector3.Lerp(transform.localScale, lastScale, scaleSpeed * Time.fixedDeltaTime);
        }
        else if (!scalingUp) {
            transform.localScale = Vector3.Lerp(transform.localScale, firstScale, scaleSpeed * Time.fixedDeltaTime);
        }

        if (scaleTimer >= scaleRate) {
            if (scalingUp) {
                scalingUp = false;
            }
            else if (!scalingUp) {
                scalingUp = true;
            }
            scaleTimer = 0.0f;
        }
    }

}
