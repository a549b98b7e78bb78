/*
 * Attaches a copied code block to a target block and keeps loop and if blocks sized to the blocks
 * they hold. snapFromTo clones a block, and yapistir moves the clone under the target's sub,
 * inside or bottom container. yapistir then walks up the parents to restretch every enclosing
 * loop, innermost first, and moves the clone onto the target's bottom-left marker. The target's
 * snap collider is switched off and the clone's lower ones are switched on. getLastObject follows
 * the chain of sub containers from the start block to find where the next block attaches.
 */
using System.Collections.Generic;
using UnityEngine;

public class autoPaste : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances, and stretchLoop uses it as the floor for a loop's summed inner
    /// height. It is set in Start, so it holds 0 until an instance has started.
    /// </summary>
    private static float minLoopSpace;
    void Start()
    {
        try
        {
            // Uses the height of the first object tagged as a code loop. If there is none, or it
            // has no RectTransform, the access throws and 50 is used.
            minLoopSpace = GameObject.FindGameObjectWithTag(constants.tagCodeLoop).GetComponent<RectTransform>().sizeDelta.y;
        }
        catch
        {
            minLoopSpace = 50;
        }
        
    }

    public static GameObject snapFromTo(GameObject instance, GameObject willSnapObject)
    {
        // The third argument keeps the clone's world position while it is parented to the
        // original; yapistir reparents it right after.
        GameObject gameObj = Instantiate(instance, instance.transform, true);
        // The shared counter is pre-incremented, so the clone is named with the counter's new
        // value.
        gameObj.name = (++constants.name).ToString();
        yapistir(gameObj, willSnapObject);
        onlyBottomColliderEnable(gameObj);
        return gameObj;
    }

    private static void yapistir(GameObject suruklenen, GameObject willSnap)
    {
        // The target is a loop's bottom part, so the clone goes into the sub container of the loop
        // itself (the bottom part's parent). It then follows the whole loop, and the bottom part's
        // below-snap collider is closed.
        if(willSnap.tag == constants.tagBottomObject)
        {
            suruklenen.transform.SetParent(constants.getChildWithName (willSnap.transform.parent.gameObject, constants.subD).transform);
            closeBottomCollider(willSnap);
        }
        else if (willSnap.tag == constants.tagCodeLoop || willSnap.tag == constants.tagCodeif)
        {
            // Dropped onto a loop or if, the clone becomes the first block inside it.
            suruklenen.transform.SetParent(constants.getChildWithName(willSnap, constants.insideD).transform);
            closeLoopInsideCollider(willSnap);
        }
        else
        {
            // Any other target, the start block included, gets the clone directly below it.
            suruklenen.transform.SetParent(constants.getChildWithName(willSnap, constants.subD).transform);
            closeBottomCollider(willSnap);
        }

        // The resize runs before the target marker is read below, so a marker moved by the resize
        // is read at its new place.
        looplariAyarla(getAllBackLoopObject(suruklenen));


        Transform targetTransform = constants.getChildWithName(willSnap, constants.nameBottomLeft).transform;
        Vector3 offSet = Vector3.zero;
        // A loop or if being placed is shifted back by the vector from its most-bottom-left marker
        // to its top-left marker, measured where it stands now. A plain block lands with its
        // position on the target marker.
        if (suruklenen.tag == constants.tagCodeLoop || suruklenen.tag == constants.tagCodeif)
        {
            Transform suruklenenTopPosition = constants.getChildWithName(suruklenen, constants.nameTopLeft).transform;
            Transform suruklenenBottomPosition = constants.getChildWithName(suruklenen, constants.nameMostBottomLeft).transform;
            offSet = (suruklenenTopPosition.position - suruklenenBottomPosition.position);
        }

        suruklenen.transform.position = targetTransform.position - offSet;
    }

    private static void onlyBottomColliderEnable(GameObject obj)
    {
        // On the clone, index 0 is turned off and index 1 on. For a loop or if, the bottom
        // object's first collider is also turned on; closeBottomCollider closes that same collider
        // when a block is snapped below the loop.
        BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();
        if(colliders.Length != 0)
        {
            colliders[0].enabled = false;
        }
        if(colliders.Length > 1)
        {
            colliders[1].enabled = true;
        }
        if(obj.tag == constants.tagCodeLoop || obj.tag == constants.tagCodeif)
        {
            BoxCollider2D[] newColliders = constants.getChildWithName(obj, constants.nameBottomObject).GetComponents<BoxCollider2D>();
            if(newColliders.Length != 0)
            {
                newColliders[0].enabled = true ;
            }
        }
    }

    /// <summary>
    /// Closes the collider that accepts a block below obj: index 0 on a loop's bottom object, index
    /// 1 on any other block. Shorter arrays are left untouched.
    /// </summary>
    private static void closeBottomCollider(GameObject obj)
    {
        if(obj.tag == constants.tagBottomObject)
        {
            BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();
            if (colliders.Length != 0)
            {
                colliders[0].enabled = false;
            }
        }
        else
        {
            BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();
            if(colliders.Length > 1)
            {
                colliders[1].enabled = false;
            }
        }
    }

    /// <summary>
    /// On a loop or if, index 1 is the collider closed once a block is snapped inside it.
    /// </summary>
    private static void closeLoopInsideCollider(GameObject obj)
    {
        BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();
        if(colliders.Length > 1)
        {
            colliders[1].enabled = false;
        }
    }

    /// <summary>
    /// Returns the loops or ifs that contain the placed block, innermost first. A sub parent means
    /// the block hangs below another block, so the walk moves to that block without recording it.
    /// An inside parent means its owner encloses the block, so the owner is recorded. The walk
    /// stops at the target panel or when a null parent makes the access throw. Example: a block
    /// below X, where X is inside loop B and B is inside loop A, gives [B, A].
    /// </summary>
    private static List<GameObject> getAllBackLoopObject(GameObject suruklenen)
    {
        GameObject obj = suruklenen;
        List<GameObject> backLoops = new List<GameObject>();
        while (true)
        {
            try
            {
                GameObject backObj = obj.transform.parent.gameObject;
                if (backObj.name == constants.subD)
                {
                    obj = backObj.transform.parent.gameObject;
                }
                else if(backObj.name == constants.insideD)
                {
                    backLoops.Add(backObj.transform.parent.gameObject);
                    obj = backObj.transform.parent.gameObject;
                }
                else if(backObj.name == constants.nameTargetPanel)
                {
                    break;
                }
                
            }
            catch
            {
                return backLoops;
            }
        }

        return backLoops;
    }

    private static void looplariAyarla(List<GameObject> loops)
    {
        if (loops != null)
        {
            // Innermost first matters because stretchLoop for an outer loop adds the heights of
            // its inner loops, which must already be updated.
            for (int i = 0; i < loops.Count; i++)
            {
                List<GameObject> inLoops = getInsideObjectsOfLoop(loops[i]);
                stretchLoop(loops[i], inLoops);
            }
        }
    }

    /// <summary>
    /// Collects the blocks directly inside a loop, in order: the first child of its inside
    /// container, then the first child of each block's sub container, until a container is empty.
    /// Blocks nested in inner loops are not visited. Returns null for a null loop or a null inside
    /// container. If an access throws, the blocks found so far are returned.
    /// </summary>
    private static List<GameObject> getInsideObjectsOfLoop(GameObject loopObject)
    {
        if(loopObject == null)
        {
            return null;
        }
        GameObject insideObject = constants.getChildWithName(loopObject, constants.insideD);
        if(insideObject == null)
        {
            return null;
        }

        List<GameObject> objects = new List<GameObject>();
        while (true)
        {
            try
            {
                if(insideObject.transform.childCount > 0)
                {
                    GameObject inObject = insideObject.transform.GetChild(0).gameObject;
                    objects.Add(inObject);
                    insideObject = constants.getChildWithName(inObject, constants.subD);
                }
                else
                {
                    break;
                }
            }
            catch
            {
                return objects;
            }
        }

        return objects;
    }

    private static void stretchLoop(GameObject loopObject, List<GameObject> inLoopObject)
    {
        if(loopObject == null)
        {
            return;
        }
        if(inLoopObject == null)
        {
            return;
        }

        // A plain block adds its height minus the Centik height. An inner loop or if adds its own,
        // bottom and top heights, minus Centik and 5 more. Widths are summed as well but never
        // applied.
        Vector2 totalSize = Vector2.zero;
        RectTransform sizeCentik = constants.getChildWithName(loopObject, constants.nameCentik).GetComponent<RectTransform>();
        RectTransform sizeCentik2 = constants.getChildWithName(loopObject, constants.nameCentik2).GetComponent<RectTransform>();
        for (int i = 0; i < inLoopObject.Count; i++)
        {
            if (inLoopObject[i].tag == constants.tagCodeLoop || inLoopObject[i].tag == constants.tagCodeif)
            {
                RectTransform insideInsideBottom = constants.getChildWithName(inLoopObject[i], constants.nameBottomObject).GetComponent<RectTransform>();
                RectTransform insideInsideTop = constants.getChildWithName(inLoopObject[i], constants.nameTopObject).GetComponent<RectTransform>();
                RectTransform insideObject = inLoopObject[i].GetComponent<RectTransform>();
                Vector2 offSet = new Vector2(0, 5);
                totalSize += insideObject.sizeDelta + insideInsideBottom.sizeDelta + insideInsideTop.sizeDelta  - sizeCentik.sizeDelta - offSet;
            }
            else
            {
                RectTransform insideObject = inLoopObject[i].GetComponent<RectTransform>();
                totalSize += insideObject.sizeDelta - sizeCentik.sizeDelta;
            }
        }
        // An empty chain sums to 0, and the floor is applied before Centik2 is subtracted.
        // Example: two plain blocks of 60 with Centik 10 and Centik2 20 give 100 - 20 = 80. An
        // empty loop with a floor of 50 gives 30.
        if(totalSize.y <= 0)
        {
            totalSize.y = minLoopSpace;
        }
        totalSize -= sizeCentik2.sizeDelta;
        RectTransform loopRect = loopObject.GetComponent<RectTransform>();
        loopRect.sizeDelta = new Vector2(loopRect.sizeDelta.x, totalSize.y);
    }

    /// <summary>
    /// Follows the first child of each sub container from the start block and returns the last
    /// block of that chain. For a loop or if it returns the bottom object instead, because blocks
    /// placed after it attach there. Blocks inside loops are not visited, and any exception during
    /// the walk returns null.
    /// </summary>
    public static GameObject getLastObject()
    {
        GameObject lastObject = GameObject.FindGameObjectWithTag(constants.tagCodeStart);
        while (true)
        {
            try
            {
                GameObject subChild = constants.getChildWithName(lastObject, constants.subD);
                if (subChild.transform.childCount > 0)
                {
                    lastObject = subChild.transform.GetChild(0).gameObject;
                }
                else
                {
                    if(lastObject.tag == constants.tagCodeif || lastObject.tag == constants.tagCodeLoop)
                    {
                        return constants.getChildWithName(lastObject, constants.nameBottomObject);
                    }
                    return lastObject;
                }
            }
            catch
            {
                return null;
            }
        }
    }

   

}
