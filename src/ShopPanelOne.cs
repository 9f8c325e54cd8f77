/*
 * Buy button for one bird: when MoneyManger.Money covers BirdPrice it shows Button2, destroys
 * itself and its price text, deducts the price, saves the balance under "Bill" and plays
 * ShopManger's buying sound; otherwise it plays the refusal sound. Update also removes it once Key
 * reads 2.
 */
using UnityEngine;

public class ShopPanelOne : MonoBehaviour
{
    public GameObject Button2;

    public int BirdPrice;

    public string Key;

    public GameObject BirdPriceText;

    private ShopManger shopManger;

    public void OnClickButton()
    {

        if (MoneyManger.Money >= BirdPrice) 
        {
            Button2.SetActive(true);
            Destroy(BirdPriceText);
            // Destroy takes effect at the end of the frame, so the deduction and sound below still
            // run.
            Destroy(gameObject);

            MoneyManger.Money -= BirdPrice;
            PlayerPrefs.SetInt("Bill", MoneyManger.Money);

            shopManger = FindObjectOfType<ShopManger>();
            shopManger.BuyingPlaySound();
        }

        else
        {
            shopManger = FindObjectOfType<ShopManger>();
            shopManger.NotBuyingPlaySound();

        }


    }


    public void Update()
    {
        if (PlayerPrefs.GetInt(Key) == 2)

        {
            Destroy(BirdPriceText);
            Destroy(gameObject);

        }
    }

   
}
