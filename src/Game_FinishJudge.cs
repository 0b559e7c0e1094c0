/*
 * Runs the play scene as a state machine in gamef. State 0 is a 120-frame level countdown, 1 is
 * play, 2 is the cleared banner followed by a fade into the next level, and 3 is game over
 * followed by a fade into the "submit" scene. The clearc frame counter is reused by each state,
 * and the fades hand off through FadeChange's static flags. Start and each level change reset the
 * players and the enemy swarm, and other scripts read the static level, score and pause flags. The
 * background also scrolls diagonally every frame.
 */
using UnityEngine;

public class Game_FinishJudge : MonoBehaviour
{
    static public int gamef; //このクラスのStart()に0で上書きするので意味ない
    static public bool pausef; //このクラスのStart()でpausef = falseで上書きするので意味ない
    static public int level;
    static public int score;
    /// <summary>
    /// Frame countdown shared by states 0, 2 and 3; each state reloads it on entry.
    /// </summary>
    static public int clearc;
    private float scrx;
    private float scry;
    private float scrz;
    private CharParent scoreCP;
    /// <summary>
    /// Life bars for the two characters, resized by DrawLife.
    /// </summary>
    private SpriteRenderer[] lifegSR = new SpriteRenderer[2];
    private SoundManager soundM;

    // Use this for initialization
    void Start()
    {
        // Fixed name labels for the two life bars.
        GameObject.Find("CharParent_Life_0NC").GetComponent<CharParent>().SetText("ANI", 1.0f, 1.0f, 1.0f);
        GameObject.Find("CharParent_Life_1NC").GetComponent<CharParent>().SetText("OTO", 1.0f, 1.0f, 1.0f);
        scoreCP = GameObject.Find("CharParent_Score").GetComponent<CharParent>();

        for (int i = 0; i <= 1; i++)
        {
            lifegSR[i] = GameObject.Find("Life_" + i).GetComponent<SpriteRenderer>();
        }

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        // These statics must be reset here because they persist across scene loads.
        level = 0;
        score = 0;
        clearc = 120;
        gamef = 0;
        pausef = false;

        for (int i = 0; i <= 1; i++)
        {
            GameObject.Find("My_" + i).GetComponent<Game_MyCtrl>().NumReset();
        }

        // Spawns the swarm and resets the shared enemy count before the countdown begins.
        GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>().EnemyReset();
        GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.56f, 0.0f, 0.0f);
        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("LEVEL " + (level + 1).ToString("D2"), 1.0f, 1.0f, 1.0f);
        DrawScore(score);

        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    void Update()
    {
        scrx = this.transform.position.x;
        scry = this.transform.position.y;
        scrz = this.transform.position.z;

        //スピードを少しつけてみます
        scrx = scrx - 0.0025f;
        scry = scry + 0.0025f;

        // The background wraps each axis within ±0.16, moving 0.0025 per frame: 128 frames per
        // cycle.
        if (scrx <= -0.16f) { scrx = 0.16f; }
        if (scry >= 0.16f) { scry = -0.16f; }

        this.transform.position = new Vector3(scrx, scry, 0.0f);

        // The countdown banner stays up until clearc reaches 0, then play begins.
        if (gamef == 0)
        {
            clearc -= 1;
            if (clearc <= 0)
            {
                GameObject.Find("CharParent_CountD").GetComponent<CharParent>().ClrText();
                gamef = 1;
            }
        }
        else if (gamef == 1)
        {
            // The button state at [1,4] toggles pause, with a sound each time it is seen set.
            if (Game_GetButton.btn[1, 4] == true)
            {
                soundM.sePlay(3, 0.75f);
                if (pausef == true)
                {
                    pausef = false;
                }
                else
                {
                    pausef = true;
                }
            }

            // An enemy count of 0 means every enemy has finished its death fade, so the level is
            // cleared.
            if (Game_EnemyBorn.enemyc <= 0)
            {
                GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.48f, 0.0f, 0.0f);
                GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("CLEAR!!", 1.0f, 1.0f, 1.0f);
                soundM.bgmPlay(0, 0.5f);
                clearc = 240;
                gamef = 2;
            }
        }
        else if (gamef == 2)
        {
            // The banner stays up 240 frames before the fade-out starts. The next level begins
            // only once FadeChange clears isFadeOut.
            if (clearc > 0)
            {
                clearc -= 1;
                if (clearc == 0)
                {
                    GameObject.Find("CharParent_CountD").GetComponent<CharParent>().ClrText();
                    FadeChange.isFadeOut = true;
                }
            }
            else
            {
                if (FadeChange.isFadeOut == false)
                {
                    // A higher level raises both the swarm speed and the enemy fire chance.
                    level += 1;
                    clearc = 120;
                    gamef = 0;

                    for (int i = 0; i <= 1; i++)
                    {
                        GameObject.Find("My_" + i).GetComponent<Game_MyCtrl>().NumReset();
                    }

                    GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>().EnemyReset();

                    GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.56f, 0.0f, 0.0f);
                    GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("LEVEL " + (level + 1).ToString("D2"), 1.0f, 1.0f, 1.0f);

                    FadeChange.isFadeIn = true;
                }
            }
        }
        else if (gamef == 3)
        {
            // The game-over text stays up 450 frames, then the scene changes after the fade-out
            // completes.
            if (clearc > 0)
            {
                clearc -= 1;
                if (clearc == 0)
                {
                    FadeChange.isFadeOut = true;
                }
            }
            else
            {
                if (FadeChange.isFadeOut == false)
                {
                    // SoundManager is kept alive into the "submit" scene.
                    DontDestroyOnLoad(GameObject.Find("SoundManager"));
                    Application.LoadLevel("submit");
                }
            }
        }

    }

    /// <summary>
    /// Enters state 3 and resets the counter. After gamef becomes 3, enemies stop calling this,
    /// because their Update requires state 1.
    /// </summary>
    public void GameOverFlug()
    {
        GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.68f, 0.0f, 0.0f);
        GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("GAME OVER", 1.0f, 1.0f, 1.0f);
        soundM.bgmPlay(1, 0.5f);
        clearc = 450;
        gamef = 3;
    }

    /// <summary>
    /// The score is clamped to 0 through 999999 and zero-padded to six digits, so 42 shows as
    /// "000042".
    /// </summary>
    public void DrawScore(int score)
    {
        scoreCP.SetText(Mathf.Min(Mathf.Max(0, score), 999999).ToString("D6"), 1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// The bar's width is 8 per life, so 3 lives give a width of 24.
    /// </summary>
    public void DrawLife(int chara, int life)
    {
        this.lifegSR[chara].size = new Vector2(life * 8.0f, 14.0f);
    }
}
