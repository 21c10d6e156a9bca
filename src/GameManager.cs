/*
 * Keeps the player's static money balance, shows it in a UI text every frame and applies three
 * timed payments in Wallet: a bill every 30 seconds, shop income every 40 seconds chosen by
 * haveShop, and per-worker income every 5 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class GameManager : MonoBehaviour
{
    [Range(0, 50)]
    [SerializeField]
    private int aylikgider = 30;
    [Range(0, 50)]
    [SerializeField] private int garsonAylikgetiri = 10;

    /// <summary>
    /// Each timer stores the Time.time at which its payment next falls due; starting them at zero
    /// makes all three pay on the first frame.
    /// </summary>
    private float workertimer;
    private float billtimer;
    private float extrashoptimer;
    private int shopincoming;
    public static int haveShop;
    public static int workerCount;
    public static int totalworkerCount;
    public Text moneyText;
    public static int Money;
    public static bool isHired;
    public static bool isBusy;
    private GameObject Player;

    private void Awake()
    {
        Player = GameObject.Find("Character");
        Money = 10000000;
        billtimer = 0f;
        workertimer = 0f;
        workerCount = 0;
        extrashoptimer = 0f;
        
    }

    private void Update()
    {
        moneyText.text = " MONEY " + Money;
        Wallet();
    }

    private void Wallet()
    {
        Debug.Log("billTimer = " + billtimer);
        if (Time.time >= billtimer)
        {
            billtimer = Time.time + 30f;
            Debug.Log("Paran 30 gitti ");
            Money -= aylikgider;
            Debug.Log("PARAN = " + Money);
        }

        // haveShop 1, 2 or 3 gives 50, 100 or 150 per payment; any other value keeps the last
        // amount, which is zero at start.
        if (haveShop == 1)
        {
            shopincoming = 50;
        }
        if (haveShop == 2)
        {
            shopincoming = 100;
        }
        if (haveShop == 3)
        {
            shopincoming = 150;
        }
        if (Time.time >= extrashoptimer)
        {
            extrashoptimer = Time.time + 40f;
            Money += shopincoming;
        }
        if (Time.time >= workertimer)
        {

            // With 3 workers and garsonAylikgetiri 10, each 5-second tick adds 30.
            Money += (garsonAylikgetiri * workerCount);
            workertimer = Time.time + 5f;

        }
        Debug.Log(Money);
    }

}
