/*
 * Localizes the coding block panel when the scene starts. It sets category headings, movement and
 * direction commands, condition texts, and the repeat and start labels, each read from
 * language.getWord by its own key.
 */
using UnityEngine;
using UnityEngine.UI;

public class mudCanvas : MonoBehaviour
{
    /// <summary>
    /// Each Text is assigned in the editor. If one is unassigned, Start throws there and every
    /// label after it keeps its prefab text.
    /// </summary>
    public Text textMovement, textDirections, textConditions, textLoops, textStart;
    public Text textWalk, textRun, textJump, textUseMagic, textGetontheBoat, textTurnLeft, textTurnRight, textTurnBack;
    public Text if1, if2, if3, if4;
    public Text then1, then2, then3, then4;
    public Text TextRepeat;
    public Text objectReceived, enemyinFront, obstacleinFront, boatOnSide;
    void Start()
    {

        textMovement.text = language.getWord(language._movement);
        textDirections.text = language.getWord(language._directions);
        textConditions.text = language.getWord(language._mudconditions);
        textLoops.text = language.getWord(language._mudloops);
        textStart.text = language.getWord(language._start);
        textWalk.text = language.getWord(language._walk);
        textRun.text = language.getWord(language._run);
        textJump.text = language.getWord(language._jump);
        textUseMagic.text = language.getWord(language._useMagic);
        textGetontheBoat.text = language.getWord(language._getonBoat);
        textTurnLeft.text = language.getWord(language._turnleft);
        textTurnRight.text = language.getWord(language._turnRight);
        textTurnBack.text = language.getWord(language._turnBack);
        // The four if blocks share one word and the four then blocks share another. Chained
        // assignment sets all four of each from a single lookup.
        if1.text = if2.text = if3.text = if4.text = language.getWord(language._if);
        then1.text = then2.text = then3.text = then4.text = language.getWord(language._then);
        objectReceived.text = language.getWord(language._objectReceived);
        enemyinFront.text = language.getWord(language._enemyFront);
        obstacleinFront.text = language.getWord(language._obstacleFront);
        boatOnSide.text = language.getWord(language._boatonSide);
        // The repeat label uses the same key as the dance panel in mudCanvasDance, so both panels
        // show the same wording.
        TextRepeat.text = language.getWord(language._repeat);

    }
}
