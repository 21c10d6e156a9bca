/*
 * Walks a bot toward a random stop point and lets the player click it to start a hire talk. After
 * the talk, the bot either pays its salary and slides to the player's place or starts walking
 * again. The check flag gates the walk: it turns off for two seconds at a wait point and on a
 * successful talk, and turns back on after a rejection or an unaffordable salary. The salary is
 * read through the static index that the money trigger chose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class BotMove : MonoBehaviour
{
    [SerializeField] private GameObject rightObject;
    [SerializeField] private GameObject middleleftObject;

    private float speed = 3f;
    int randomPoint;
    GameObject Player;
    GameObject myPlace;
    GameObject[] startPos;
    GameObject[] stopPos;

    private int randomPos;
    private bool check = true;
    private int tmpMoney;
    public Button olur;
    public Button uzgunum;
    bool isTalking;
    float workerDistance;
    public GameObject notification;
    
    void Awake()
    {
        myPlace = GameObject.Find("myPlace");
        Player = GameObject.Find("Character");
        startPos = GameObject.FindGameObjectsWithTag("startPoint");
        stopPos = GameObject.FindGameObjectsWithTag("DesPoint");
        // Range(0, 3) gives 0, 1 or 2, so at least three DesPoint-tagged objects must exist or
        // moveBot indexes past the array.
        randomPos = Random.Range(0, 3);
    }
    void Update()
    {
        moveBot();
        // A click only sets isTalking; the talk then runs once in the next Update and the flag is
        // cleared.
        if (isTalking)
        {
            workerTalk();
            isTalking = false;
        }
    }
    public void moveBot()
    {

        // The step is scaled by frame time: at 60 fps this is 0.05 units per frame, or 3 units per
        // second.
        speed = 3 * Time.deltaTime;
        if (check == true)
        {

            transform.position = Vector3.MoveTowards(transform.position, stopPos[randomPos].transform.position, speed);
            rightObject.SetActive(true);
            middleleftObject.SetActive(false);
            
        }
    }
    void workerTalk()
    {
        // Converting to Vector2 drops z, so only the x and y distance counts.
        workerDistance = Vector2.Distance(transform.position, Player.transform.position);
        if (workerDistance <= 2f && isTalking && !GameManager.isBusy && GameManager.workerCount < BuyShop.shop3.getMaxWorker())
        {
            check = false;
            middleleftObject.SetActive(true);
            rightObject.SetActive(false);
            GameManager.isHired = true;
            
        }
        else
        {
            notification.SetActive(true);
            Debug.Log("Şuan BUrası aradığın yer " );
            // The coroutine hides the notification again after three seconds.
            StartCoroutine(notificationDelay());

        }

    }
    public void Move(Transform current, Transform toThis, float delay, float time, AnimationCurve curve)
    {
        StartCoroutine(_Move(current, toThis, delay, time, curve));
    }

    public IEnumerator _Move(Transform current, Transform toThis, float delay, float time, AnimationCurve curve)
    {
        

        yield return new WaitForSeconds(delay);
        float v = 0;
        float passed = 0;
        var initPos = current.position;
        // The start position is captured once and the curve maps the elapsed fraction to a blend
        // amount; with a time of 0 the loop never runs and nothing moves.
        while (passed < time)
        {
            passed += Time.deltaTime;
            v = curve.Evaluate(passed / time);
            current.position = Vector3.Lerp(initPos, toThis.position, v);
            yield return null;
        }
    }
    [SerializeField]
    AnimationCurve curve;

    [SerializeField, Range(0.0f, 1.0f)]
    private float timeMove;
    
     public void youHired()
    {
        
        if (GameManager.Money < BotMoney.randomMoney[BotMoney.chooseRandomSalary])
        {
            check = true;
            return;
        }
        // On the paid path check stays false, so moveBot does not pull the bot back toward its
        // stop point while the slide runs.
        GameManager.Money -= BotMoney.randomMoney[BotMoney.chooseRandomSalary];
        Move(transform, myPlace.transform , 0f, timeMove, curve);
        transform.position = Vector3.MoveTowards(transform.position, myPlace.transform.position, speed);
    }
    public void youReject()
    {
        check = true;
    }
    private void OnMouseDown()
    {
        isTalking = true;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "waitPoint")
        {
            Debug.Log("BABAAAAAAA burdayız BABABBAAAA");
            check = false;
            StartCoroutine(waitBot());
        }
    }
   
    IEnumerator waitDecision()
    {
        yield return new WaitForSeconds(1.0f);
       
    }
    IEnumerator waitBot()
    {
        yield return new WaitForSeconds(2.0f);
        check = true;
    }
    public IEnumerator notificationDelay()
    {
        yield return new WaitForSeconds(3);
        notification.SetActive(false);
       
    }
}
