/*
 * Moves the tagged character from inside Animator states. Entering a state clears area flags and
 * tells the follower camera which turn is playing. Each move step translates the character along
 * scriptMovement.direction for walk, run and jump states. Leaving a state releases or re-triggers
 * movement, turns the facing by the finished turn, re-enables the obstacle collider or spends a
 * magic ball. The character and its characterMovement are looked up on every state enter and
 * cached in fields that the move and exit callbacks read, so those callbacks depend on an enter
 * having run first. Stopping inside a marked area is done by setting the idle trigger when the
 * next queued command matches that area.
 */
using UnityEngine;

public class animationBehaviour : StateMachineBehaviour
{
    /// <summary>
    /// Cached by OnStateEnter; OnStateMove and OnStateExit use it without a null check.
    /// </summary>
    private GameObject character;
    private characterMovement scriptMovement;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Re-resolved on each state enter, so the lookup always reflects the currently tagged
        // object.
        character = GameObject.FindGameObjectWithTag(constants.tagCharacter);
        scriptMovement = character.GetComponent<characterMovement>();
        // Starting a walk or run clears the jump, fire and turning flags, so only areas flagged
        // during this movement can stop it.
        if (stateInfo.IsName(constants.walk) || stateInfo.IsName(constants.run))
        {
            scriptMovement.inJumpingArea = false;
            scriptMovement.inFireArea = false;
            scriptMovement.inTurningArea = false;
        }
        // Codes written for the camera: 1 right, 2 left, 3 back; OnStateExit puts it back to 0.
        if (stateInfo.IsName(constants.turnRight))
        {
            followerCam.rotating = 1;
        }
        if (stateInfo.IsName(constants.turnLeft))
        {
            followerCam.rotating = 2;
        }
        if (stateInfo.IsName(constants.turnBack))
        {
            followerCam.rotating = 3;
        }
    }

    /// <summary>
    /// Movement uses deltaTime, so the distance per call follows the length of the animator's step.
    /// </summary>
    public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.IsName(constants.walk) || stateInfo.IsName(constants.run))
        {
            // inItemArea is cleared on every walk or run step either way; it stops the character
            // with the idle trigger only when sonrakiKomutNesneifiicinde is also set.
            if (scriptMovement.inItemArea && scriptMovement.sonrakiKomutNesneifiicinde)
            {
                scriptMovement.inItemArea = false;
                animator.SetTrigger(constants.idle);
            }
            else
            {
                scriptMovement.inItemArea = false;

            }

            Vector3 currentMovement;
            float speed;

            // A turning area stops the character only when the next command is none of the enemy,
            // obstacle or item kinds and the command at komutSirasi is tagged as a turn; any
            // indexing or null failure is swallowed and the character keeps walking.
            if (scriptMovement.inTurningArea && !scriptMovement.sonrakiKomutDusmanifiicinde && !scriptMovement.sonrakiKomutEngelifiicinde && !scriptMovement.sonrakiKomutNesneifiicinde)
            {
                scriptMovement.inTurningArea = false;
                try
                {
                    string currentTag = clickButton.siraliListe[scriptMovement.komutSirasi].obj.tag;
                    if (currentTag == constants.turnBack || currentTag == constants.turnLeft || currentTag == constants.turnRight)
                    {
                        Debug.Log("Dönüş Alanında");
                        animator.SetTrigger(constants.idle);
                    }
                }
                catch { }
            }

            // Jump, fire and boat areas share one pattern: clear the flag, then set idle if the
            // matching next-command flag is set. The list lookup inside try only decides whether
            // an exception skips the trigger, e.g. komutSirasi past the end of siraliListe leaves
            // the character moving.
            if (scriptMovement.inJumpingArea && scriptMovement.sonrakiKomutEngelifiicinde)
            {
                scriptMovement.inJumpingArea = false;
                try
                {
                    var currentObject = clickButton.siraliListe[scriptMovement.komutSirasi];
                    animator.SetTrigger(constants.idle);
                }
                catch { }
            }
            if (scriptMovement.inFireArea && scriptMovement.sonrakiKomutDusmanifiicinde)
            {
                scriptMovement.inFireArea = false;
                try
                {
                    var currentObject = clickButton.siraliListe[scriptMovement.komutSirasi];
                    animator.SetTrigger(constants.idle);
                }
                catch { }
            }
            if (scriptMovement.inBoatArea && scriptMovement.sonrakiKomutBoatifiicinde)
            {
                scriptMovement.inBoatArea = false;
                try
                {
                    var currentObject = clickButton.siraliListe[scriptMovement.komutSirasi];
                    animator.SetTrigger(constants.idle);
                }
                catch { }
            }


            currentMovement = scriptMovement.direction;
            // Speed stays 0 for a state that is neither walk nor run; walk takes walkingSpeed, run
            // takes runningSpeed.
            speed = 0;
            if (stateInfo.IsName(constants.walk))
            {
                speed = scriptMovement.walkingSpeed;
            }
            if (stateInfo.IsName(constants.run))
            {
                speed = scriptMovement.runningSpeed;
            }

            // Per-step offset is direction * deltaTime * speed; e.g. direction (0,0,1), speed 2
            // and deltaTime 0.02 move the character 0.04 along z.
            character.transform.position = character.transform.position + currentMovement * Time.deltaTime * speed;
        }
        if (stateInfo.IsName(constants.jump) || stateInfo.IsName(constants.flipJump))
        {
            // A jump moves forward along direction and straight up, each at its own speed.
            Vector3 currentMovementForwardJump = scriptMovement.direction * Time.deltaTime * scriptMovement.jumpingForwardSpeed;
            Vector3 currentMovementUpJump = new Vector3(0, Time.deltaTime * scriptMovement.jumpingUpSpeed, 0);
            character.transform.position = character.transform.position + currentMovementForwardJump + currentMovementUpJump;
        }
    }
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        try
        {
            // If the next command is a walk or run, movement is released; otherwise a finished
            // walk or run also releases it, while any other state fires lastCodeRunOrWalk to
            // resume moving. A null nextCmd lands in the catch and releases movement too.
            if (scriptMovement.nextCmd.tag == constants.walk || scriptMovement.nextCmd.tag == constants.run)
            {
                scriptMovement.animationPlaying = false;
            }
            else if (stateInfo.IsName(constants.walk))
            {
                scriptMovement.animationPlaying = false;
            }
            else if (stateInfo.IsName(constants.run))
            {
                scriptMovement.animationPlaying = false;
            }
            else
            {
                animator.SetTrigger(scriptMovement.lastCodeRunOrWalk);
            }
        }
        catch
        {
            scriptMovement.animationPlaying = false;
        }


        if (stateInfo.IsName(constants.turnRight))
        {
            followerCam.rotating = 0;

            Vector3 firstDirection = scriptMovement.direction;
            // A right turn maps the axis-aligned direction clockwise seen from above: +z to +x, +x
            // to -z, -z to -x, -x to +z. A direction not exactly on one unit axis is left
            // unchanged while the transform still rotates 90 degrees.
            if (firstDirection.z == 1)
            {
                scriptMovement.direction = new Vector3(1, 0, 0);
            }
            else if (firstDirection.x == 1)
            {
                scriptMovement.direction = new Vector3(0, 0, -1);
            }
            else if (firstDirection.z == -1)
            {
                scriptMovement.direction = new Vector3(-1, 0, 0);
            }
            else if (firstDirection.x == -1)
            {
                scriptMovement.direction = new Vector3(0, 0, 1);
            }
            character.transform.Rotate(new Vector3(0, 90, 0));
        }
        // A left turn uses the inverse mapping with a -90 degree rotation.
        if (stateInfo.IsName(constants.turnLeft))
        {
            followerCam.rotating = 0;
            Vector3 firstDirection = scriptMovement.direction;
            if (firstDirection.z == 1)
            {
                scriptMovement.direction = new Vector3(-1, 0, 0);
            }
            else if (firstDirection.x == 1)
            {
                scriptMovement.direction = new Vector3(0, 0, 1);
            }
            else if (firstDirection.z == -1)
            {
                scriptMovement.direction = new Vector3(1, 0, 0);
            }
            else if (firstDirection.x == -1)
            {
                scriptMovement.direction = new Vector3(0, 0, -1);
            }
            character.transform.Rotate(new Vector3(0, -90, 0));
        }
        if (stateInfo.IsName(constants.turnBack))
        {
            followerCam.rotating = 0;
            // Turning back negates the direction, e.g. (1,0,0) becomes (-1,0,0), and rotates 180
            // degrees.
            scriptMovement.direction = scriptMovement.direction * -1;
            character.transform.Rotate(new Vector3(0, 180, 0));
        }

        if (stateInfo.IsName(constants.jump) || stateInfo.IsName(constants.flipJump))
        {
            try
            {
                // Re-enables the current obstacle's collider after a jump; a missing obstacle or
                // collider is ignored.
                scriptMovement.currentObstacle.GetComponent<BoxCollider>().enabled = true;
            }
            catch
            {

            }
        }
        if (stateInfo.IsName(constants.magicAttack))
        {
            try
            {
                // A finished magic attack consumes the first entry of hadMagicBalls and refreshes
                // the counter text; on an empty list RemoveAt throws and is ignored, so the count
                // never goes below zero.
                scriptMovement.hadMagicBalls.RemoveAt(0);
                scriptMovement.textMagicBall.text = scriptMovement.hadMagicBalls.Count.ToString();
            }
            catch
            {

            }
        }
    }
}
