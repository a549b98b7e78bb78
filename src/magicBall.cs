/*
 * Drives a projectile that firlat places and releases. It waits gecikmeSuresi seconds, then
 * travels along its direction and destroys itself once kalisSuresi seconds have passed. On hitting
 * an object tagged as an enemy, it plays that enemy's death animation and removes both after short
 * delays.
 */
using UnityEngine;

public class magicBall : MonoBehaviour {
    public float speed = 1.0f;
    public float kalisSuresi = 3;
    public float gecikmeSuresi = 0.5f;
    private characterMovement scriptMovement;
    private GameObject character;
    public bool firlatildi;
    Vector3 direction;
    private float gecenSure;

    // Use this for initialization
    void Start() {
        // Needs an object with the character tag to exist when this starts.
        character = GameObject.FindGameObjectWithTag(constants.tagCharacter);
        scriptMovement = character.GetComponent<characterMovement>();
    }

    void FixedUpdate() {
        if (firlatildi) {
            Debug.Log("Geçen Süre : " + gecenSure + "  -  Gecikme : " + gecikmeSuresi);
            gecenSure += Time.fixedDeltaTime;
            // Destroy only takes effect at the end of the frame, so the move below still runs on
            // this step.
            if (gecenSure >= kalisSuresi) {
                Destroy(gameObject);
            }
            if (gecenSure > gecikmeSuresi) {
                // The direction is not normalized, so its length scales the travel speed.
                this.transform.position += direction * Time.fixedDeltaTime * speed;
            }
        }
    }
    public void firlat(Vector3 _startPos, Vector3 _direction) {
        Vector3 firlatmaVektor = constants.getChildWithName(character, constants.nameMagicBallPoint).transform.position;
        // Keeps the start x and z, takes the launch point's height, and adds half the direction.
        // For example, start (2,0,4), height 1.5 and direction (0,0,2) give (2,1.5,5).
        Vector3 firlatmaPos = new Vector3(_startPos.x, firlatmaVektor.y, _startPos.z) + (_direction / 2.0f);
        this.transform.position = firlatmaPos;
        direction = _direction;
        gameObject.tag = constants.tagMagicBallGo;
        gameObject.SetActive(true);
        firlatildi = true;
    }
    void OnTriggerEnter(Collider col) {
        // Hits on objects with any other tag are ignored, and the ball keeps flying.
        if (col.gameObject.tag == constants.tagEnemy) {
            // Acts on the enemy that was hit, and turns its collider off so it cannot trigger again.
            col.gameObject.GetComponent<Animator>().SetTrigger(constants.animationDead);
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(col.gameObject, 2.5f);
            Destroy(gameObject, 0.5f);
        }
    }
}
