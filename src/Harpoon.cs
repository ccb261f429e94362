/*
 * On Start a thrown harpoon pushes itself along its up axis with strong gravity, at half force if
 * it begins inside the sea. Each frame it turns toward its direction of travel by at most
 * smoothSpeed degrees. Entering the sea halves its speed and removes gravity, and leaving doubles
 * speed and restores gravity. Hitting a whale target destroys it and, unless the whale is
 * invincible, costs the whale one health with a blood splash and a hurt sound.
 */
using UnityEngine;

public class Harpoon : MonoBehaviour
{

    public float speed = 10;
    public float smoothSpeed = 10;
    private Rigidbody2D rb;
    public bool inSea;
    public LayerMask seaMask;
    public float directionAngle;
    public GameObject bloodChunk;
    public GameManager gm;

    // Use this for initialization
    void Start()
    {
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        directionAngle = transform.eulerAngles.z;
        inSea = false;
        rb = GetComponent<Rigidbody2D>();
        // Checks for sea at the spawn point, so the launch force can be halved before any trigger
        // callback runs.
        if (Physics2D.OverlapCircle(transform.position, .1f, seaMask))
        {
            inSea = true;
        }
        if (!inSea)
        {
            rb.AddForce(transform.up * speed);
        }
        else
        {
            rb.AddForce(transform.up * (speed * .5f));
        }
        rb.gravityScale = 5;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 newLookDir = rb.velocity;

        float angleRad = Mathf.Atan2(newLookDir.y, newLookDir.x);

        float angle = angleRad * Mathf.Rad2Deg;
        // Minus 90 lines the sprite's up axis up with the direction of travel.
        RotateTowards(angle - 90f);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Sea")
        {
            // A harpoon that enters and then leaves the sea ends at its former speed: times 0.5,
            // then times 2.
            rb.velocity *= 0.5f;
            inSea = true;
            rb.gravityScale = 0;
        }
    }

    void SmallSplash()
    {
        for (int i = 0; i < 20; i++)
        {
            GameObject newChunk = (GameObject)Instantiate(bloodChunk, transform.position, Quaternion.identity);
            float randomScale = Random.Range(.1f, .3f);
            newChunk.transform.localScale = new Vector2(randomScale, randomScale);
            newChunk.GetComponent<SeaChunk>().velocityModifier = .01f;
            newChunk.GetComponent<SeaChunk>().bigSplash = true;
            newChunk.GetComponent<SeaChunk>().velocity = new Vector2(Random.Range(-.1f, .1f), Random.Range(.1f, .2f));
            Destroy(newChunk, 2);
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "WhaleTarget")
        {
            // Destroy takes effect at the end of the frame, so the damage block below still runs
            // in this call.
            Destroy(gameObject);
        }
		if (col.gameObject.tag == "WhaleTarget" && !gm.whaleInvincible){
			SmallSplash ();
			gm.whaleHealth -= 1;
			AudioSource.PlayClipAtPoint(gm.whaleHurtAudioClip, transform.position);
		}
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Sea")
        {
            rb.velocity *= 2;
            inSea = false;
            rb.gravityScale = 5;
        }
    }

    private void RotateTowards(float targetAngle)
    {
        directionAngle = Mathf.MoveTowardsAngle(directionAngle, targetAngle, smoothSpeed);
        rb.MoveRotation(directionAngle);
    }
}
