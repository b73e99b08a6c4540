/*
 * The player character in the bonus stage. Public methods switch defence and parry values, and a
 * touch from an "Enemys" or "Enemy_Attack" trigger kills it. Death hides the input button, calls
 * GameOver on four manager_bonus siblings, plays a random death clip, hides the slider and icon,
 * and calls Game_m.level(0). It then fades panel_mo in and destroys every child of objParrent.
 * Die_charac1 runs the results sequence: it pauses the timer, slides the panel in after 1 s, and
 * starts two coroutines that restore the layout and the idle animation. Start resets the static
 * counters, since statics outlive scene loads.
 */
using UnityEngine;
using System.Collections;

public class character_bonus : MonoBehaviour {
    /// <summary>
    /// Static, so one value is shared by every instance: Defender sets it true and Charracter sets
    /// it false.
    /// </summary>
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
    public GameObject bg_eff;
    public GameObject time_ingame;
    public GameObject memory;
    public GameObject panel_mo;

    public static int countMana;
    public static int countManaBoss;
	public int score;
    int count_swing;
    int b;
    int count;
    AudioSource aus;
    Vector3 pos;
    Vector3 pos_parrent;
    public float HitPoint;
    /// <summary>
    /// Holds the starting HitPoint, copied once in Start.
    /// </summary>
    private float total_hit;
    float _Defender;
    float hieu;
    bool trangthai;
    private bool phan_don;

