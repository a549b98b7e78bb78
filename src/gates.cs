/*
 * Swings two child gate parts open by a quarter turn, holds them open for acikKalmaSuresi seconds,
 * then swings them back. Setting openGate starts the cycle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gates : MonoBehaviour {
    public float acikKalmaSuresi = 5;
    public bool openGate;
    private Transform leftGate, rightGate;

    void Start() {
        // Expects the first child to hold the left and right parts as its first two children.
        leftGate = this.transform.GetChild(0).GetChild(0);
        rightGate = this.transform.GetChild(0).GetChild(1);
    }

    void Update () {
        if (openGate) {
            StartCoroutine(openGates());
            // Cleared at once so one request starts one cycle; setting it again mid-swing starts a
            // second, overlapping cycle.
            openGate = false;
        }
    }
    IEnumerator openGates() {
        for (int i = 1; i <= 90; i++) {
            // Each step waits about one frame and turns each part one degree in opposite
            // directions, so 90 steps make 90 degrees.
            yield return new WaitForSeconds(Time.deltaTime);
            leftGate.Rotate(0.0f, -1.0f, 0.0f);
            rightGate.Rotate(0.0f, 1.0f, 0.0f);
        }
        yield return new WaitForSeconds(acikKalmaSuresi);
        StartCoroutine(closeGates());
    }
    IEnumerator closeGates() {
        for (int i = 1; i <= 90; i++) {
            yield return new WaitForSeconds(Time.deltaTime);
            leftGate.Rotate(0.0f, 1.0f, 0.0f);
            rightGate.Rotate(0.0f, -1.0f, 0.0f);
        }
    }
}
