/*
 * Serializable data record holding two textures, a price and two flags.
 */
using UnityEngine;

[System.Serializable]

public class bonusOB
{

    public Texture2D textureBonus;
    public int price;
    public bool setMy;
    public bool selected;
    public Texture2D textureBay;

}
