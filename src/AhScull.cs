/*
 * A homing skull projectile. OnEnable resets it to a visible, weightless flying state with the
 * spear hidden, and gives it a launch push. While flying, each physics step pushes it along local
 * negative x and rotates it so that axis points at a spot 1.5 units above the player. After timer
 * seconds gravity takes over and steering stops. Hitting the player or layer 8 hides the skull,
 * shows the spear object and freezes the body.
 */
using UnityEngine;

public class AhScull : MonoBehaviour {


    public ParticleSystem psExp;
    public ParticleSystem psFire;

    public Rigidbody2D rb;
    public CircleCollider2D circcol;

    public float timer;
    public float startForce;
    public float force;
    private float _timer;

    public GameObject spear;
    public GameObject player;
    /// <summary>
    /// True only from OnEnable until the timer expires or a collision happens.
    /// </summary>
    bool fly;

    Vector2 _direction;
    Vector2 _playerPosition;
    float _angle;
    public SpriteRenderer spren;

    public AudioSource sor;
    public AudioClip clip1;
    public AudioClip clip2;

    private void Awake()
    {

    }

    private void OnEnable()
    {
        spren.enabled = true;
        spear.SetActive(false);
        fly = true; 
        rb.isKinematic = false;
        rb.gravityScale = 0;
        circcol.enabled = true;
        psFire.Play();
        rb.AddRelativeForce(new Vector2(-startForce, 0));
        sor.PlayOneShot(clip1);

        _timer = timer;
    }

    private void FixedUpdate()
    {
        if(fly)
        {
            if(_timer <= 0)
            {
                rb.gravityScale = 1;
                fly = false;
            }         
            else
            {
                // Time.deltaTime inside FixedUpdate returns the fixed step, so timer is measured
                // in seconds of physics time.
                _timer -= Time.deltaTime;
            }


            // Still runs in the step where the timer expires, so one last push and turn happen
            // before gravity takes over.
            rb.AddRelativeForce(new Vector2(-force, 0));
            _playerPosition = player.transform.position + new Vector3(0, 1.5f, 0);
            _direction = (_playerPosition - (Vector2)transform.position).normalized;
            // Adding 180 degrees points local negative x at the target. A target straight to the
            // right gives atan2 0, so the angle is 180, and the -force push along local x then
            // points right.
            _angle = Mathf.Atan2(_direction.y, _direction.x) * Mathf.Rad2Deg + 180;
            transform.rotation = Quaternion.AngleAxis(_angle, Vector3.forward);
        }


    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player" || col.gameObject.layer == 8) // столкновение с цпи или землей
         {
            spren.enabled = false;
            spear.SetActive(true);
            psExp.Play();
            psFire.Stop();
            rb.isKinematic = true;
            circcol.enabled = false;
            fly = false;
            sor.PlayOneShot(clip2);
        }
    }
}
