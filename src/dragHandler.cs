/*
 * Lets a code block be dragged from an inventory panel into a scrolling target panel, where blocks
 * snap into a chain held in the hierarchy. A block's follower sits under its child named
 * constants.subD, and loop and if blocks hold their body under constants.insideD and expose a
 * bottomObject child. OnBeginDrag detaches a chained block, reopens the connector it leaves and
 * re-sizes the loops around it. The trigger callbacks record the last collider touched. OnEndDrag
 * snaps the block (a clone of it when it comes from the inventory) to that collider or to the end
 * of the main chain, or destroys it when it is dropped outside the target panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class dragHandler : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    Vector3 lastMousePosition = Vector3.zero;
    Vector3 startPosition;
    ScrollRect scrollTargetPanel;
    GameObject targetPanel, inventoryPanel, trashPanel, temporary;
    RectTransform targetPanelRect, inventoryPanelRect, trashPanelRect;
    /// <summary>
    /// minLoopSpace is the body height stretchLoop gives a loop whose contents add up to zero or
    /// less.
    /// </summary>
    float minLoopSpace, minifSpace;

    /// <summary>
    /// Set by the trigger callbacks: snapped says whether the dragged block currently touches
    /// another collider, and willSnapObject is that collider's object.
    /// </summary>
    private bool snapped;
    private GameObject willSnapObject;

    public void Start()
    {
        startPosition = this.transform.localPosition;
        GameObject mudCanvas = GameObject.Find(constants.nameMudCanvas);
        targetPanel = GameObject.Find(constants.nameTargetPanel);
        temporary = GameObject.Find(constants.nameTemporary);
        inventoryPanel = GameObject.Find(constants.nameInventoryPanel);
        trashPanel = constants.getChildWithName(constants.getChildWithName(mudCanvas, constants.namePanels), constants.nameTrashPanel);
        scrollTargetPanel = GameObject.Find(constants.nameScrollTarget).GetComponent<ScrollRect>();

        // If no object carries the loop tag, the lookup throws and the height falls back to 50.
        try {
            minLoopSpace = GameObject.FindGameObjectWithTag(constants.tagCodeLoop).GetComponent<RectTransform>().sizeDelta.y;
        } catch {
            minLoopSpace = 50;
        }

        try {
                minifSpace = GameObject.FindGameObjectWithTag(constants.tagCodeif).GetComponent<RectTransform>().sizeDelta.y;
        } catch {
            minifSpace =50;
        }

        targetPanelRect = targetPanel.transform as RectTransform;
        inventoryPanelRect = inventoryPanel.transform as RectTransform;
        trashPanelRect = trashPanel.transform as RectTransform;

        trashPanel.SetActive(false);
}

    public void OnDrag(PointerEventData eventData)
    {
        // Moves by the mouse delta since the last event rather than jumping to the pointer, so the
        // grab offset within the block is kept.
        Vector3 distance = Input.mousePosition - lastMousePosition;
        this.transform.position += distance;
        lastMousePosition = Input.mousePosition;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        lastMousePosition = Input.mousePosition;

        // While the block is dragged, only its top collider stays on, so it meets other blocks
        // through its top edge alone.
        onlyTopColliderEnable(this.gameObject);

        if (this.transform.parent != inventoryPanel.transform) {
            trashPanel.SetActive(true);

            // The block is leaving a chain, so the connector it hung from is reopened: under a
            // loop or if block that is the parent's bottomObject, otherwise the parent's own
            // bottom collider.
            if (this.gameObject.transform.parent.name == constants.subD) {
                GameObject upperObject = this.gameObject.transform.parent.parent.gameObject;
                if (upperObject.tag == constants.tagCodeLoop || upperObject.tag == constants.tagCodeif)
                {
                    openBottomCollider(constants.getChildWithName(upperObject, constants.nameBottomObject));
                } else
                {
                    openBottomCollider(upperObject);
                }
            }
            else if (this.gameObject.transform.parent.name == constants.insideD) {
                GameObject loop = this.gameObject.transform.parent.parent.gameObject;
                openLoopInsideCollider(loop);
            }


            // Enclosing loops are collected before re-parenting, because afterwards the block no
            // longer hangs under them; they are then re-sized without it.
            List<GameObject> backObjects = getAllBackLoopObject(this.gameObject);
            this.transform.SetParent(targetPanel.transform);
            looplariAyarla(backObjects);

            scrollTargetPanel.transform.SetSiblingIndex(2);
            this.transform.SetSiblingIndex(this.transform.parent.childCount - 1);
        } else {
            scrollTargetPanel.transform.SetSiblingIndex(0);
            this.transform.SetSiblingIndex(this.transform.parent.childCount - 1);
        }
    }

        public void OnEndDrag(PointerEventData eventDrag)
    {
        // A drop counts only when the pointer, not the block's bounds, is inside the target panel.
        if (RectTransformUtility.RectangleContainsScreenPoint(targetPanelRect, Input.mousePosition))
        {
            if (this.transform.parent == inventoryPanel.transform)
            {
                //new instance
                GameObject newInstance = Instantiate(this.gameObject, this.gameObject.transform, true);
                newInstance.transform.SetParent(targetPanel.transform);
                newInstance.name = (++constants.name).ToString();

                //reset old one posizitons
                this.transform.localPosition = startPosition;

                if (snapped) {
                    // A contact named "leavableArea" is not a snap target, so the block stays on
                    // the panel where it was dropped.
                    if (willSnapObject.name != "leavableArea")
                        yapistir(newInstance, willSnapObject);
                    
                } else {
                    // With no contact, the block is appended to whatever getLastObject finds at
                    // the end of the main chain.
                    yapistir(newInstance, this.getLastObject());
                }

                // Once placed, the top collider is turned off and the bottom connectors are turned
                // on, so later blocks can attach below this one.
                onlyBottomColliderEnable(newInstance);
            }
            else
            {
                trashPanel.SetActive(false);
                if (snapped)
                {
                    if (willSnapObject.name != "leavableArea")
                        yapistir(this.gameObject, willSnapObject);

                } else {
                    yapistir(this.gameObject, this.getLastObject());
                }
                onlyBottomColliderEnable(this.gameObject);
            }
        }
        else
        {
            // Dropped outside the target panel: an inventory block just returns home, while a
            // block taken from the chain is destroyed with a trash sound.
            if (this.transform.parent == inventoryPanel.transform)
            {
                this.transform.localPosition = startPosition;
            }
            else
            {
                sounds.playSound(sounds._trash, false);
                trashPanel.SetActive(false);
                Destroy(this.gameObject);
            }
        }

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Ignores its own collider; when several colliders overlap, the last one entered wins.
        if (col.gameObject == this.gameObject) {
            return;
        }
        willSnapObject = col.gameObject;
        snapped = true;
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        // Only leaving the recorded object clears snapped; leaving some other overlapping collider
        // keeps the current target.
        if (col.gameObject == willSnapObject)
            snapped = false;
    }

    /// <summary>
    /// Re-parents the dropped block under the connector's holder, closes that connector, re-sizes
    /// the enclosing loops, plays a snap sound and moves the block to the target's bottom-left
    /// point.
    /// </summary>
    void yapistir(GameObject suruklenen, GameObject willSnap)
    {
        // willSnap objesi en sondaki bottomObject ise subObject'ine yapistir.
        if (willSnap.tag == constants.tagBottomObject)
        {
            // A bottomObject belongs to a loop or if block, so the follower goes under that
            // block's own subD child, after the block.
            suruklenen.transform.SetParent(constants.getChildWithName(willSnap.transform.parent.gameObject, constants.subD).transform);
            closeBottomCollider(willSnap);
        }
        else if (willSnap.tag == constants.tagCodeLoop || willSnap.tag == constants.tagCodeif)
        {
            suruklenen.transform.SetParent(constants.getChildWithName(willSnap, constants.insideD).transform);
            closeLoopInsideCollider(willSnap);
        }
        else
        {
            suruklenen.transform.SetParent(constants.getChildWithName(willSnap, constants.subD).transform);
            closeBottomCollider(willSnap);
        }

        // Loops are re-sized after the new parent is set, so the inserted block is counted in
        // their heights.
        List<GameObject> backLoops = getAllBackLoopObject(suruklenen);
        looplariAyarla(backLoops);

        sounds.playSound(sounds._snap, false);

        Transform willSnapBottomLeft = constants.getChildWithName(willSnap, constants.nameBottomLeft).transform;
        Vector3 offset = Vector3.zero;

        // For loop and if blocks, the placement is shifted back by the vector from their
        // most-bottom-left point to their top-left point; other blocks are placed directly at the
        // target's bottom-left point.
        if (suruklenen.tag == constants.tagCodeLoop || suruklenen.tag == constants.tagCodeif)
        {
            Transform suruklenenLeftTop = constants.getChildWithName(suruklenen, constants.nameTopLeft).transform;
            Transform suruklenenLeftBottom = constants.getChildWithName(suruklenen, constants.nameMostBottomLeft).transform;
            offset = (suruklenenLeftTop.position - suruklenenLeftBottom.position);
        }

        suruklenen.transform.position = (willSnapBottomLeft.position - offset);

        // If the placed block lands in the lowest 30% of the screen, the target view scrolls down
        // until the block rises above that line. Example: on a 1080-pixel-tall screen the line is
        // at y = 324.
        float sinirAltSS = (Screen.height * 0.3f);
        if (suruklenen != null)
        {
            if (suruklenen.transform.position.y < sinirAltSS)
            {
                StartCoroutine(slideTargetScroll(suruklenen, sinirAltSS));
            }
        }
    }

    private IEnumerator slideTargetScroll(GameObject lastObject, float altsinir)
    {
        // Every 0.01 s or more, the normalized position drops by 0.001 until the block is above
        // the limit or the view reaches the bottom, so a full scroll takes at least ten seconds.
        float slideMiktar = 0.001f;
        do
        {
            yield return new WaitForSeconds(0.01f);
            this.scrollTargetPanel.verticalNormalizedPosition -= slideMiktar;
        } while (!(lastObject.transform.position.y > altsinir) && this.scrollTargetPanel.verticalNormalizedPosition > 0);
    }

    //loopun içine yazılan blokların toplam yüksekliğine göre loopun sizePicker'ını düzenler.
    public void stretchLoop(GameObject loopObject, List<GameObject> inLoopObject)
    {
        if (loopObject == null) {
            return;
        }
        if (inLoopObject == null) {
            return;
        }

        // Sums the body heights, each reduced by the height of the loop's constants.nameCentik
        // child; a nested loop or if block also adds its top and bottom parts and takes off 5
        // more.
        Vector2 totalOffset = Vector2.zero;
        RectTransform loopCentik = constants.getChildWithName(loopObject, constants.nameCentik).GetComponent<RectTransform>();
        RectTransform loopCentik2 = constants.getChildWithName(loopObject, constants.nameCentik2).GetComponent<RectTransform>();

        for (int i = 0; i < inLoopObject.Count; i++) {
            if (inLoopObject[i].tag == constants.tagCodeLoop || inLoopObject[i].tag == constants.tagCodeif){
                RectTransform bottom = constants.getChildWithName(inLoopObject[i], constants.nameBottomObject).GetComponent<RectTransform>();
                RectTransform top = constants.getChildWithName(inLoopObject[i], constants.nameTopObject).GetComponent<RectTransform>();
                RectTransform self = inLoopObject[i].GetComponent<RectTransform>();
                Vector2 bottomofBottom = new Vector2(0, 5);

                totalOffset +=  self.sizeDelta + bottom.sizeDelta + top.sizeDelta - loopCentik.sizeDelta - bottomofBottom;
            } else {
                RectTransform inLoopRect = inLoopObject[i].GetComponent<RectTransform>();

                totalOffset += inLoopRect.sizeDelta - loopCentik.sizeDelta;
            }
        }

        // A body that sums to zero or less uses minLoopSpace instead.
        if (totalOffset.y <= 0)
        {
            totalOffset.y = minLoopSpace;
        }
        // Example: two plain blocks 60 high with a 10-high constants.nameCentik give 2 × (60 − 10)
        // = 100; subtracting a 20-high constants.nameCentik2 makes the loop 80 high, with its
        // width unchanged.
        totalOffset -= loopCentik2.sizeDelta;
        RectTransform loopRect = loopObject.GetComponent<RectTransform>();
        loopRect.sizeDelta = new Vector2(loopRect.sizeDelta.x, totalOffset.y);
    }

    // suruklenen objeden en ust loopu halkasını bulur
    public GameObject getLoopObject(GameObject suruklenen)
    {
        // Climbs the chain through subD parents until it meets an insideD holder and returns that
        // loop; any other parent, or a missing one that throws, gives null.
        GameObject self = suruklenen;
        GameObject backparent;

        while (true)
        {
            try
            {
                backparent = self.transform.parent.gameObject;
                if (backparent.name == constants.subD)
                {
                    self = backparent.transform.parent.gameObject;
                    continue;
                }
                else if (backparent.name == constants.insideD)
                {
                    return backparent.transform.parent.gameObject;
                }
                return null;
            } catch  
            {
                return null;
            }
        }
    }

    // Loopun insideInsidekutucugunun Icindeki bütün objeleri getirir
    public List<GameObject> getInsideObjectsOfLoop(GameObject loopObject)
    {

        if (loopObject == null)
        {
            return null;
        }

        GameObject loopInsideInsidekutucuk = constants.getChildWithName(loopObject, constants.insideD);
        if (loopInsideInsidekutucuk == null)
        {
            return null;
        }

        // Walks the body like a linked list: the first child of insideD, then the first child of
        // each block's subD, until a holder is empty or a lookup fails.
        List<GameObject> objectList = new List<GameObject>();
       
        while (true) {
            try
            {
                if (loopInsideInsidekutucuk.transform.childCount > 0)
                {
                    GameObject child = loopInsideInsidekutucuk.transform.GetChild(0).gameObject;
                    objectList.Add(child);
                    loopInsideInsidekutucuk = constants.getChildWithName(child, constants.subD);
                }
                else
                {
                    break;
                }
                
            }
            catch {
                return objectList;
            }
        }

        return objectList;
    }

    // Suruklenen objenin geri gelen bütün loopları bulur
    public List<GameObject> getAllBackLoopObject(GameObject suruklenen)
    {
        // Unlike getLoopObject, this keeps climbing past each enclosing loop, so the list runs
        // from the innermost loop outward; re-sizing in that order lets each outer loop see its
        // inner loops' new heights.
        GameObject self = suruklenen;
        List<GameObject> willRefreshObj = new List<GameObject>();

        while (true)
        {
            try
            {
                GameObject backparent = self.transform.parent.gameObject;

                if (backparent.name == constants.subD)
                {
                    self = backparent.transform.parent.gameObject;
                    continue;
                }
                else if (backparent.name == constants.insideD)
                {
                    willRefreshObj.Add(backparent.transform.parent.gameObject);
                    self = backparent.transform.parent.gameObject;
                    continue;
                }
                else if (backparent.name == constants.nameTargetPanel)
                {
                    return willRefreshObj;
                }
                return willRefreshObj;
            }
            catch
            {
                return willRefreshObj;
            }
        }
    }

    // Loopları ayarla
    public void looplariAyarla(List<GameObject> loops)
    {
        if (loops == null) {
            return;
        }

        for  (int i = 0; i < loops.Count; i++) {
            GameObject loopObj = loops[i];
            List<GameObject> inloopObjects = getInsideObjectsOfLoop(loopObj);
            stretchLoop(loopObj, inloopObjects);
        }
    }

    // method only top collider, Only top collider enable
    public void onlyTopColliderEnable(GameObject obj)
    {
        // In these methods a block's first BoxCollider2D is its top connector, and its second is
        // the bottom connector, or the inside connector for loop and if blocks; a loop's
        // bottomObject child carries its own collider.
        BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();

        if (colliders.Length != 0)
        {
            colliders[0].enabled = true;
        }
        if (colliders.Length > 1)
        {
            colliders[1].enabled = false;
        }
        
        if (obj.tag == constants.tagCodeLoop || obj.tag == constants.tagCodeif)
        {
            GameObject bottomObject = constants.getChildWithName(obj, constants.nameBottomObject);

            BoxCollider2D[] bottomcolliders = bottomObject.GetComponents<BoxCollider2D>();
            if (bottomcolliders.Length != 0)
            {
                bottomcolliders[0].enabled = false;
            }
        }

    }

    // method only bottom collider, Only bottom collider enable
    public void onlyBottomColliderEnable(GameObject obj)
    {
        BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();

        if (colliders.Length != 0)
        {
            colliders[0].enabled = false;
        }

        if (colliders.Length > 1)
        {
            //Set the second Box Collider's enabled to true
            colliders[1].enabled = true;
        }

        if (obj.tag == constants.tagCodeLoop || obj.tag == constants.tagCodeif)
        {
            GameObject bottomObject = constants.getChildWithName(obj, constants.nameBottomObject);

            BoxCollider2D[] bottomcolliders = bottomObject.GetComponents<BoxCollider2D>();
            if (bottomcolliders.Length != 0)
            {
                bottomcolliders[0].enabled = true;
            }
        }
    }

    //Kapat
    public void closeBottomCollider(GameObject obj)
    {
        // A bottomObject's connector is its first collider; on any other block it is the second.
        if (obj.tag == constants.tagBottomObject) {
            BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();

            if (colliders.Length != 0)
            {
                colliders[0].enabled = false;
            }
        } else {
            BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();

            if (colliders.Length > 1)
            {
                colliders[1].enabled = false;
            }
        }
    }


    //Kapat
    public void closeLoopInsideCollider(GameObject obj)
    {
        BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();

        if (colliders.Length > 1)
        {
            colliders[1].enabled = false;
        }
    }

    //Ac
    public void openBottomCollider(GameObject obj)
    {
        if (obj.tag == constants.tagBottomObject)
        {
            BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();

            if (colliders.Length != 0)
            {
                colliders[0].enabled = true;
            }
        }
        else
        {
            BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();

            if (colliders.Length > 1)
            {
                colliders[1].enabled = true;
            }
        }
    }

    //Ac
    public void openLoopInsideCollider(GameObject obj)
    {
        BoxCollider2D[] colliders = obj.GetComponents<BoxCollider2D>();

        if (colliders.Length > 1)
        {
            //Set the second Box Collider's enabled to true
            colliders[1].enabled = true;
        }
    }

    // codeStart objesini bulur. EnAltındaki objeden boş subObject'ini bulur. bottomObject'i eğer loop block tiplerinden(if,loop) ise
    // onun bottomObject'ini döndürür. loop bloklarından değil ise kendisi objenin ekleneceği gameObject'i döndürür
    public GameObject getLastObject()
    {
        // Starts at the block tagged constants.tagCodeStart and follows the first children of subD
        // along the main chain, never into loop bodies; any exception, such as when no start block
        // exists, gives null.
        GameObject obj = GameObject.FindGameObjectWithTag(constants.tagCodeStart);

        while (true)
        {
            try
            {
                GameObject subObject = constants.getChildWithName(obj, constants.subD);
                if (subObject.transform.childCount > 0)
                {
                    obj = subObject.transform.GetChild(0).gameObject;
                    continue;
                }
                else
                {
                    if (obj.tag == constants.tagCodeif || obj.tag == constants.tagCodeLoop)
                    {
                        return constants.getChildWithName(obj, constants.nameBottomObject);
                    }
                    return obj;
                }

            }
            catch 
            {
                return null;
            }
        }
    }
}