    public AudioClip hoimauAudio;
    public float Set_Defender;
    public static int count_phandon;
    bool parryReady;
    int tu;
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
        // Records the icon-to-slider offset and the parent's position once, at startup.
        pos = Icon.transform.position - _slider.transform.position;
        pos_parrent = transform.parent.position;
        score = 0;
        // A zero-time fade hides panel_mo at once, so the death sequence's fade to 1 makes it
        // appear.
        iTween.FadeTo(panel_mo,0,0);
        // The base defence is 3 plus the stored "Defen" value; for example, a stored 2 gives 5,
        // and a missing key reads as 0 and gives 3.
        Set_Defender = 3 + PlayerPrefs.GetFloat("Defen");
        count_phandon = 0;
        countMana = 0;
        countManaBoss = 0;
    }
    void OnTriggerEnter2D(Collider2D other) {
        // Both tags run the same death sequence; only the "Enemy_Attack" branch also destroys the
        // object that hit.
        if (other.tag == "Enemys")
        {
            button.transform.localScale = new Vector3(0, 0, 0);
            // Each of the four named managers must exist under the parent, otherwise FindChild
            // returns null and the call fails.
            transform.parent.FindChild("GameManager_bonus").GetComponent<manager_bonus>().GameOver();
            transform.parent.FindChild("GameManager_bonus_trai").GetComponent<manager_bonus>().GameOver();
            transform.parent.FindChild("GameManager_bonus_tren").GetComponent<manager_bonus>().GameOver();
            transform.parent.FindChild("GameManager_bonus_duoi").GetComponent<manager_bonus>().GameOver();   
                       
            GetComponent<Animator>().Play("Die_Animation1");
            // The integer Random.Range excludes its upper bound and returns 0 or 1, so
            // character_die needs two clips.
            int chon = Random.Range(0, 2);
            aus = GetComponent<AudioSource>();
            aus.clip = character_die[chon];
            aus.Play();          
            slider_bg.SetActive(false);
            _slider.SetActive(false);          
            Icon.SetActive(false);
            memory.GetComponent<Game_m>().level(0);
            eff_bg2.SetActive(true);
            iTween.FadeTo(panel_mo, 1, 0.5f);
            // Destroy takes effect at the end of the frame, so removing children while looping
            // over them doesn't disturb the loop.
            foreach (Transform child in objParrent.transform)
                Destroy(child.gameObject);          
        }
        if (other.gameObject.tag == "Enemy_Attack")
        {
            button.transform.localScale = new Vector3(0, 0, 0);
            transform.parent.FindChild("GameManager_bonus").GetComponent<manager_bonus>().GameOver();
            transform.parent.FindChild("GameManager_bonus_trai").GetComponent<manager_bonus>().GameOver();
            transform.parent.FindChild("GameManager_bonus_tren").GetComponent<manager_bonus>().GameOver();
            transform.parent.FindChild("GameManager_bonus_duoi").GetComponent<manager_bonus>().GameOver();

            GetComponent<Animator>().Play("Die_Animation1");
            int chon = Random.Range(0, 2);
            aus = GetComponent<AudioSource>();
            aus.clip = character_die[chon];
            aus.Play();
            slider_bg.SetActive(false);
            _slider.SetActive(false);          
            Icon.SetActive(false);
            memory.GetComponent<Game_m>().level(0);
            eff_bg2.SetActive(true);
            iTween.FadeTo(panel_mo, 1, 0.5f);
            foreach (Transform child in objParrent.transform)
                Destroy(child.gameObject);           

            Destroy(other.gameObject);
        }
    }
    void Enable_btn()
    {
        button_game.transform.localScale = new Vector3(1, 1, 1);
    }
    public void tat_button()
    {
        button_game.transform.localScale = new Vector3(0, 0, 0);
    }
    public void bat_button()
    {
        button_game.transform.localScale = new Vector3(1, 1, 1);
    }
    public void Charracter()
    {
        check = false;
        trangthai = false;
    }
    public void Defender()
    {
        // Sets defence to the stored base value; the "waiting" animation plays only when
        // Game_Button.state1 is false.
        _Defender = Set_Defender;
        check = true;
        phan_don = false;
        if(Game_Button.state1 == false)
        GetComponent<Animator>().Play("waiting");
    }
    public void Undefender()
    {
        // Drops defence to 0 and clears both the parry and trangthai flags.
        _Defender = 0;
        phan_don = false;
        trangthai = false;
    }
    public void set_defen()
    {
        _Defender = Set_Defender;
        trangthai = true;
    }
    public void phandon()
    {
        phan_don = true;
        // Parry sets defence to 100, far above the base of 3 plus the stored bonus.
        _Defender = 100;       
    }
    public void Die_charac1()
    {
        // Timing: the layout is restored at 0.5 s, the panel starts sliding to the origin at 1 s
        // over 0.5 s, and the idle animation resumes at 1.2 s.
        StartCoroutine(chamtre());
        StartCoroutine(chamtre1());
        Panel_gameOver.transform.FindChild("Time_game").GetComponent<Time_bonus>().pause_count_time();
        iTween.MoveTo(Panel_gameOver, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.5f, "delay", 1f));
    }
    IEnumerator chamtre1()
    {
        yield return new WaitForSeconds(1.2f);
        GetComponent<Animator>().Play("Character_Animation");
    }
    IEnumerator chamtre()
    {

        yield return new WaitForSeconds(0.5f);
        hitpoint.gameObject.SetActive(true);
        backgroud.transform.localScale = new Vector3(1, 1, 1);
        parent.transform.localScale = new Vector3(0.6f, 0.6f, 1);
        Panel_gameOver.transform.localScale = new Vector3(1, 1, 1);
        Panel_gameOver.GetComponent<Panel_game_show>().p_complete1();
    }
    private void playMusic()
    {
        aus = GetComponent<AudioSource>();
        // Plays whatever clip is currently on the source, and only when the music setting equals
        // 1.
        if (btn_MusicAndSound_ingame.is_music == 1)
        {
            aus.Play();
        }
    }
    public void attt()
    {
        int chon = Random.Range(0, 2);
        aus = GetComponent<AudioSource>();
        // Random.Range(0, 2) picks index 0 or 1, so dinh_don needs at least two clips.
        aus.clip = dinh_don[chon];
        aus.Play();
    }
    void xongDefen1()
    {
        TutorialBtnGame.checkDenfen1=true;
    }
    void setParryReady()
    {
         parryReady=true;
    }
    public void tatBoxBtnThu()
    {
        // Blocks btnThu for 2 s; batBoxBtnThu re-enables it by name through Invoke.
        btnThu.GetComponent<BoxCollider2D>().enabled = false;
        Invoke("batBoxBtnThu",2.0f);
    }
    void batBoxBtnThu()
    {
       btnThu.GetComponent<BoxCollider2D>().enabled = true;
    }
    public void slowSpeedAnimation()
    {
         // Slows the Animator to 70% and spawns eff2222 at the origin tilted -60° on z;
         // normalSpeedAnimation restores speed 1.0 but leaves the effect in place.
         gameObject.GetComponent<Animator>().speed = 0.7f;
         GameObject slow_eff = Instantiate(eff2222, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
         slow_eff.transform.localEulerAngles = new Vector3(0, 0, -60);
    }
    public void normalSpeedAnimation()
    {
         gameObject.GetComponent<Animator>().speed = 1.0f;
    }
   public void bandau()
    {
       // Returns to the idle animation unless Game_Button.stateBtn5 is set.
       if (Game_Button.stateBtn5 == false)
       GetComponent<Animator>().Play("Character_Animation");
    }
}
