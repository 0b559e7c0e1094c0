/*
 * Moves an enemy shot straight down 3 units per unpaused frame, and removes it once it passes the
 * bottom or play leaves state 1.
 */
using UnityEngine;

public class Game_EnBeamCtrl : MonoBehaviour
{
    private float ebex;
    private float ebey;

    // Use this for initialization
    void Start()
    {
        // Position is kept in hundredths of a world unit, matching the enemy code's coordinate
        // scale.
        ebex = this.transform.position.x * 100.0f;
        ebey = this.transform.position.y * 100.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Game_FinishJudge.gamef == 1)
        {
            if (Game_FinishJudge.pausef == false)
            {
                ebey -= 3.0f;
                this.transform.position = new Vector3(ebex / 100.0f, ebey / 100.0f, 0.0f);

                // -68 in these units is world y -0.68.
                if (ebey <= -68.0f)
                {
                    Destroy(this.gameObject);
                }
            }
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
