using UnityEngine;

public class ScoreManagerScript : MonoBehaviour
{
    public Sprite[] numberSprites; //These are the digit sprites shown by the sprite renderers
    public SpriteRenderer Units;
    public SpriteRenderer Tens;
    public SpriteRenderer Hundreds;

    public static int Score { get; set; }

    /// <summary>
    /// -1 never equals a score, so the first Update always draws the digits.
    /// </summary>
    private int previousScore = -1;


    void Update()
    {

        if (previousScore != Score) //if the current score is not previous score
        {
            if (Score < 10) // If score is < 10 its single digit
            {
                Units.sprite = numberSprites[Score];
            }
            else if (Score >= 10 && Score < 100) // If score is >= 10 but < 100 its double digit
            {
                Tens.gameObject.SetActive(true);
                Tens.sprite = numberSprites[Score / 10];
                Units.sprite = numberSprites[Score % 10]; //This does the "5" in "25"
            }
            else if (Score >= 100) // If score is >= 100 its triple digit
            {
                // numberSprites holds digits 0–9. Example: 247 shows Hundreds 2, Tens 4 (47 / 10)
                // and Units 7 (47 % 10).
                Hundreds.gameObject.SetActive(true);
                Hundreds.sprite = numberSprites[Score / 100];
                int tensAndUnits = Score % 100;
                Tens.sprite = numberSprites[tensAndUnits / 10];
                Units.sprite = numberSprites[tensAndUnits % 10];
            }
        }
    }
}
