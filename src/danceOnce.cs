/*
 * Plays a one-off dance on release: the pointer-up handler finds the tagged character's Animator
 * and sets the trigger named by this button's own tag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Purchasing;

public class danceOnce : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{

    private Animator characterAnimator;
    void Start()
    {

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        GameObject character = GameObject.FindGameObjectWithTag(constants.tagCharacter);
        characterAnimator = character.GetComponent<Animator>();
        // This button's tag must match an Animator trigger name.
        characterAnimator.SetTrigger(this.gameObject.tag);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }
}
