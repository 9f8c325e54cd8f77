/*
 * Keeps the shop's Animator showing the selected bird by reading the "WhatBird" PlayerPrefs value
 * every frame and setting the Bird2 to Bird20 bool parameters so that at most one is true. A
 * stored value n from 1 to 19 turns on "Bird{n+1}", 0 turns them all off, and any other value
 * matches no block, leaving whatever the last frame set. ShopPanel2 writes that value, and the
 * class also holds the two purchase sounds that ShopPanelOne plays after a buy attempt.
 */
using UnityEngine;

public class ShopManger : MonoBehaviour
{


    /// <summary>
    /// Animator whose Bird2 to Bird20 bool parameters Update drives; it must be assigned, because
    /// Update uses it every frame.
    /// </summary>
    public Animator Myan;
    /// <summary>
    /// Played by NotBuyingPlaySound when a ShopPanelOne click finds too little money.
    /// </summary>
    public AudioSource CantPurchaseSound;
    /// <summary>
    /// Played by BuyingPlaySound after ShopPanelOne has deducted the price.
    /// </summary>
    public AudioSource CashBuying;


    /// <summary>
    /// Runs every frame, so a value saved under "WhatBird" shows on the next frame without any call
    /// into this class. The ifs are not chained, but each compares the same stored number, so at
    /// most one block runs per frame. Each block writes all nineteen parameters, which is what
    /// switches off the bird picked before; adding a bird means a new block and a new false line in
    /// every existing one.
    /// </summary>
    private void Update()
    {

        // Value 0, which is also what GetInt returns when "WhatBird" was never saved, sets all
        // nineteen parameters to false. No Bird1 parameter is used, so index 0 is represented by
        // none of them being true.
        if (PlayerPrefs.GetInt("WhatBird") == 0)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);
        }


        // Value 1 maps to Bird2: the parameter number is the stored value plus one throughout, so
        // 1 gives Bird2 and 19 gives Bird20. Bird3 is cleared before Bird2 is set here, which does
        // not matter since all writes happen in the same frame.
        if (PlayerPrefs.GetInt("WhatBird") == 1)
        {

            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird2", true);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);
        }

        // Value 2 selects Bird3 and clears Bird2, the parameter value 1 sets, along with the other
        // seventeen.
        if (PlayerPrefs.GetInt("WhatBird") == 2)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", true);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 3 selects Bird4; moving from 2 to 3 flips Bird3 to false and Bird4 to true within
        // one frame.
        if (PlayerPrefs.GetInt("WhatBird") == 3)
        {

            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", true);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);
        }

        // Value 4 selects Bird5, the fifth parameter name counting Bird2 as the first.
        if (PlayerPrefs.GetInt("WhatBird") == 4)
        {

            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", true);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);
        }

        // Value 5 selects Bird6; every other parameter from Bird2 to Bird20 is written false.
        if (PlayerPrefs.GetInt("WhatBird") == 5)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", true);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 6 selects Bird7, following the same value-plus-one rule.
        if (PlayerPrefs.GetInt("WhatBird") == 6)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", true);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 7 selects Bird8; the true line moves one place down in each following block.
        if (PlayerPrefs.GetInt("WhatBird") == 7)
        {

            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", true);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);
        }

        // Value 8 selects Bird9, the last single-digit parameter name.
        if (PlayerPrefs.GetInt("WhatBird") == 8)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", true);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 9 selects Bird10, the first two-digit name; names must match the Animator's
        // parameters exactly.
        if (PlayerPrefs.GetInt("WhatBird") == 9)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", true);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 10 selects Bird11, so a two-digit stored value still maps to the number one
        // higher.
        if (PlayerPrefs.GetInt("WhatBird") == 10)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", true);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 11 selects Bird12 and clears Bird11, the one value 10 sets.
        if (PlayerPrefs.GetInt("WhatBird") == 11)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", true);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 12 selects Bird13; all other eighteen parameters are set false.
        if (PlayerPrefs.GetInt("WhatBird") == 12)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", true);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 13 selects Bird14.
        if (PlayerPrefs.GetInt("WhatBird") == 13)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", true);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 14 selects Bird15; switching from 13 turns Bird14 off in the same frame.
        if (PlayerPrefs.GetInt("WhatBird") == 14)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", true);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 15 selects Bird16.
        if (PlayerPrefs.GetInt("WhatBird") == 15)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", true);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 16 selects Bird17, following the same value-plus-one rule.
        if (PlayerPrefs.GetInt("WhatBird") == 16)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", true);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 17 selects Bird18.
        if (PlayerPrefs.GetInt("WhatBird") == 17)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", true);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", false);

        }

        // Value 18 selects Bird19, the second-to-last parameter.
        if (PlayerPrefs.GetInt("WhatBird") == 18)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", true);
            Myan.SetBool("Bird20", false);

        }

        // Value 19 selects Bird20, the highest handled; a stored 20 or a negative number matches
        // no block, so the parameters keep their previous values.
        if (PlayerPrefs.GetInt("WhatBird") == 19)
        {
            Myan.SetBool("Bird2", false);
            Myan.SetBool("Bird3", false);
            Myan.SetBool("Bird4", false);
            Myan.SetBool("Bird5", false);
            Myan.SetBool("Bird6", false);
            Myan.SetBool("Bird7", false);
            Myan.SetBool("Bird8", false);
            Myan.SetBool("Bird9", false);
            Myan.SetBool("Bird10", false);
            Myan.SetBool("Bird11", false);
            Myan.SetBool("Bird12", false);
            Myan.SetBool("Bird13", false);
            Myan.SetBool("Bird14", false);
            Myan.SetBool("Bird15", false);
            Myan.SetBool("Bird16", false);
            Myan.SetBool("Bird17", false);
            Myan.SetBool("Bird18", false);
            Myan.SetBool("Bird19", false);
            Myan.SetBool("Bird20", true);
        }
    }




    /// <summary>
    /// Called by ShopPanelOne after a successful purchase; AudioSource.Play restarts the clip if it
    /// is already playing.
    /// </summary>
    public void BuyingPlaySound()
    {
        CashBuying.Play();
    }

    /// <summary>
    /// Called by ShopPanelOne when MoneyManger.Money is below BirdPrice.
    /// </summary>
    public void NotBuyingPlaySound()
    {
        CantPurchaseSound.Play();
    }

}
