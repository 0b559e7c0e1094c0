/*
 * Drives a single enemy. Its position comes from Game_EnemyBorn's shared swarm origin plus its own
 * offset, except for the UFO (type 6), which moves on its own. Hits from MyBeam objects lower its
 * life. At zero it scores, then fades out over a countdown and decrements the shared enemy count
 * as it is destroyed. Any enemy that is not dying and falls below y -56 triggers game over through
 * Game_FinishJudge. EBorn must be called right after instantiation, because it looks up the shared
 * objects and sets the sprite, collider and life.
 */
using UnityEngine;

public class Game_EnemyCtrl : MonoBehaviour
{
    private int enn;    //現在の画像の管理
    private float enlx; //個別座標(x)配置時
    private float enly; //個別座標(y)配置時
    private float enx;  //全体座標(x)
    private float eny;  //全体座標(y)
    private int enh;    //方向(-1or1)
    /// <summary>
    /// Remaining hits: 20 for the UFO, 1 for any other enemy.
    /// </summary>
    private int enlife;

    private int endie = 0;        //被弾後の消滅カウンタ

    /// <summary>
    /// Sprites indexed by enemy type 0 to 6.
    /// </summary>
    public Sprite[] Chr;

    private Game_EnemyBorn enpEB;
    private Game_FinishJudge bgFJ;
    private SoundManager soundM;

    // Update is called once per frame
    void Update()
    {

        if (Game_FinishJudge.gamef == 1)
        {
            if (Game_FinishJudge.pausef == false)
            {
                //被弾消滅カウンタが0以下でy座標が-56未満の時、ゲームオーバー判定
                if ((endie <= 0) && (eny < -56.0f))
                {
                    // Being below the line counts only while endie is 0, so a dying enemy skips
                    // this check here.
                    bgFJ.GameOverFlug();
                }
                else
                {
                    if (enn == 6)
                    {//UFOの処理
                        // The UFO runs 0.5 faster than the swarm and turns at ±192, flipping its
                        // sprite to face the way it moves.
                        enx += (Game_EnemyBorn.epvx + 0.5f) * enh;
                        eny = Game_EnemyBorn.epy + enly;

                        if ((enh == -1) && (enx < -192.0f))
                        { enh = 1; GetComponent<SpriteRenderer>().flipX = false; }
                        if ((enh == 1) && (enx > 192.0f))
                        { enh = -1; GetComponent<SpriteRenderer>().flipX = true; }
                    }
                    else
                    {
                        // Regular enemies are fixed to the swarm origin plus their spawn offset.
                        enx = Game_EnemyBorn.epx + enlx;
                        eny = Game_EnemyBorn.epy + enly;
                        enh = Game_EnemyBorn.eph;
                    }

                    // Internal coordinates are hundredths of a world unit.
                    this.transform.position = new Vector3(enx / 100.0f, eny / 100.0f, 0.0f);

                    // The fade runs for the death countdown. The UFO fades over 40 frames at 0.025
                    // alpha per frame. Other enemies take 2 frames at 0.5.
                    if (endie > 0)
                    {
                        this.endie--;
                        if (enn == 6)
                        {
                            GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, endie * 0.025f);
                        }
                        else
                        {
                            GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, endie * 0.5f);
                        }

                        //消滅カウンタが0になった時の処理
                        if (endie == 0)
                        {
                            // The count drops only when the fade ends, so the level clears only
                            // after the last enemy's fade finishes.
                            Game_EnemyBorn.enemyc -= 1;
                            Destroy(this.gameObject);
                        }

                        // A dying enemy below the line still triggers game over.
                        if (eny < -56.0f)
                        {
                            bgFJ.GameOverFlug();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spawns a beam at this enemy's current position. The beam is not parented, so it moves
    /// independently of the swarm.
    /// </summary>
    public void BShot()
    {
        GameObject _prefabL = Resources.Load("Prefabs/EnBeam") as GameObject;
        GameObject _objL = Instantiate(_prefabL);
        _objL.transform.localPosition = new Vector3(enx / 100.0f, eny / 100.0f, 0.0f);
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (Game_FinishJudge.gamef == 1)
        {
            if (Game_FinishJudge.pausef == false)
            {
                // Hits are ignored while the enemy is already dying (endie > 0).
                if ((col.gameObject.tag == "MyBeam") && (endie == 0))
                {
                    enlife -= 1;
                    if (enlife > 0)
                    {
                        soundM.sePlay(5, 0.5f);
                    }
                    else
                    {
                        if (enn == 6)
                        {
                            soundM.sePlay(6, 0.75f);
                            endie = 40;
                            // The UFO is worth 20 points; other types are worth their type number
                            // plus 1, giving 1 to 6.
                            Game_FinishJudge.score += 20;
                            bgFJ.DrawScore(Game_FinishJudge.score);
                        }
                        else
                        {
                            soundM.sePlay(5, 0.5f);
                            endie = 2;
                            Game_FinishJudge.score += (enn + 1);
                            bgFJ.DrawScore(Game_FinishJudge.score);
                        }
                    }

                    // The player's beam is removed on every counted hit, lethal or not.
                    Destroy(col.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// num is the type (6 = UFO), x and y are offsets from the swarm origin, and hoko is the
    /// starting direction. The object lookups here use hard-coded names, so those scene objects
    /// must exist.
    /// </summary>
    public void EBorn(int num, float x, float y, int hoko)
    {

        //参照先とそれぞれの変数の初期化
        enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
        bgFJ = GameObject.Find("backg").GetComponent<Game_FinishJudge>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        enn = num;
        enlx = x;
        enly = y;
        enx = Game_EnemyBorn.epx + enlx;
        eny = Game_EnemyBorn.epy + enly;
        enh = hoko;

        this.transform.position = new Vector3(enx / 100.0f, eny / 100.0f, 0.0f);
        // Rows with smaller offsets draw on top: offset 0 gives order 200, and offset 560 gives
        // 165.
        GetComponent<SpriteRenderer>().sortingOrder = 200 - Mathf.FloorToInt(enly / 16.0f);
        GetComponent<SpriteRenderer>().sprite = Chr[num];
        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

        if (num == 6)
        {//UFOの時
            enx += Game_EnemyBorn.epvx + 0.5f * enh;
            eny = Game_EnemyBorn.epy + enly;
            enlife = 20;

            if (hoko == -1)
            {
                GetComponent<SpriteRenderer>().flipX = true;
            }
            else
            {
                GetComponent<SpriteRenderer>().flipX = false;
            }

            //UFOは当たり判定を上へ
            GetComponent<BoxCollider2D>().offset = new Vector2(0.0f, 4.0f);
            // The UFO's collider is 22 × 22, against 14 × 14 for regular enemies.
            GetComponent<BoxCollider2D>().size = new Vector2(22.0f, 22.0f);

        }
        else
        {
            enx = Game_EnemyBorn.epx + enlx;
            eny = Game_EnemyBorn.epy + enly;
            enh = Game_EnemyBorn.eph;
            enlife = 1;
            GetComponent<SpriteRenderer>().flipX = false;

            GetComponent<BoxCollider2D>().offset = new Vector2(0.0f, 0.0f);
            GetComponent<BoxCollider2D>().size = new Vector2(14.0f, 14.0f);
        }
    }
}
