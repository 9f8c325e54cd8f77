/*
 * Sets Key to 2 in PlayerPrefs on Start, and on click saves BirdIndex under "WhatBird".
 */
using UnityEngine;

public class ShopPanel2 : MonoBehaviour {
    public string Key;

    public int BirdIndex;
	void Start () {
     
        PlayerPrefs.SetInt(Key, 2);
    }

    public void OnClickButton()
    {
        PlayerPrefs.SetInt("WhatBird", BirdIndex);
    }
}
