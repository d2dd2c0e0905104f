/*
 * Central sound hub. Awake copies the audio sources and clips set in the inspector into static
 * fields, so any script can play sounds through static methods such as Aud.Jump or Aud.RockCollis
 * without holding a reference. Clips play on different sources: music, s_gg for the player,
 * s_enemy for enemy deaths and hits, and s_other for world effects. Start picks level music from
 * the saved "curlevel" value. ToVictoryMusic, ToBossMucic and Win change the track later. Every
 * static method needs an Aud instance's Awake to have run first; until then the static fields are
 * null.
 */
using UnityEngine;

public class Aud : MonoBehaviour {





    /// <summary>
    /// Inspector slots; the static s_ copies below are the ones the static methods use.
    /// </summary>
    public AudioSource music;
    public AudioSource pause;
    public AudioSource gg;
    public AudioSource enemy;
    public AudioSource other;

    /// <summary>
    /// If several Aud instances exist, the last one to run Awake overwrites these shared fields.
    /// </summary>
    public static AudioSource s_music;
    public static AudioSource s_pause;
    public static AudioSource s_gg;
    public static AudioSource s_enemy;
    public static AudioSource s_other;

    

    // MUSIC
    // виды общих одиночных (напр win, boss) музык в Awake() превращены в static
    public AudioClip flowers;
    public AudioClip forest;
    public AudioClip swamp;
    public AudioClip junge;
    public AudioClip winter;
    public AudioClip lava;
    public AudioClip boss;
    /// <summary>
    /// Static copies of the music clips, filled in Awake.
    /// </summary>
    public static AudioClip _flowers;
    public static AudioClip _forest;
    public static AudioClip _swamp;
    public static AudioClip _junge;
    public static AudioClip _winter;
    public static AudioClip _lava;
    public static AudioClip _boss;

    public AudioClip pause_restart;
    public AudioClip win;
    public static AudioClip _pause_restart;
    public static AudioClip _win;





    // GG
    // виды Gg умений в Awake() превращены в static
    public AudioClip blabla;
    public AudioClip jump;
    public AudioClip jumpDown;
    public AudioClip hit1;
    public AudioClip hit2;
    public AudioClip slide;
    public AudioClip enterflag;
    public AudioClip readyflag;
    public AudioClip damage1;
    public AudioClip damage2;
    public AudioClip damage3;
    public AudioClip damage4;
    public AudioClip damage5;
    public AudioClip damage6;
    public AudioClip damage7;
    public AudioClip damage8;
    public AudioClip deathfall;
    public AudioClip death1;
    public AudioClip death2;
    public AudioClip death3;
    public AudioClip death4;
    public AudioClip death5;
    public AudioClip death6;
    public AudioClip death7;
    public AudioClip death8;
    public AudioClip death9;
    public AudioClip death10;

    
    /// <summary>
    /// Static copies of the player clips; the numbered sets feed the random pickers in Death and
    /// Damage.
    /// </summary>
    public static AudioClip _blabla;
    public static AudioClip _jump;
    public static AudioClip _jumpDown;
    public static AudioClip _hit1;
    public static AudioClip _hit2;
    public static AudioClip _slide;
    public static AudioClip _enterflag;
    public static AudioClip _readyflag;
    public static AudioClip _damage1;
    public static AudioClip _damage2;
    public static AudioClip _damage3;
    public static AudioClip _damage4;
    public static AudioClip _damage5;
    public static AudioClip _damage6;
    public static AudioClip _damage7;
    public static AudioClip _damage8;
    public static AudioClip _deathfall;
    public static AudioClip _death1;
    public static AudioClip _death2;
    public static AudioClip _death3;
    public static AudioClip _death4;
    public static AudioClip _death5;
    public static AudioClip _death6;
    public static AudioClip _death7;
    public static AudioClip _death8;
    public static AudioClip _death9;
    public static AudioClip _death10;






