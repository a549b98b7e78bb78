using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the dance program in clickButton1.siraliListe one figure at a time: the active block is
/// highlighted, a loop's pass counter rises on the first block of each pass, the character's
/// animator trigger named by the block's tag is fired, and the next block is taken once that figure
/// has ended.
/// </summary>
public class characterMovement1 : MonoBehaviour
{
    public bool started;
    public int komutSirasi = 0;
    public GameObject aktifKomut;
    private bool animationPlaying = false;
    private bool figurBasladi = false;
    private Animator characterAnimator;

    void Start()
    {
        GameObject backgroundMusic = GameObject.Find(constants.nameMenuBgMusic);
        if (backgroundMusic != null) Destroy(backgroundMusic);
        characterAnimator = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        if (!started)
        {
            return;
        }
        if (animationPlaying)
        {
            // The trigger takes effect at the animator's next step, so the figure has ended once its
            // state has been entered and left again.
            if (characterAnimator.GetCurrentAnimatorStateInfo(0).IsName(aktifKomut.tag))
            {
                figurBasladi = true;
                return;
            }
            if (!figurBasladi)
            {
                return;
            }
            animationPlaying = false;
        }

        // After the last figure the character rests.
        if (komutSirasi >= clickButton1.siraliListe.Count)
        {
            started = false;
            return;
        }

        clickButton1.listeStruct komut = clickButton1.siraliListe[komutSirasi];
        if (komut.loopParent != null && komut.isFirstinaLoop) characterMovement.donguArttir(komut.loopParent);

        Image aktifKomutImage = komut.obj.GetComponent<Image>();
        if (aktifKomut != null)
        {
            aktifKomut.GetComponent<Image>().color = aktifKomutImage.color;
        }
        aktifKomutImage.color = new Color(0, 255, 0, 100);
        aktifKomut = komut.obj;

        characterAnimator.SetTrigger(aktifKomut.tag);
        animationPlaying = true;
        figurBasladi = false;
        komutSirasi++;
    }
}
