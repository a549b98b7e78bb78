using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial hint: a faded clone of a block slides toward a target and jumps back, over and over,
/// carrying this arrow image with it, until stopDragAnimation is called.
/// </summary>
public class dragAnimation : MonoBehaviour
{

    /*
     * Bu script ödevi anladınız popup'larının içindeki dragAnimasyonu için kullanılır. Bu animasyon içerikteki bir nesneyi
     * aşağıdaki kodlar öğesi sürükleniyor gibi gösteren bir animasyondur.
     */
    private bool animate = false;
    private Image dragImage;
    private GameObject draggingObject;
    private Vector3 startingPoint, gotoPoint;
    /// <summary>
    /// This is the fraction of the remaining distance covered per FixedUpdate. Larger values make
    /// the slide faster.
    /// </summary>
    private float speed = 0.025f;


    void Start()
    {
        // dragImage is only set here, so showDrag must not run before this component's Start.
        dragImage = GetComponent<Image>();
    }


    /*
     * Bu fonksiyon dışarıdan _draggingObjet ve endObject parametreleriyle çağırılıp animasyon başlatılır. Animasyonda kaydırılan nesne objesi
     * endObject üzerine kaydırılıyormuş gibi yapar.
     */
    public void showDrag(GameObject _draggingObject, GameObject endObject)
    {
        // The clone is placed beside the original, so the real block never moves. Its dragHandler
        // is turned off so the hint copy cannot be dragged, and its colliders so that a block the
        // player drops where the hint slides does not snap onto the copy.
        draggingObject = Instantiate(_draggingObject, _draggingObject.transform.parent);                                            //Dışardan gelen draggingObject referansının bir örneği alınır. Bu referans replace
        draggingObject.GetComponent<dragHandler>().enabled = false;                                                     //edileceği için dupe alınıyor. dupe alınan objenin dragHandler scripti kapatılıyor.
        foreach (BoxCollider2D collider in draggingObject.GetComponents<BoxCollider2D>()) collider.enabled = false;
        gotoPoint = endObject.transform.Find(constants.nameBottomLeft).gameObject.transform.position;
        startingPoint = _draggingObject.transform.position;

        Color c = draggingObject.GetComponent<Image>().color;                                                                //ilgili objenin kendi componenti ve çocukları imageları opaklaştırılıyor
        c.a = 0.42f;
        draggingObject.GetComponent<Image>().color = c;


        if (draggingObject.tag == constants.tagCodeif || draggingObject.tag==constants.tagCodeLoop)
        {
            GameObject topObject, bottomObject;
            topObject = draggingObject.transform.Find(constants.nameTopObject).gameObject;
            bottomObject = draggingObject.transform.Find(constants.nameBottomObject).gameObject;
            Color cTop = topObject.GetComponent<Image>().color;
            cTop.a = 0.42f;
            topObject.GetComponent<Image>().color = cTop;
            Color cBottom = bottomObject.GetComponent<Image>().color;
            cBottom.a = 0.42f;
            bottomObject.GetComponent<Image>().color = cBottom;

            // For if and loop blocks, the target point is lowered by the height of the top part.
            gotoPoint = gotoPoint - new Vector3(0, topObject.GetComponent<RectTransform>().rect.height, 0);                  //eğer bir koşul öğesi ise animasyon okları kodlar öğesi gibi değil topun üst sağ kısmından yapılmalı
        }

        this.gameObject.SetActive(true);                                                                                    //display tekrardan açılıyor
        this.transform.position = draggingObject.transform.Find(constants.subD).position;                                  //animasyon oku draggingObjesine koyuluyor
        // The arrow is parented to the clone so it moves with it. stopDragAnimation reparents it
        // to the tutorial canvas before destroying the clone, so the arrow survives.
        this.gameObject.transform.SetParent(draggingObject.transform);                                                      //animasyon oku draggingObj'ye çocuk yapılıyor
        animate = true;                                                                                                     //animasyonu fixedupdate fonksiyonunun çalıştırabilmesi için animate flagi "true" oluyor
        dragImage.enabled = true;
    }

    //animasyonun durmasını sağlayan fonksiyon
    public void stopDragAnimation()
    {
        animate = false;
        dragImage.enabled = false;
        this.gameObject.transform.SetParent(GameObject.FindGameObjectWithTag(constants.tagCanvasTutorial).transform);         //animasyon her durmak zorunda olduğu için dragAnim objesi oynamıyorken düzenli olsun diye
                                                                                                                              //CanvasPopTutorial'ın çocuğu haline getiriliyor
        Destroy(draggingObject);                                                                                            //animasyonun offsetinde bu objenin bir klonu var. Destroy edilmezse objede kalıyor
    }


    /*
     * Burada animasyon oku hareket ettiriliyor
     */
    private void FixedUpdate()
    {
        if (animate==false)                                                                                                 //animasyonu yapmayı sağlayan animate flagi kapalıysa animasyonu durdur
        {
            dragImage.enabled = false;
            return;
        }

        // Slerp with a fixed 0.025 factor covers 2.5% of the remaining distance each physics step.
        // The clone slows as it nears the target and never exactly reaches it, which is why the
        // tolerance check below is needed.
        draggingObject.transform.position = Vector3.Slerp(draggingObject.transform.position, gotoPoint, speed);             //belirlenen noktaya kaydırma animasyonu
        // Being within 5 units on both x and y counts as arrival. The clone then jumps back to
        // startingPoint and the slide starts again.
        if (draggingObject.transform.position.x >= gotoPoint.x - 5f && draggingObject.transform.position.x <= gotoPoint.x + 5f &&//bu if belirlenen noktaya giderken offsetini de düzenliyor
            draggingObject.transform.position.y >= gotoPoint.y - 5f && draggingObject.transform.position.y <= gotoPoint.y + 5f)  
        {
            draggingObject.transform.position = startingPoint;
        }
    }
}
