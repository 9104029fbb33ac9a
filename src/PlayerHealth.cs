/*
 * Tracks the player's health, flashes a damage overlay, and on death records coins and best score
 * and grants achievements. TakeDamage lowers health and raises a damaged flag that Update consumes
 * once per frame. The first time health reaches zero, TakeDamage calls Dead, which writes to the
 * database, stops movement, plays the death animation and shows the game-over panel. Two seconds
 * later Descanso checks the record, coin and games-played achievements in that order, then calls
 * ManagerLogrosInGame.guardarDatos. Awards can start ComprobarPlatino, which grants achievement 1
 * four seconds later when countLogros returns 17.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using AssemblyCSharp;

public class PlayerHealth : MonoBehaviour
{
    public int maxHealth = 100;
    public AudioClip clipDamage;
    AudioSource audioWitch;
    public int health;
    public Slider healthSlider;
    public Image damageImage;
    /// <summary>
    /// Fade rate per second toward clear: at 5 and 60 frames per second, each frame closes 5/60,
    /// about 8 percent, of the remaining gap.
    /// </summary>
    public float flashSpeed = 5f;
    public Color flashColor = new Color(1f, 0f, 0f);

    public GameObject panelGameOver;
    public Text points;
    public Text money;

    private Animator anim;
    private PlayerController playerMovement;

    /// <summary>
    /// Set by Dead; TakeDamage calls Dead only while this is false, so death handling runs once.
    /// </summary>
    public bool isDead;
    /// <summary>
    /// Set by TakeDamage and cleared at the end of every Update, so it marks damage taken since the
    /// previous frame.
    /// </summary>
    bool damaged;
    /// <summary>
    /// Opened in Start and used by Update for the sound setting and by Descanso; Dead,
    /// ComprobarLogroRecord and ComprobarPlatino open their own DataService instead.
    /// </summary>
    private DataService db;
    private bool isView;


    public Text textoLogro;
    public Image imgLogro;
    /// <summary>
    /// Indexed by an achievement's Tipe. The switches read indices 0 to 3, and any other Tipe
    /// leaves the previous sprite shown.
    /// </summary>
    public Sprite[] ImagenesLogros;
    public Animator animacionLogro;



    void Start()
    {
        db = new DataService(versionBD.BD_VERSION);
        anim = GetComponent<Animator>();
        audioWitch = GetComponent<AudioSource>();
        playerMovement = GetComponent<PlayerController>();
        health = maxHealth;
    }

    /// <summary>
    /// The damage sound plays on each Update that finds damaged set, and only when getSound returns
    /// true.
    /// </summary>
    void Update()
    {
        if (damaged)
        {
            damageImage.color = flashColor;
            if(db.getSound() == true)
            {
                PlaySoundDamage();
            }

        }
        else
        {
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }

        damaged = false;
    }

    /// <summary>
    /// The cast truncates, so 12.9 removes 12 and any amount under 1 removes nothing. Health can go
    /// below zero; it is not clamped.
    /// </summary>
    public void TakeDamage(double cantidad)
    {
        damaged = true;
        health -= (int)cantidad;
        healthSlider.value = health;

        if (health <= 0 && !isDead)
        {
            Dead();
        }
    }

    /// <summary>
    /// points and money are read with int.Parse, so non-numeric text throws before isDead is set or
    /// the panel is shown.
    /// </summary>
    public void Dead()
    {
        DataService db = new DataService(versionBD.BD_VERSION);
        db.UpdateCoins(int.Parse(money.text));

        // Captured before UpdateMaxScore so Descanso can still detect a new record. After the
        // update the stored best equals points, so an old 80 and a new 120 would otherwise compare
        // 120 with 120.
        int pointsAnterior = db.GetMaxScore();

        if (int.Parse(points.text) > pointsAnterior)
        {
            db.UpdateMaxScore(int.Parse(points.text));
        }
        isDead = true;

        anim.SetBool("isDie", true);
        playerMovement.desactivate = true;
        StartCoroutine(Descanso(pointsAnterior));
        // Needs a scene object named Bruja with a VideoRewardGame component; it copies whether the
        // reward video is loaded into videoCargado.
        GameObject.Find("Bruja").GetComponent<VideoRewardGame>().videoCargado = GameObject.Find("Bruja").GetComponent<VideoRewardGame>().rewardBasedVideo.IsLoaded();
        panelGameOver.SetActive(true);

    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so with Time.timeScale at 0 these checks wait until time
    /// resumes.
    /// </summary>
    private IEnumerator Descanso(int pointsAnterior)
    {
        yield return new WaitForSeconds(2);
        if(int.Parse(points.text) > pointsAnterior)
        {
            db.UpdateMaxScore(int.Parse(points.text));
            ComprobarLogroRecord();
        }
        comprobarLogro6000Monedas(db);
        comprobarLogrosPartidas(db);
        ManagerLogrosInGame.guardarDatos();
    }
    void PlaySoundDamage()
    {
        audioWitch.clip = clipDamage;
        audioWitch.Play();
    }

    /// <summary>
    /// Works on achievement 12 and is only called when the score beat the previous best. With Total
    /// 5 and Progress 4 it is awarded and UpdateLogro gets 5; with Progress 2 it becomes 3. An
    /// achievement already done still gets one unit.
    /// </summary>
    private void ComprobarLogroRecord()
    {
        DataService db = new DataService(versionBD.BD_VERSION);
        Logro pointsLogro = db.GetLogro(12);
        // Awarded when this record brings progress up to total. Otherwise one unit is added.
        if (pointsLogro.Progress + 1 == pointsLogro.Total && !pointsLogro.Done)
        {
            pointsLogro.Done = true;
            db.UpdateLogro(12, pointsLogro.Total);
            textoLogro.text = pointsLogro.Name;
            switch (pointsLogro.Tipe)
            {
                case 0:
                    imgLogro.sprite = ImagenesLogros[0];
                    break;
                case 1:
                    imgLogro.sprite = ImagenesLogros[1];
                    break;
                case 2:
                    imgLogro.sprite = ImagenesLogros[2];
                    break;
                case 3:
                    imgLogro.sprite = ImagenesLogros[3];
                    break;
            }
            animacionLogro.SetTrigger("isLogro");
            ReproducirSonidoLogro.reproducirSonido();
            // Every award path starts this check except those for achievements 2 and 3.
            StartCoroutine(ComprobarPlatino());
        }
        else
        {
            db.UpdateLogroUnit(12);
        }
    }

    /// <summary>
    /// Reads the coin total after Dead has passed the money text to UpdateCoins. At 5999 coins
    /// nothing happens; at 6000 or more, achievement 8 is awarded once and UpdateLogro gets 6000.
    /// </summary>
    private void comprobarLogro6000Monedas(DataService db)
    {
        int monedas = db.GetCoins();
        var logroCoins = db.GetLogro(8);
        if (monedas>=6000 && !logroCoins.Done)
        {
            logroCoins.Done = true;
            db.UpdateLogro(8, 6000);
            textoLogro.text = logroCoins.Name;
            switch (logroCoins.Tipe)
            {
                case 0:
                    imgLogro.sprite = ImagenesLogros[0];
                    break;
                case 1:
                    imgLogro.sprite = ImagenesLogros[1];
                    break;
                case 2:
                    imgLogro.sprite = ImagenesLogros[2];
                    break;
                case 3:
                    imgLogro.sprite = ImagenesLogros[3];
                    break;
            }
            animacionLogro.SetTrigger("isLogro");
            ReproducirSonidoLogro.reproducirSonido();
            StartCoroutine(ComprobarPlatino());
        }
    }

    /// <summary>
    /// Adds one game to each of achievements 2, 3 and 4 that is not done, then re-reads it, because
    /// the object fetched earlier holds the old Progress. With Total 10 and Progress 9, Progress
    /// becomes 10 and matches, so SetLogroDone marks it.
    /// </summary>
    private void comprobarLogrosPartidas(DataService db)
    {
        var logroPartida2 = db.GetLogro(2);
        var logroPartida3 = db.GetLogro(3);
        var logroPartida4 = db.GetLogro(4);
        if (!logroPartida2.Done)
        {
            db.UpdateLogroUnit(2);
            logroPartida2 = db.GetLogro(2);
            if(logroPartida2.Total == logroPartida2.Progress)
            {
                logroPartida2.Done = true;
                db.SetLogroDone(2);
                textoLogro.text = logroPartida2.Name;
                switch (logroPartida2.Tipe)
                {
                    case 0:
                        imgLogro.sprite = ImagenesLogros[0];
                        break;
                    case 1:
                        imgLogro.sprite = ImagenesLogros[1];
                        break;
                    case 2:
                        imgLogro.sprite = ImagenesLogros[2];
                        break;
                    case 3:
                        imgLogro.sprite = ImagenesLogros[3];
                        break;
                }
                animacionLogro.SetTrigger("isLogro");
                ReproducirSonidoLogro.reproducirSonido();
            }
                
        }
        if (!logroPartida3.Done)
        {
            db.UpdateLogroUnit(3);
            logroPartida3 = db.GetLogro(3);
            if (logroPartida3.Total == logroPartida3.Progress)
            {
                logroPartida3.Done = true;
                db.SetLogroDone(3);
                textoLogro.text = logroPartida3.Name;
                switch (logroPartida3.Tipe)
                {
                    case 0:
                        imgLogro.sprite = ImagenesLogros[0];
                        break;
                    case 1:
                        imgLogro.sprite = ImagenesLogros[1];
                        break;
                    case 2:
                        imgLogro.sprite = ImagenesLogros[2];
                        break;
                    case 3:
                        imgLogro.sprite = ImagenesLogros[3];
                        break;
                }
                animacionLogro.SetTrigger("isLogro");
                ReproducirSonidoLogro.reproducirSonido();
            }
        }
        if (!logroPartida4.Done)
        {
            db.UpdateLogroUnit(4);
            logroPartida4 = db.GetLogro(4);
            if (logroPartida4.Total == logroPartida4.Progress)
            {
                logroPartida4.Done = true;
                db.SetLogroDone(4);
                textoLogro.text = logroPartida4.Name;
                switch (logroPartida4.Tipe)
                {
                    case 0:
                        imgLogro.sprite = ImagenesLogros[0];
                        break;
                    case 1:
                        imgLogro.sprite = ImagenesLogros[1];
                        break;
                    case 2:
                        imgLogro.sprite = ImagenesLogros[2];
                        break;
                    case 3:
                        imgLogro.sprite = ImagenesLogros[3];
                        break;
                }
                animacionLogro.SetTrigger("isLogro");
                ReproducirSonidoLogro.reproducirSonido();
                StartCoroutine(ComprobarPlatino());
            }
        }
    }

    /// <summary>
    /// Re-reads achievement 1 from a fresh DataService after 4 seconds, so awards saved in the
    /// meantime are counted. It is granted only when not done and countLogros returns exactly 17.
    /// </summary>
    private IEnumerator ComprobarPlatino()
    {
        yield return new WaitForSeconds(4);
        DataService ds = new DataService(versionBD.BD_VERSION);
        Logro logroPlatino = ds.GetLogro(1);
        if (!logroPlatino.Done && ds.countLogros() == 17)
        {
            logroPlatino.Done = true;
            ds.SetLogroDone(1);
            textoLogro.text = logroPlatino.Name;
            switch (logroPlatino.Tipe)
            {
                case 0:
                    imgLogro.sprite = ImagenesLogros[0];
                    break;
                case 1:
                    imgLogro.sprite = ImagenesLogros[1];
                    break;
                case 2:
                    imgLogro.sprite = ImagenesLogros[2];
                    break;
                case 3:
                    imgLogro.sprite = ImagenesLogros[3];
                    break;
            }
            animacionLogro.SetTrigger("isLogro");
            ReproducirSonidoLogro.reproducirSonido();
        }
    }
}
