using UnityEngine;

/// <summary>
/// The camera that follows the character during a run, keeping the distance and angle it starts
/// with. rotating is set while a turn plays (1 right, 2 left, 3 back, 0 none) so the view turns with
/// the character.
/// </summary>
public class followerCam : MonoBehaviour
{
    public static int rotating = 0;
    private Transform character;
    private Animator characterAnimator;
    private Vector3 offset;
    private Quaternion firstRotation;

    void Start()
    {
        // A run starts with no turn playing, whatever the last run left behind.
        rotating = 0;
        GameObject characterObject = GameObject.FindGameObjectWithTag(constants.tagCharacter);
        character = characterObject.transform;
        characterAnimator = characterObject.GetComponent<Animator>();
        Quaternion ters = Quaternion.Inverse(character.rotation);
        offset = ters * (transform.position - character.position);
        firstRotation = ters * transform.rotation;
    }

    void LateUpdate()
    {
        // The turn itself is applied to the character when its state ends; until then the view
        // turns by the part of the turn already played.
        float oran = Mathf.Clamp01(characterAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime);
        float aci = 0;
        if (rotating == 1)
        {
            aci = 90 * oran;
        }
        if (rotating == 2)
        {
            aci = -90 * oran;
        }
        if (rotating == 3)
        {
            aci = 180 * oran;
        }
        Quaternion yon = character.rotation * Quaternion.Euler(0, aci, 0);
        transform.position = character.position + yon * offset;
        transform.rotation = yon * firstRotation;
    }
}
