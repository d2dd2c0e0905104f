/*
 * Drives a boss fight. While state is 1 and dead is false, Update picks randomly between a staff
 * attack and a skull attack on a fixed cooldown, and turns the boss to face gg. Animation events
 * call PreStaffAttack, StaffAttack, ScullAttack and SetDamageble, which pass the projectile work
 * to AhRockSpawn and AhScullSpawn. Each accepted trigger tagged "hit2" costs one hp. At zero hp
 * the boss moves to state 2, calls tw.SetFree, switches to victory music, lowers the flag's enemy
 * count and records a Steam achievement.
 */
using UnityEngine;

public class AhPuch : MonoBehaviour {



    public Animator anim;
    public int state;       // 0 неактивный, 1 сражение
    public bool damageble;
    public bool dead;
    public bool isFacingRight;

    public GGMovement ggmove;
    public GameObject gg;
    public float timerAttack;
    /// <summary>
    /// Runtime countdown; timerAttack is the value it is reset to after each attack starts.
    /// </summary>
    private float _timerAttack;

    public AhRockSpawn ahrocksp;
    public AhScullSpawn ahscullsp;

    public ParticleSystem staffPS;
    public ParticleSystem scullPS;

    public Twin tw;

    public int hp;

    public AudioSource sor;
    public AudioClip hit;
    public AudioClip death;

    public Flag flag;

    private void Awake()
    {
        
    }

    private void OnEnable()
    {
        // The first attack comes half a second after enabling, whatever timerAttack is set to.
        _timerAttack = 0.5f;
        // Three accepted hits reach zero, since each one removes exactly one point.
        hp = 3;
        dead = false;
        damageble = true;
    }

    void Update()
    {

        if (!dead && state == 1)
        {

            // While the player is dead the cooldown freezes and no attack starts, but the facing
            // check below still runs.
            if (ggmove.dead == false)
            {
                if (_timerAttack <= 0)
                {
                    // Returns 0 or 1 with equal odds, because the int upper bound is excluded.
                    int i = Random.Range(0, 2);

                    if (i == 0)
                    {
                        // The animations fire the animation-event methods below
                        // (PreStaffAttack, StaffAttack, ScullAttack).
                        anim.Play("AhStaffAttack");
                    }
                    else
                    {
                        anim.Play("AhScullAttack");
                        scullPS.Play();
                    }

                    _timerAttack = timerAttack;
                }
                else
                {
                    _timerAttack -= Time.deltaTime;
                }
            }


            // Flips only when the player is strictly on the other side, so equal x positions cause
            // no turn.
            if (isFacingRight)       // Смотрит вправо
            {
                if (transform.position.x > gg.transform.position.x)
                {
                    Flip();
                }
            }
            else
            {       // Смотрит влево
                if (transform.position.x < gg.transform.position.x)
                {
                    Flip();
                }
            }
        }
    }


    public void StaffAttack()       // дропнулись все метеориты
    {
        ahrocksp.Attack();

        Aud.BigMeteoCollis(2f);
        staffPS.Play();

        CameraShake.Shake(0.20f * 2, 0.15f * 4, CameraShake.ShakeMode.XY);
    }

    public void PreStaffAttack()    // удаляются все метеориты со сцены
    {
        ahrocksp.TurnOff();
    }

    public void ScullAttack()       // дропается череп
    {
        ahscullsp.Attack();
    }



    /// <summary>
    /// Animation event that re-arms damage after the hit animation.
    /// </summary>
    private void SetDamageble()
    {
        damageble = true;
    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "hit2" && damageble)
        {
            // Cleared before hp changes, so later "hit2" triggers are ignored until the damage
            // animation calls SetDamageble.
            damageble = false;
            hp -= 1;

            // This is an equality test: with hp starting at 3, the third accepted hit lands here.
            if (hp == 0)
            {
                Aud.RockCollis(1f);
                sor.PlayOneShot(death);
                CameraShake.Shake(0.4f, 0.7f, CameraShake.ShakeMode.XY);
                // Leaving state 1 stops the attack and facing logic in Update; the animator
                // receives the same value.
                state = 2;
                anim.SetInteger("state", 2);
                tw.SetFree();
                Aud.ToVictoryMusic();
                flag.MinusEnemy();
                Steamworks.SteamUserStats.SetAchievement("Ah");
                Steamworks.SteamUserStats.StoreStats();

            }
            else
            {
                sor.PlayOneShot(hit);
                Aud.RockCollis(1f);
                anim.Play("AhDamage");
                CameraShake.Shake(0.3f, 0.5f, CameraShake.ShakeMode.XY);
            }

        }

    }

    /// <summary>
    /// Mirrors the sprite by negating local scale x, which keeps isFacingRight in step with the
    /// visible direction.
    /// </summary>
    public void Flip()
    {
        isFacingRight = !isFacingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
}
