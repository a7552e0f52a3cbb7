/*
 * Serializable save record holding the level, per-item flag arrays, counts and cash; nothing here
 * fills it.
 */
using UnityEngine;

[System.Serializable]
public class GameData
{
    public int curlvl;
    public bool[] bought;
    public bool[] has_link;
    public bool[] has_crystal;
    public bool has_bigcash;
    public int links;
    public int crystals;
    public int cash;
    public int shirt;
    public int kasa;

}
