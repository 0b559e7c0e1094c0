/*
 * Holds the shared swarm state in static fields: the enemy count, the swarm origin, its speed and
 * its direction. Each enemy reads these to place itself. Update moves the swarm side to side,
 * steps it down at each edge and sometimes picks a random child to shoot. EnemyReset must run
 * before play starts, because it sets these statics and spawns the enemy children.
 */
using UnityEngine;

public class Game_EnemyBorn : MonoBehaviour
{
    static public int enemyc; //敵の残数
    static public float epx;
    static public float epy;
    static public float epvx; //移動量
    static public int eph;


    // Update is called once per frame
    void Update()
    {
        if (Game_FinishJudge.gamef == 1)
        {
            if (Game_FinishJudge.pausef == false)
            {
                // (enemyc - 1) / 48 is integer division, so the speed rises as enemies fall. At
                // level 0 with 289 left: 288/48 = 6, and the speed is 0.375. With 48 left: 47/48 =
                // 0, and the speed is 6 × 0.03125 + 0.375 = 0.5625.
                epvx = Game_FinishJudge.level * 0.03125f + (6 - Mathf.Floor((enemyc - 1) / 48)) * 0.03125f + 0.375f;

                epx += epvx * eph;
                // The swarm origin bounces between -192 and -32, dropping 16 units at each turn.
                if (eph == -1 && epx < -192.0f)
                {
                    epy -= 16.0f;
                    eph = 1;
                }
                if (eph == 1 && epx > -32.0f)
                {
                    epy -= 16.0f;
                    eph = -1;
                }

                // Range(0, 150) returns 0 to 149. The shot fires when mm ≤ level/4 (integer
                // division), so level 0 has 1 chance in 150 per frame.
                int mm = UnityEngine.Random.Range(0, 150);
                if (0 <= mm && mm <= Mathf.FloorToInt(Game_FinishJudge.level / 4))
                {
                    BeamShot();
                }
            }
        }
    }

    public void EnemyBorn(int num, int x, int y, int hoko)
    {
        GameObject _prefabL = Resources.Load("Prefabs/Enemy") as GameObject;
        GameObject _objL = Instantiate(_prefabL);
        _objL.transform.parent = this.transform;
        _objL.GetComponent<Game_EnemyCtrl>().EBorn(num, x, y, hoko);
    }

    public void EnemyReset()
    {
        // 289 is the 36 × 8 grid spawned below plus one UFO.
        enemyc = 289;
        epx = -192.0f;
        epy = 64.0f;
        epvx = Game_FinishJudge.level * 0.03125f + (6 - Mathf.Floor((enemyc - 1) / 48)) * 0.03125f + 0.375f;
        eph = 1;

        for (int i = 0; i < 36; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                // Every 6 rows share a type (i/6 gives 0 to 5). Rows are 16 units apart and
                // columns 32 apart.
                EnemyBorn(Mathf.FloorToInt(i / 6), j * 32, i * 16, 1);
            }
        }

        // Type 6 is the UFO, placed above the grid at row offset 576.
        EnemyBorn(6, 0, 576, 1);
    }

    public void BeamShot()
    {
        if (transform.childCount == 0)
        {
            return;
        }

        // Only enemies whose world y lies in [-0.24, 1.2) may fire, so a random pick outside that
        // band shoots nothing this frame.
        int bs = UnityEngine.Random.Range(0, transform.childCount);

        if (-0.24f <= transform.GetChild(bs).gameObject.transform.position.y)
        {
            if (transform.GetChild(bs).gameObject.transform.position.y < 1.2f)
            {
                transform.GetChild(bs).gameObject.GetComponent<Game_EnemyCtrl>().BShot();
            }
        }
    }

    public void DestroyEnemys()
    {

        // Indexing by i works because Destroy only takes effect at the end of the frame, so
        // childCount does not shrink during the loop.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(this.transform.GetChild(i).gameObject);
        }

    }
}