    // enemy
    // Трупы врагов в Awake() превращены в static
    public AudioClip smalldeath1;
    public AudioClip smalldeath2;
    public AudioClip smalldeath3;
    public AudioClip smalldeath4;
    public AudioClip smalldeath5;
    public AudioClip smalldeath6;
    public AudioClip bigdeath1;
    public AudioClip bigdeath2;
    public AudioClip bigdeath3;
    public AudioClip bigdeath4;
    public AudioClip bigdeath5;
    public AudioClip bigdeath6;
    public AudioClip bigdeath7;
    public AudioClip bigdeath8;
    public AudioClip bigdeath9;

    /// <summary>
    /// Static copies of the enemy death clips used by SmallDeath and BigDeath.
    /// </summary>
    public static AudioClip _smalldeath1;
    public static AudioClip _smalldeath2;
    public static AudioClip _smalldeath3;
    public static AudioClip _smalldeath4;
    public static AudioClip _smalldeath5;
    public static AudioClip _smalldeath6;
    public static AudioClip _bigdeath1;
    public static AudioClip _bigdeath2;
    public static AudioClip _bigdeath3;
    public static AudioClip _bigdeath4;
    public static AudioClip _bigdeath5;
    public static AudioClip _bigdeath6;
    public static AudioClip _bigdeath7;
    public static AudioClip _bigdeath8;
    public static AudioClip _bigdeath9;







    // OTHER
    // превращение в static в Awake()
    public AudioClip swish;
    public AudioClip root1;
    public AudioClip root2;
    public AudioClip root3;
    public AudioClip spearStuck;
    public AudioClip rockCollis;
    public AudioClip otrivRock;
    public AudioClip bigMeteoCollis;
    public AudioClip pshshsh; // кислотный выстрел из растения
    public AudioClip jumper;
    public AudioClip teleportInst; // мгновенное перемещение усилием воли
    public AudioClip vjuh;
    public AudioClip appear;
    public AudioClip getgear;
    public AudioClip getpoison;
    public AudioClip getcoin;
    public AudioClip restartenter;
    public AudioClip expmeteor;
    public AudioClip flymeteor;
    public AudioClip instmeteor;
    public AudioClip drotic;
    public AudioClip flagsparcles;
    public AudioClip enemyhitted;
    public AudioClip wingsteelkus;
    public AudioClip wind;
    public AudioClip stonecollis;
    public AudioClip endplatform;
    public AudioClip fallingplatform;


    /// <summary>
    /// Static copies of the world-effect clips, all played on s_other.
    /// </summary>
    public static AudioClip _swish;
    public static AudioClip _root1;
    public static AudioClip _root2;
    public static AudioClip _root3;
    public static AudioClip _spearStuck;
    public static AudioClip _rockCollis;
    public static AudioClip _otrivRock;
    public static AudioClip _bigMeteoCollis;
    public static AudioClip _pshshsh;
    public static AudioClip _jumper;
    public static AudioClip _teleportInst;
    public static AudioClip _vjuh;
    public static AudioClip _appear;
    public static AudioClip _getgear;
    public static AudioClip _getpoison;
    public static AudioClip _getcoin;
    public static AudioClip _restartenter;
    public static AudioClip _expmeteor;
    public static AudioClip _flymeteor;
    public static AudioClip _instmeteor;
    public static AudioClip _drotic;
    public static AudioClip _flagsparcles;
    public static AudioClip _enemyhitted;
    public static AudioClip _wingsteelkus;
    public static AudioClip _wind;
    public static AudioClip _stonecollis;
    public static AudioClip _endplatform;
    public static AudioClip _fallingplatform;


