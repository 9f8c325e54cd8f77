/*
 * Sets and shows the best score when this screen starts, and keeps the best, final and money texts
 * up to date.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public Text BestScore;
    public Text FinalScore;
    public Text YourMoney;

    private int BESTscore;
    public GameObject NewScore;
   


    // Start is called before the first frame update
    void Start()
    {
        

        // A stored best of 0 counts as having no best, so the current score is stored without the
        // new-score badge. Otherwise a higher score replaces the best and shows the badge: with a
        // best of 12, a score of 15 stores 15 and shows the badge. An equal score does not.
        if (PlayerPrefs.GetInt("BESTscore")==0)
        {
            PlayerPrefs.SetInt("BESTscore", ScoreManagerScript.Score);
            NewScore.SetActive(false);
        }
        else if (ScoreManagerScript.Score >PlayerPrefs.GetInt("BESTscore"))
        {
            PlayerPrefs.SetInt("BESTscore", ScoreManagerScript.Score);
            NewScore.SetActive(true);
        }
        else
        {
            NewScore.SetActive(false);
        }


        BESTscore = PlayerPrefs.GetInt("BESTscore");
    }

    // Update is called once per frame
    void Update()
    {
        BestScore.text = BESTscore.ToString();
        FinalScore.text = ScoreManagerScript.Score.ToString();
        YourMoney.text = MoneyManger.Money.ToString();
    }
}
