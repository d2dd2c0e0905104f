/*
 * A meteor rock that resets itself each time it is enabled. It moves to a random height above the
 * position recorded in Awake, becomes dynamic and visible again, and takes one of thirteen random
 * sprites. If it collides with something on layer 8 while tagged "rock", it turns kinematic, plays
 * both particle systems, shakes the camera and hides its sprite and collider. The GameObject
 * itself stays active.
 */
using UnityEngine;

public class AhRock : MonoBehaviour {


    public SpriteRenderer spren;
    public Sprite spr1;
    public Sprite spr2;
    public Sprite spr3;
    public Sprite spr4;
    public Sprite spr5;
    public Sprite spr6;
    public Sprite spr7;
    public Sprite spr8;
    public Sprite spr9;
    public Sprite spr10;
    public Sprite spr11;
    public Sprite spr12;
    public Sprite spr13;



    /// <summary>
    /// Captured once in Awake, so every respawn is measured from the first position, not from where
    /// the rock last landed.
    /// </summary>
    public Vector2 startpos;

    public ParticleSystem ps;
    public ParticleSystem ps2;
    public CircleCollider2D boxcol;
    public Rigidbody2D rb;


    private void Awake()
    {
        startpos = transform.position;
    }

    private void OnEnable()
    {
        rb.isKinematic = false;
        // Uses the int overload, so the lift is a whole number from 3 to 9; for example, startpos
        // (4, 0) gives a spawn between (4, 3) and (4, 9).
        transform.position = startpos + new Vector2(0, Random.Range(3, 10));
        spren.enabled = true;
        boxcol.enabled = true;

        // Gives 1 to 13, matching the thirteen sprite cases.
        int i = Random.Range(1, 14);

        switch(i)
        {
            case 1:
                spren.sprite = spr1;
                break;
            case 2:
                spren.sprite = spr2;
                break;
            case 3:
                spren.sprite = spr3;
                break;
            case 4:
                spren.sprite = spr4;
                break;
            case 5:
                spren.sprite = spr5;
                break;
            case 6:
                spren.sprite = spr6;
                break;
            case 7:
                spren.sprite = spr7;
                break;
            case 8:
                spren.sprite = spr8;
                break;
            case 9:
                spren.sprite = spr9;
                break;
            case 10:
                spren.sprite = spr10;
                break;
            case 11:
                spren.sprite = spr11;
                break;
            case 12:
                spren.sprite = spr12;
                break;
            case 13:
                spren.sprite = spr13;
                break;
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.layer == 8 && gameObject.tag == "rock") // если простой метеорит
        {
            // Kinematic mode stops the rock falling any further once it has landed.
            rb.isKinematic = true;
            Aud.MeteorExp();
            CameraShake.Shake(0.10f, 0.20f, CameraShake.ShakeMode.XY);
            ps.Play();
            ps2.Play();
            spren.enabled = false;
            boxcol.enabled = false;
        }
    }
}
