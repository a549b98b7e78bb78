/*
 * Places an arrow image at an object's arrow-point child, rotates it for one of four direction
 * codes, and bobs it in FixedUpdate until stopped. Each physics step it translates floatSpeed
 * units along its own up axis, and every floatRate seconds it flips the sign of floatSpeed, so it
 * swings out and back along the pointing direction.
 */
using UnityEngine;
using UnityEngine.UI;

public class arrowAnimation : MonoBehaviour
{
    //float degerler
    float floatTimer;
    double floatRate = 0.18f;
    float floatSpeed = 1.5f;
    bool goingUp = true;
    bool animate;

    public static int arrowUpDown = 1;
    public static int arrowLeftRight = 2;
    public static int arrowDownUp = 3;
    public static int arrowRightLeft = 4;

    private Image arrowImage;

    public void showArrow(GameObject arrowedObject, int direction)
    {
        // The target must have a child named constants.nameArrowPoint, because Find is
        // dereferenced directly.
        GameObject arrowPoint = arrowedObject.transform.Find(constants.nameArrowPoint).gameObject;

        gameObject.SetActive(true);
        transform.position = arrowPoint.transform.position;

        // A direction outside 1 to 4 leaves the previous rotation in place.
        if (direction == arrowUpDown)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }

        if (direction == arrowLeftRight)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
        }

        if (direction == arrowDownUp)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 180f));
        }

        if (direction == arrowRightLeft)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, -90f));
        }

        animate = true;
        arrowImage.enabled = true;
    }

    public void stopArrowAnimation()
    {
        animate = false;
        arrowImage.enabled = false;
    }

    void Awake()
    {
        arrowImage = GetComponent<Image>();
    }

    void FixedUpdate()
    {
        if (!animate)
        {
            arrowImage.enabled = false;
            return;
        }

        // Example: at the default 0.02 s fixed step, 0.18 s takes about nine steps per leg, moving
        // about 13.5 units before reversing.
        floatTimer += Time.fixedDeltaTime;
        Vector3 moveOffset = new Vector3(0, floatSpeed, 0);
        transform.Translate(moveOffset);

        if (goingUp == true && floatTimer >= floatRate)
        {
            goingUp = false;
            floatTimer = 0.0f;
            floatSpeed = -floatSpeed;
        }
        else if (goingUp == false && floatTimer >= floatRate)
        {
            goingUp = true;
            floatTimer = 0.0f;
            floatSpeed = -floatSpeed;
        }
    }
}