    /// <summary>
    /// Must run before any static method is called. Each line copies a reference, so changing an
    /// inspector field afterwards does not change the static copy.
    /// </summary>
    private void Awake()
    {
        s_music = music;
        s_pause = pause;
        s_gg = gg;
        s_enemy = enemy;
        s_other = other;

        _flowers = flowers;
        _forest = forest;
        _swamp = swamp;
        _junge = junge;
        _winter = winter;
        _lava = lava;
        _boss = boss;
        _pause_restart = pause_restart;
        _win = win;


        _blabla = blabla;
        _jump = jump;
        _jumpDown = jumpDown;
        _hit1 = hit1;
        _hit2 = hit2;
        _slide = slide;
        _enterflag = enterflag;
        _readyflag = readyflag;
        _damage1 = damage1;
        _damage2 = damage2;
        _damage3 = damage3;
        _damage4 = damage4;
        _damage5 = damage5;
        _damage6 = damage6;
        _damage7 = damage7;
        _damage8 = damage8;
        _deathfall = deathfall;
        _death1 = death1;
        _death2 = death2;
        _death3 = death3;
        _death4 = death4;
        _death5 = death5;
        _death6 = death6;
        _death7 = death7;
        _death8 = death8;
        _death9 = death9;
        _death10 = death10;



        _swish = swish;
        _root1 = root1;
        _root2 = root2;
        _root3 = root3;
        _spearStuck = spearStuck;
        _rockCollis = rockCollis;
        _otrivRock = otrivRock;
        _bigMeteoCollis = bigMeteoCollis;
        _pshshsh = pshshsh;
        _jumper = jumper;
        _teleportInst = teleportInst;
        _vjuh = vjuh;
        _appear = appear;
        _getgear = getgear;
        _getpoison = getpoison;
        _getcoin = getcoin;
        _restartenter = restartenter;
        _expmeteor = expmeteor;
        _flymeteor = flymeteor;
        _instmeteor = instmeteor;
        _drotic = drotic;
        _flagsparcles = flagsparcles;
        _enemyhitted = enemyhitted;
        _wingsteelkus = wingsteelkus;
        _wind = wind;
        _stonecollis = stonecollis;
        _endplatform = endplatform;
        _fallingplatform = fallingplatform;

        _smalldeath1 = smalldeath1;
        _smalldeath2 = smalldeath2;
        _smalldeath3 = smalldeath3;
        _smalldeath4 = smalldeath4;
        _smalldeath5 = smalldeath5;
        _smalldeath6 = smalldeath6;
        _bigdeath1 = bigdeath1;
        _bigdeath2 = bigdeath2;
        _bigdeath3 = bigdeath3;
        _bigdeath4 = bigdeath4;
        _bigdeath5 = bigdeath5;
        _bigdeath6 = bigdeath6;
        _bigdeath7 = bigdeath7;
        _bigdeath8 = bigdeath8;
        _bigdeath9 = bigdeath9;

    }

    void Start()
    {
        // Returns 0 when the key was never saved, which selects the first track.
        int i = PlayerPrefs.GetInt("curlevel");
        // Only values 0 to 5 map to a track; any other value starts no music here.
        switch(i)
        {
            case 0:
                s_music.clip = _flowers;
                s_music.Play();
                break;
            case 1:
                s_music.clip = _forest;
                s_music.Play();
                break;
            case 2:
                s_music.clip = _swamp;
                s_music.Play();
                break;
            case 3:
                s_music.clip = _junge;
                s_music.Play();
                break;
            case 4:
                s_music.clip = _winter;
                s_music.Play();
                break;
            case 5:
                s_music.clip = _lava;
                s_music.Play();
                break;
        }
    }

    public static void ToVictoryMusic()
    {
        // Skipped when the victory clip is already set, so repeated calls do not restart it.
        if(s_music.clip != _win)
        {
            s_music.clip = _win;
            s_music.Play();
            // Volume is forced back to full and the track loops, unlike Win below.
            s_music.volume = 1f;
            s_music.loop = true;
        }
    }

    public static void ToBossMucic()
    {
        // Uses the same guard as ToVictoryMusic, so a second call does not restart the boss track.
        if (s_music.clip != _boss)
        {
            s_music.clip = _boss;
            s_music.Play();
            s_music.volume = 1f;
            s_music.loop = true;
        }
    }

    /// <summary>
    /// Unlike ToVictoryMusic, this always restarts the win clip, even if it is already playing, and
    /// plays it once without looping.
    /// </summary>
    public static void Win()
    {
        s_music.clip = _win;
        s_music.Play();
        s_music.volume = 1f;
        s_music.loop = false;
    }



    public static void Jump()
    {
        // A volume scale of 1.5 makes the jump louder than the source's base level. PlayOneShot
        // layers the clip over anything s_gg is already playing.
        s_gg.PlayOneShot(_jump, 1.5f);
    }

