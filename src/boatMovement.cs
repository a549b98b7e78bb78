using UnityEngine;

/// <summary>
/// The boat: once moveBoat is set it carries the sitting character across the river to the far
/// shore, then stops, stops the river sound and lets the character go on with its program.
/// </summary>
public class boatMovement : MonoBehaviour
{
    public bool moveBoat;
    public AudioSource riverAs;
    public Transform karsiKiyi;
    public float speed = 1f;

    void FixedUpdate()
    {
        if (!moveBoat)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, karsiKiyi.position, speed * Time.fixedDeltaTime);
        if (transform.position == karsiKiyi.position)
        {
            moveBoat = false;
            // The river sound may already have been cleaned up once its clip ended.
            if (riverAs != null)
            {
                riverAs.Stop();
            }
            characterMovement character = GetComponentInChildren<characterMovement>();
            character.transform.SetParent(null);
            character.animationPlaying = false;
        }
    }
}
