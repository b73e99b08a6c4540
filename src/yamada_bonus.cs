/*
 * Controls the player character in the bonus round. Start takes the inspector HitPoint as the
 * health maximum and draws the health bar from it. A trigger hit from any enemy or enemy attack
 * ends the run, calling GameOver on the four sibling lane managers, found by name, then hiding the
 * HUD and clearing objParrent's children. Public methods set the defence value and animation
 * speed, toggle buttons and play sounds; Die_charac1 runs the timed game-over panel sequence.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using System.Collections;


public class yamada_bonus : MonoBehaviour {
    public static bool check;
    public GameObject objParrent;
    public GameObject _slider;

    public GameObject slider_mo;
    public GameObject slider_bg;
    public GameObject Icon;

    public AudioClip[] dinh_don;
    public AudioClip[] character_die;
    public AudioClip[] dam_kiem;
    public AudioClip[] doDon;

    public GameObject do_don_eff;
    public GameObject dinhDonEff;

    public GameObject eff_bg1;
    public GameObject eff_bg2;
    public GameObject Panel_gameOver;
    public GameObject GameManager;

    public Transform button;
    public int score;
    private int count_swing;
    private int b;
    private int count;
    private AudioSource aus;

    private Vector3 pos;

    private Vector3 pos_parrent;
    public GameObject bg_eff;
    /// <summary>
    /// Current health; Start copies it into total_hit before the tutorial override, so the bar's
    /// ratio uses the inspector value as its maximum.
    /// </summary>
    public float HitPoint;
    private float total_hit;
    private float _Defender;
    private float hieu;
    private bool trangthai;
    private bool phan_don;

    public AudioClip hoimauAudio;

    /// <summary>
    /// Base defence, set in Start to 3 plus the saved "Defen" bonus (0 when none is saved).
    /// </summary>
    public float Set_Defender;

    public static int count_phandon;

    public GameObject time_ingame;
    public GameObject memory;

    public static int countMana;

    public static int countManaBoss;

    public GameObject panel_mo;

    private bool parryReady = false;

    private int tu;
    public GameObject title51;
    public GameObject great;
    public GameObject btnThu;
    public GameObject eff2222;
    public GameObject button_game;
    public GameObject bonus;

    public GameObject parent;
    public GameObject backgroud;

    public GameObject hitpoint;


    void Start() {

        total_hit = HitPoint;
        // Offset from the slider to the icon; scaling it by the health ratio keeps the icon at the
        // end of the shrunk bar.
        pos = Icon.transform.position - _slider.transform.position;
        pos_parrent = this.transform.parent.position;
        score = 0;
        iTween.FadeTo(panel_mo, 0, 0f);
        Set_Defender = 3f + PlayerPrefs.GetFloat("Defen");

        count_phandon = 0;

        countMana = 0;
        countManaBoss = 0;

        // In the tutorial, health starts at 60: with an inspector HitPoint of 100, the bar scales
        // to 0.6 wide, the icon moves 60% along the offset, and slider_mo gets alpha 0.6.
        if (Application.loadedLevelName == "Tutorial") {
            HitPoint = 60;

            iTween.ScaleTo(_slider.gameObject, new Vector3(HitPoint / total_hit, 1f, 1f), 0.5f);
            Vector3 temp = pos * (HitPoint / total_hit);
            iTween.MoveTo(Icon.gameObject, _slider.transform.position + temp, 0.5f);

            iTween.FadeTo(slider_mo, HitPoint / total_hit, 0f);
        }
    }

    /// <summary>
    /// Both tags end the run the same way; only an Enemy_Attack hit also destroys the colliding
    /// object.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Enemys") {
            button.transform.localScale = new Vector3(0f, 0f, 0f);
            GetComponent<Animator>().Play("die_bonus");
            // Each manager is found by name under this object's parent, so all four must exist
            // there.
            this.transform.parent.FindChild("GameManager_bonus").GetComponent<manager_bonus>().GameOver();
            this.transform.parent.FindChild("GameManager_bonus_trai").GetComponent<manager_bonus>().GameOver();
            this.transform.parent.FindChild("GameManager_bonus_tren").GetComponent<manager_bonus>().GameOver();
            this.transform.parent.FindChild("GameManager_bonus_duoi").GetComponent<manager_bonus>().GameOver();

            // Range(0,2) yields 0 or 1, so character_die needs at least two clips.
            int die_clip = UnityEngine.Random.Range(0, 2);
            aus = this.GetComponent<AudioSource> ();
			aus.clip = character_die [die_clip];
			aus.Play ();

            slider_bg.SetActive(false);
            _slider.SetActive(false);
            Icon.SetActive(false);
            memory.GetComponent<Game_m>().level(0);

            eff_bg2.SetActive(true);  //bat effect change bg
            iTween.FadeTo(panel_mo, 1f, 0.5f);

            // Destroys every child of objParrent, emptying it for the end of the run.
            foreach (Transform _child in objParrent.transform) {
                Destroy(_child.gameObject);
            }
        }

        if (other.gameObject.tag == "Enemy_Attack") {
            button.transform.localScale = new Vector3(0f, 0f, 0f);
            GetComponent<Animator>().Play("die_bonus");
            this.transform.parent.FindChild("GameManager_bonus").GetComponent<manager_bonus>().GameOver();
            this.transform.parent.FindChild("GameManager_bonus_trai").GetComponent<manager_bonus>().GameOver();
            this.transform.parent.FindChild("GameManager_bonus_tren").GetComponent<manager_bonus>().GameOver();
            this.transform.parent.FindChild("GameManager_bonus_duoi").GetComponent<manager_bonus>().GameOver();

            int die_clip = UnityEngine.Random.Range(0, 2);
            aus = this.GetComponent<AudioSource>();
            aus.clip = character_die[die_clip];
            aus.Play();

            slider_bg.SetActive(false);
            _slider.SetActive(false);
            Icon.SetActive(false);
            memory.GetComponent<Game_m>().level(0);

            eff_bg2.SetActive(true);  //bat effect change bg
            iTween.FadeTo(panel_mo, 1f, 0.5f);

            foreach (Transform _child in objParrent.transform) {
                Destroy(_child.gameObject);
            }

            Destroy(other.gameObject);
		}
    }

    private void Enable_btn() {
        button_game.transform.localScale = new Vector3(1f, 1f, 1f);
    }
    public void tat_button(){
		button_game.transform.localScale = new Vector3(0f, 0f, 0f);
    }
	public void bat_button(){
		button_game.transform.localScale = new Vector3(1f, 1f, 1f);
    }
    /// <summary>
    /// Clears the static check flag that Defender sets.
    /// </summary>
    public void Charracter() {
        check = false;
        trangthai = false;
    }
    /// <summary>
    /// The defence values: Defender and set_defen use Set_Defender, phandon raises it to 100, and
    /// Undefender drops it to 0.
    /// </summary>
    public void Defender() {

        _Defender = Set_Defender;

        check = true;
        phan_don = false;

        // The waiting animation plays only while Game_Button.state1 is false.
        if (!Game_Button.state1) {
            this.GetComponent<Animator>().Play("waiting");
		}
    }
    public void Undefender() {
        _Defender = 0;

        phan_don = false;

        trangthai = false;
    }
    public void set_defen() {
        _Defender = Set_Defender;
        trangthai = true;
    }
    public void phandon() {
        phan_don = true;

        _Defender = 100;
    }

    /// <summary>
    /// Timeline: the timer pauses now, the panel is shown at 0.5 s, it starts moving to the origin
    /// at 1 s and arrives at 1.5 s, and the waiting animation plays at 1.2 s.
    /// </summary>
    public void Die_charac1() {
        StartCoroutine(chamtre());
        StartCoroutine(chamtre1());

        Panel_gameOver.transform.FindChild("Time_game").GetComponent<Time_bonus>().pause_count_time();
        iTween.MoveTo(Panel_gameOver, iTween.Hash("position", new Vector3(0, 0f, 0), "time", 0.5f, "delay", 1f));
    }

    IEnumerator chamtre1() {
		yield return new WaitForSeconds (1.2f);
		this.transform.GetComponent<Animator> ().Play ("waiting");
    }

    /// <summary>
    /// Restores the background and panel to full scale and shrinks parent to 0.6 before p_complete1
    /// runs.
    /// </summary>
    IEnumerator chamtre() {
        yield return new WaitForSeconds(0.5f);

        hitpoint.gameObject.SetActive(true);
        backgroud.transform.localScale = new Vector3(1f, 1f, 1f);
        parent.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
        Panel_gameOver.transform.localScale = new Vector3(1f, 1f, 1f);
        Panel_gameOver.GetComponent<Panel_game_show>().p_complete1();
    }

    private void playMusic()//phat nhac
    {
        aus = this.GetComponent<AudioSource>();
        // Plays only when the shared music setting equals 1.
        if (btn_MusicAndSound_ingame.is_music == 1) {
            aus.Play();
        }
    }

    public void attt() {
        // Picks one of the first two dinh_don clips.
        int _rd = UnityEngine.Random.Range(0, 2);
		aus = this.GetComponent<AudioSource> ();
		aus.clip = dinh_don [_rd];
		aus.Play ();


    }
    void xongDefen1() {
        TutorialBtnGame.checkDenfen1 = true;
    }
    void setParryReady() {
        parryReady = true;
    }

    /// <summary>
    /// Blocks btnThu's collider for 2 s, after which Invoke re-enables it.
    /// </summary>
    public void tatBoxBtnThu() {
        btnThu.GetComponent<BoxCollider2D>().enabled = false;
        Invoke("batBoxBtnThu", 2);
    }

    private void batBoxBtnThu() {
        btnThu.GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Slows the animator to 70% and spawns eff2222 at the world origin, tilted -60 degrees;
    /// normalSpeedAnimation restores 1.
    /// </summary>
    public void slowSpeedAnimation() {
        GetComponent<Animator>().speed = 0.7f;
        GameObject slow_eff = (GameObject)Instantiate(eff2222, new Vector3(0, 0, 0), Quaternion.identity);
        slow_eff.transform.localEulerAngles = new Vector3(0, 0, -60f);
    }

    public void normalSpeedAnimation() {
        GetComponent<Animator>().speed = 1;
    }

    /// <summary>
    /// Plays waiting only while Game_Button.stateBtn5 is false.
    /// </summary>
    public void bandau() {
		if (!Game_Button.stateBtn5) {
			this.GetComponent<Animator> ().Play ("waiting");

		}
    }

}
