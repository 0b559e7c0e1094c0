/*
 * Fills the board text from QuickRanking, then asks it for the player count, passing
 * SetPlayerCounter as the callback that writes the count; BackToMainGame loads "SampleGame".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SampleScoreBoard : MonoBehaviour
{
    public Text scoreBoardText;
    public Text playerCounter;

    void Start()
    {
        scoreBoardText.text = QuickRanking.Instance.GetRankingByText();
        QuickRanking.Instance.FetchPlayerCount(SetPlayerCounter);
    }

    void SetPlayerCounter()
    {
        playerCounter.text = "Total Player Count: " + QuickRanking.Instance.PlayerCount;
    }

    public void BackToMainGame()
    {
        SceneManager.LoadScene("SampleGame");
    }
}