    public static void JumpDown()
    {
        // Landing plays at half the source's level.
        s_gg.PlayOneShot(_jumpDown, 0.5f);
    }

    public static void Hit()
    {
        // Gives 0 or 1, so each hit clip has even odds.
        int i = Random.Range(0, 2);
        if(i == 0)
        {
            s_gg.PlayOneShot(_hit1);
        }
        else
        {
            s_gg.PlayOneShot(_hit2);
        }
    }

    public static void Slide()
    {
        s_gg.PlayOneShot(_slide, 0.5f);
    }
    public static void Death()
    {
        // Gives 1 to 10, one case per death clip, all at half volume.
        int i = Random.Range(1, 11);

        switch(i)
        {
            case 1:
                s_gg.PlayOneShot(_death1, 0.5f);
                break;
            case 2:
                s_gg.PlayOneShot(_death2, 0.5f);
                break;
            case 3:
                s_gg.PlayOneShot(_death3, 0.5f);
                break;
            case 4:
                s_gg.PlayOneShot(_death4, 0.5f);
                break;
            case 5:
                s_gg.PlayOneShot(_death5, 0.5f);
                break;
            case 6:
                s_gg.PlayOneShot(_death6, 0.5f);
                break;
            case 7:
                s_gg.PlayOneShot(_death7, 0.5f);
                break;
            case 8:
                s_gg.PlayOneShot(_death8, 0.5f);
                break;
            case 9:
                s_gg.PlayOneShot(_death9, 0.5f);
                break;
            case 10:
                s_gg.PlayOneShot(_death10, 0.5f);
                break;
        }
    }
    public static void DeathFall()
    {
        // Plays at the source's full level, unlike the random Death clips at half volume.
        s_gg.PlayOneShot(_deathfall);
    }
    public static void Damage()
    {
        // Gives 1 to 8, matching the eight damage clips.
        int i = Random.Range(1, 9);

        switch (i)
        {
            case 1:
                s_gg.PlayOneShot(_damage1, 0.5f);
                break;
            case 2:
                s_gg.PlayOneShot(_damage2, 0.5f);
                break;
            case 3:
                s_gg.PlayOneShot(_damage3, 0.5f);
                break;
            case 4:
                s_gg.PlayOneShot(_damage4, 0.5f);
                break;
            case 5:
                s_gg.PlayOneShot(_damage5, 0.5f);
                break;
            case 6:
                s_gg.PlayOneShot(_damage6, 0.5f);
                break;
            case 7:
                s_gg.PlayOneShot(_damage7, 0.5f);
                break;
            case 8:
                s_gg.PlayOneShot(_damage8, 0.5f);
                break;
        }
    }
    public static void GetCoin()
    {
        // Pickups use s_other, so they can overlap with player clips playing on s_gg.
        s_other.PlayOneShot(_getcoin, 0.5f);
    }

    public static void GetPoison()
    {
        s_other.PlayOneShot(_getpoison, 1.8f);
    }

    public static void GetGear()
    {
        s_other.PlayOneShot(_getgear);
    }

    public static void SmallDeath()
    {
        // Gives 1 to 6, selecting one of six small death clips.
        int i = Random.Range(1, 7);

        switch(i)
        {
            case 1:
                s_enemy.PlayOneShot(_smalldeath1, 0.5f);
                break;
            case 2:
                s_enemy.PlayOneShot(_smalldeath2, 0.5f);
                break;
            case 3:
                s_enemy.PlayOneShot(_smalldeath3, 0.5f);
                break;
            case 4:
                s_enemy.PlayOneShot(_smalldeath4, 0.5f);
                break;
            case 5:
                s_enemy.PlayOneShot(_smalldeath5, 0.5f);
                break;
            case 6:
                s_enemy.PlayOneShot(_smalldeath6, 0.5f);
                break;
        }
    }

