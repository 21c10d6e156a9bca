/*
 * Shows a hire offer when the player reaches a bot: yes and no buttons appear and a salary is
 * drawn, and leaving the trigger hides them again. The drawn index is kept in static fields that
 * the hiring code reads later.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotMoney : MonoBehaviour
{
    public RawImage backGround;
    public Text DialogMoney;
    public GameObject yes;
    public GameObject no;

    public static int[] randomMoney = new int[] { 50, 100, 150, 200 };
    public static int chooseRandomSalary;
    public static int currentMoney;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Character"&& GameManager.workerCount < BuyShop.shop3.getMaxWorker())
        {
            
            yes.SetActive(true); no.SetActive(true);
            // Range with int arguments excludes 4, so the index is 0 to 3; for example, 2 picks
            // 150.
            chooseRandomSalary = Random.Range(0, 4);
            currentMoney = randomMoney[chooseRandomSalary];
            
            DialogMoney.text = currentMoney + "$";
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Character")
        {
            yes.SetActive(false);
            no.SetActive(false);
        }
    }
}
