/*
 * An opponent that competes for objects tagged BotPerson using its own balance totalMoney1, which
 * grows every 2.5 seconds by garsonAylikgetiri times the static totalWorker. When a BotPerson
 * enters its trigger while hunting is allowed and totalWorker is below shop4's worker cap, it
 * moves toward the bot if its balance covers BotMoney.currentMoney and faces it by toggling four
 * sprite objects. If the bot was already within one unit, it also sends the bot to BotPlace1 and
 * pays that amount. Any entry that fails the first check shows a notification and may spend the
 * balance to raise shop4 one level, swapping the market sprite after a delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class enemyScript : MonoBehaviour
{
    [Range(0, 50)]
    [SerializeField]
    private int garsonAylikgetiri = 10;
    [SerializeField] private GameObject leftObject;
    [SerializeField] private GameObject rightObject;
    [SerializeField] private GameObject middleleftObject;
    [SerializeField] private GameObject middlerigthObject;
    [SerializeField] GameObject duman;
    bool isRigth;
    bool ifControl;
    [SerializeField] private AnimationCurve curve;
    float enemyworkertimer;
    [Range(0f, 1f)]
    [SerializeField] private float timeMove;
    float enemyDistance;
    GameObject BotPlace1;
    /// <summary>
    /// Flipped by toggleHunter, so hunting alternates between 10 seconds on and 10 seconds off,
    /// starting on.
    /// </summary>
    private bool allowHunter = true;
    private void Start()
    {
        StartCoroutine(toggleHunter(10));
        BotPlace1 = GameObject.Find("BotPlace1");
        waitTime = Time.time;
        market = GameObject.Find("market (2)").GetComponent<SpriteRenderer>();
        level2mark = Resources.Load<Sprite>("marketfransa2");
        level3mark = Resources.Load<Sprite>("marketfransa3");
    }
    float waitTime;
    int totalMoney1;
    public static int totalWorker;
    public GameObject notification;
    private SpriteRenderer market;
    private Sprite level1mark;
    private Sprite level2mark;
    private Sprite level3mark;
    private void Awake()
    {
        // Awake runs before Start; totalWorker is static, so every instance of this script resets
        // the shared count to zero here.
        totalMoney1 = 900;
        totalWorker = 0;
    }
    private void Update()
    {
        // enemyworkertimer starts at zero, so the first payment lands on the first frame; with 3
        // workers and garsonAylikgetiri 10, each 2.5-second tick adds 30.
        if (Time.time >= enemyworkertimer)
        {
            totalMoney1 = totalMoney1 + (garsonAylikgetiri * totalWorker);
            enemyworkertimer = Time.time + 2.5f;
            Debug.Log("ENEMY AYLIK GARSON GETİRİYLE BERABER : " + totalMoney1);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "BotPerson" && allowHunter == true && totalWorker < BuyShop.shop4.getMaxWorker())
        {
            Debug.Log("MAXWORKER" + BuyShop.shop4.getMaxWorker());
            // This is only an affordability check; the money is taken further down, and only when
            // the bot is already close.
            if (totalMoney1 >= BotMoney.currentMoney)
            {
                // Starts easing this object toward the bot over timeMove seconds, shaped by curve,
                // with no delay.
                Move(transform, other.transform, 0, timeMove, curve);
                // _Move yields before its first step, so this distance is still the one at the
                // moment of entry. Vector2.Distance converts both positions to their x and y, so z
                // is ignored here.
                enemyDistance = Vector2.Distance(transform.position, other.transform.position);
                Vector2 botPosition = new Vector2(other.transform.position.x, other.transform.position.z);
                Vector2 enemyPosition = new Vector2(transform.position.x, transform.position.z);
                // When both x values are equal, neither branch runs, and the sprites and isRigth
                // keep their last state.
                if (botPosition.x > enemyPosition.x)
                {
                    Debug.Log("Turn Right");
                    leftObject.SetActive(false);
                    rightObject.SetActive(true);
                    middleleftObject.SetActive(false);
                    middlerigthObject.SetActive(false);
                    isRigth = true;
                }
                else if (botPosition.x < enemyPosition.x)
                {
                    Debug.Log("Turn Left");
                    leftObject.SetActive(true);
                    rightObject.SetActive(false);
                    middleleftObject.SetActive(false);
                    middlerigthObject.SetActive(false);
                    isRigth = false;
                }
                if (enemyDistance <= 1f)
                {
                    // The bot is carried to BotPlace1 over 2 seconds.
                    Move(other.transform, BotPlace1.transform, 0, 2, curve);
                    // For example, a balance of 900 and a currentMoney of 300 leave 600.
                    totalMoney1 = totalMoney1 - BotMoney.currentMoney;
                    if (botPosition.x > enemyPosition.x)
                    {
                        Debug.Log("Turn Right");
                        leftObject.SetActive(false);
                        rightObject.SetActive(true);
                        middleleftObject.SetActive(false);
                        middlerigthObject.SetActive(false);
                        isRigth = true;
                    }
                    else if (botPosition.x < enemyPosition.x)
                    {
                        Debug.Log("Turn Left");
                        leftObject.SetActive(true);
                        rightObject.SetActive(false);
                        middleleftObject.SetActive(false);
                        middlerigthObject.SetActive(false);
                        isRigth = false;
                    }
                    // cakal switches to the middle sprite on the last facing side after 1.1
                    // seconds.
                    StartCoroutine(cakal());
                    Debug.Log("Enemy 2 Total Money = " + totalMoney1);
                }
            }
            if (totalWorker >= BuyShop.shop4.getMaxWorker())
            {
                Debug.Log("BURAYA BİR BAAKKKKK : " + BuyShop.shop4.getMaxWorker());
                if (isRigth == true)
                {
                    middlerigthObject.SetActive(true);
                }
                else
                {
                    middleleftObject.SetActive(true);
                }
                rightObject.SetActive(false);
                leftObject.SetActive(false);
                Debug.Log("Enemy 2 Total Money = " + totalMoney1);
                return;
            }
        }
        else
        {
            // This branch runs when the tag differs, when hunting is off or when the worker cap is
            // reached. The notification is hidden again 3 seconds later.
            notification.SetActive(true);
            Debug.Log("Burası o garip else'in içi babam");
            StartCoroutine(notificationDelay());
            // Because this is an if followed by an else-if, at most one level is bought per entry.
            // For example, with a price of 500, a balance of 900 becomes 400 at level 2, and the
            // next entry must afford 500 again for level 3.
            if (totalMoney1 >= BuyShop.shop4.getConstructionPrice() && BuyShop.shop4.getShopLevel() == 1)
            {
                totalMoney1 = totalMoney1 - BuyShop.shop4.getConstructionPrice();
                BuyShop.shop4.setShopLevel(2);
                Debug.LogWarning("UPGRADE ETTİM BABAM");
                duman.SetActive(true);
                StartCoroutine(dumanAnim());
                StartCoroutine(marketGeciktirme());
            }
            else if (totalMoney1 >= BuyShop.shop4.getConstructionPrice() && BuyShop.shop4.getShopLevel() == 2)
            {
                totalMoney1 = totalMoney1 - BuyShop.shop4.getConstructionPrice();
                BuyShop.shop4.setShopLevel(3);
                duman.SetActive(true);
                StartCoroutine(dumanAnim());
                StartCoroutine(marketGeciktirme2());
            }
        }
    }
    /// <summary>
    /// Loops for as long as the coroutine runs, inverting allowHunter after each wait of the given
    /// seconds.
    /// </summary>
    IEnumerator toggleHunter(float time)
    {
        while (true)
        {
            yield return new WaitForSeconds(time);
            allowHunter = !allowHunter;
        }
    }
    /// <summary>
    /// The 1.8-second delay swaps the sprite while the smoke object, hidden after 2 seconds by
    /// dumanAnim, is still showing.
    /// </summary>
    IEnumerator marketGeciktirme2()
    {
        yield return new WaitForSeconds(1.8f);
        market.sprite = level3mark;
    }
    IEnumerator marketGeciktirme()
    {
        yield return new WaitForSeconds(1.8f);

        market.sprite = level2mark;
    }

    /// <summary>
    /// Applies the 2D rotation matrix counterclockwise. For example, rotating (1, 0) by 90 degrees
    /// gives about (0, 1).
    /// </summary>
    public Vector2 Rotate(Vector2 v, float degrees)
    {
        float sin = Mathf.Sin(degrees * Mathf.Deg2Rad);
        float cos = Mathf.Cos(degrees * Mathf.Deg2Rad);
        float x = v.x;
        float y = v.y;
        v.x = cos * x - sin * y;
        v.y = sin * x + cos * y;
        return v;
    }

    public void Move(Transform current, Transform toThis, float delay, float time, AnimationCurve curve)
    {
        StartCoroutine(_Move(current, toThis, delay, time, curve));
    }

    /// <summary>
    /// After the delay, each frame adds deltaTime to passed and lerps from the starting position to
    /// the target's current position by the curve value at passed/time. The target is read every
    /// frame, so a moving target is followed. Vector3.Lerp clamps the factor to 0–1. With time 2
    /// and frames of 0.5 seconds, the curve is sampled at 0.25, 0.5, 0.75 and 1. A time of zero
    /// skips the loop, so nothing moves.
    /// </summary>
    public IEnumerator _Move(Transform current, Transform toThis, float delay, float time, AnimationCurve curve)
    {
        yield return new WaitForSeconds(delay);

        float v = 0;
        float passed = 0;
        Vector3 initPos = current.position;

        while (passed < time)
        {
            passed = passed + Time.deltaTime;
            v = curve.Evaluate(passed / time);
            current.position = Vector3.Lerp(initPos, toThis.position, v);
            yield return null;
        }
    }
    public IEnumerator notificationDelay()
    {
        yield return new WaitForSeconds(3);
        notification.SetActive(false);
    }
    /// <summary>
    /// Waits 1.1 seconds, then shows the middle sprite that matches isRigth and hides both side
    /// sprites.
    /// </summary>
    public IEnumerator cakal()
    {
        yield return new WaitForSeconds(1.1f);
        if (isRigth == true)
        {
            middlerigthObject.SetActive(true);
        }
        else
        {
            middleleftObject.SetActive(true);
        }
        rightObject.SetActive(false);
        leftObject.SetActive(false);
    }

    /// <summary>
    /// Hides the smoke object 2 seconds after an upgrade shows it.
    /// </summary>
    public IEnumerator dumanAnim()
    {
        yield return new WaitForSeconds(2);
        duman.SetActive(false);
    }

}