    public static void BigDeath()
    {
        // Gives 1 to 9, selecting one of nine big death clips.
        int i = Random.Range(1, 10);

        switch(i)
        {
            case 1:
                s_enemy.PlayOneShot(_bigdeath1, 0.5f);
                break;
            case 2:
                s_enemy.PlayOneShot(_bigdeath2, 0.5f);
                break;
            case 3:
                s_enemy.PlayOneShot(_bigdeath3, 0.5f);
                break;
            case 4:
                s_enemy.PlayOneShot(_bigdeath4, 0.5f);
                break;
            case 5:
                s_enemy.PlayOneShot(_bigdeath5, 0.5f);
                break;
            case 6:
                s_enemy.PlayOneShot(_bigdeath6, 0.5f);
                break;
            case 7:
                s_enemy.PlayOneShot(_bigdeath7, 0.5f);
                break;
            case 8:
                s_enemy.PlayOneShot(_bigdeath8, 0.5f);
                break;
            case 9:
                s_enemy.PlayOneShot(_bigdeath9, 0.5f);
                break;
        }
    }

    public static void EnemyDamage()
    {
        // The enemy hit clip plays on the enemy source at half volume.
        s_enemy.PlayOneShot(_enemyhitted, 0.5f);
    }

    public static void Appear()
    {
        // The only method here that checks its clip first, so a scene without an appear clip plays
        // nothing.
        if (_appear != null)
        {
            s_other.PlayOneShot(_appear);
        }
    }


    public static void Wind()
    {
        s_other.PlayOneShot(_wind);
    }

    public static void Stone()
    {
        s_other.PlayOneShot(_stonecollis);
    }

    public static void MeteorInst()
    {
        // The instant meteor plays at 0.4 and the explosion below at 1.5, so explosions sound much
        // louder.
        s_other.PlayOneShot(_instmeteor, 0.4f);
    }

    public static void MeteorExp()
    {
        s_other.PlayOneShot(_expmeteor, 1.5f);
    }

    /// <summary>
    /// Plays on two sources at once: the sparkle effect on s_other and the player's clip on s_gg.
    /// </summary>
    public static void FlagReady()
    {
        s_other.PlayOneShot(_flagsparcles);
        s_gg.PlayOneShot(_readyflag);
    }

    /// <summary>
    /// Same pairing as FlagReady, with the entry clip on s_gg.
    /// </summary>
    public static void FlagEnter()
    {
        s_other.PlayOneShot(_flagsparcles);
        s_gg.PlayOneShot(_enterflag);
    }

    public static void Drotik()
    {
        s_other.PlayOneShot(_drotic, 0.7f);
    }
    public static void EndPlatformFalling()
    {
        s_other.PlayOneShot(_endplatform, 0.7f);
    }

    /// <summary>
    /// From here on, callers choose the loudness; the float goes straight through as the
    /// PlayOneShot volume scale. For example, AhPuch calls RockCollis(1f) and BigMeteoCollis(2f).
    /// </summary>
    public static void FallPlatform(float vol)
    {
        s_other.PlayOneShot(_fallingplatform, vol);
    }

    public static void RockCollis(float loud)
    {
        s_other.PlayOneShot(_rockCollis, loud);
    }

    public static void OtrivRock(float loud)
    {
        s_other.PlayOneShot(_otrivRock, loud);
    }
    public static void BigMeteoCollis(float loud)
    {
        s_other.PlayOneShot(_bigMeteoCollis, loud);
    }
    public static void Pshshshs(float loud)
    {
        s_other.PlayOneShot(_pshshsh, loud);
    }
    public static void Jumper(float loud)
    {
        s_other.PlayOneShot(_jumper, loud);
    }
    public static void TeleportInst2Stage(float loud)
    {
        s_other.PlayOneShot(_teleportInst, loud);
    }
    public static void SpearStuckInTree(float vol)
    {
        s_other.PlayOneShot(_spearStuck, vol);
    }

    public static void Roots(float vol)
    {
        // Gives 1 to 3, selecting one of three root clips at the caller's volume.
        int i = Random.Range(1, 4);
        switch (i)
        {
            case 1:
                s_other.PlayOneShot(_root1, vol);
                break;
            case 2:
                s_other.PlayOneShot(_root2, vol);
                break;
            case 3:
                s_other.PlayOneShot(_root3, vol);
                break;
        }
    }

    public static void RockSwish(float vol)
    {
        s_other.PlayOneShot(_swish, vol);
    }



}
