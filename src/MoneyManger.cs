using UnityEngine;
using UnityEngine.UI;

public class MoneyManger : MonoBehaviour
{
    public static bool IsTakin = false;

    public static int Money;
    // Start is called before the first frame update
    void Start()
    {
        Money = PlayerPrefs.GetInt("Bill");
    }

    // Update is called once per frame
    void Update()
    {

        // The flag is a bool, so pickups flagged in the same frame add one coin in total.
        if(IsTakin == true)
        {
            MoneyManger.Money++;
            PlayerPrefs.SetInt("Bill", MoneyManger.Money);
            IsTakin = false;
        }
        else if (PlayerPrefs.GetInt("Bill") == 0)
        {
            PlayerPrefs.SetInt("Bill", MoneyManger.Money);
            

        }
        this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Bill", MoneyManger.Money).ToString();

    }
}
