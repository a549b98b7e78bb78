/*
 * Bobs an object up and down after an initial delay. Each fixed step moves it by floatSpeed, and
 * each time floatTimer reaches floatRate seconds the direction flips.
 */
using UnityEngine;

public class floating : MonoBehaviour
{
    float floatTimer = 0f;
    double floatRate = 0.6f;
    /// <summary>
    /// This is 0.6 units per fixed step. At a 0.02 s fixed step, one 0.6 s half-cycle is about 30
    /// steps, or 18 units.
    /// </summary>
    float floatSpeed = 60f / 100;
    bool goingUp = true;

    public float delay;

    private float duration;


    void FixedUpdate()
    {
        // duration keeps growing on every step and is compared against delay each time.
        duration = duration + Time.fixedDeltaTime;
        if (duration > delay)
        {
            floatTimer += Time.fixedDeltaTime;
            Vector3 floatMove = new Vector3(0f, floatSpeed, 0f);
            transform.Translate(floatMove);

            if (goingUp && (floatTimer >= floatRate))
            {
                goingUp = false;
                floatTimer = 0f;
                floatSpeed *= -1;
            }
            else if (!goingUp && (floatTimer >= floatRate))
            {
                goingUp = true;
                floatTimer = 0f;
                floatSpeed *= -1;
            }
        }
        else
        {
            return;
        }
    }
}
