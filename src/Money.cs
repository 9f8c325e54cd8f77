using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame from the static total, so it follows pickups without events.
        this.gameObject.GetComponent<Text>().text = "$" + MoneyManger.Money.ToString();
    }
}
