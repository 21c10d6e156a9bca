/*
 * Handles buying and upgrading restaurant shops, paid from the shared GameManager.Money. Five
 * static generalShop records hold prices and worker limits. Update polls keys that charge a shop's
 * price, show a smoke object and swap a market sprite. It then rewrites the price and worker
 * limits of the three worker-carrying shops from their current level on every frame. ButtonBuy
 * charges by this object's tag instead and raises shop3 through levels 1 to 3, delaying the sprite
 * swap until the smoke covers it. Other scripts read these statics, such as the worker cap from
 * shop3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class BuyShop : generalShop 
{
     /// <summary>
     /// These records are static, so all BuyShop instances share them; the worker counts passed to
     /// shop3 to shop5 are read once at class initialization, and Update keeps them current
     /// afterwards.
     /// </summary>
     public static generalShop shop1 = new generalShop(500,0,0,0, 0);
    public static generalShop shop2 = new generalShop(500,0,0,0, 0);
    /// <summary>
    /// shop3 follows the player's workers, while shop4 and shop5 follow the two enemies' totals.
    /// </summary>
    public static generalShop shop3 = new generalShop(1000,GameManager.workerCount, GameManager.workerCount*10,  1, 5);
    public static generalShop shop4 = new generalShop(1000, enemyScript.totalWorker, enemyScript.totalWorker * 10, 1, 5);
    public static generalShop shop5 = new generalShop(1000, enemyScript2.totalWorker2, enemyScript2.totalWorker2 * 10, 1, 5);



    [SerializeField]
    GameObject duman;
    [SerializeField]
    GameObject duman1;
    [SerializeField]
    GameObject duman2;
    [SerializeField]
    GameObject duman4;
    [SerializeField]
    GameObject duman5;

    SpriteRenderer market;
    SpriteRenderer market1;
    SpriteRenderer market2;
    SpriteRenderer market4;
    SpriteRenderer market5;
    Sprite buy;
    Sprite level2;
    Sprite level3; 

    private int price;
    /// <summary>
    /// The price scales with level: a price of 500 gives 500 at level 0, 1000 after one Upgrade and
    /// 1500 after two.
    /// </summary>
    public int Price { get { return price*(level+1); } set { price = value; } }
    private bool isSold;
    private int level;
    private bool isAllow;
    

    private void Start()
    {
        Price = 500;
       // Each renderer is looked up by its exact scene object name; if no object has that name,
       // Find returns null and the GetComponent call throws.
       market = GameObject.Find("market (4)").GetComponent<SpriteRenderer>();
        market1 = GameObject.Find("market (3)").GetComponent<SpriteRenderer>();
        market2 = GameObject.Find("market (2)").GetComponent<SpriteRenderer>();
        market4 = GameObject.Find("market (1)").GetComponent<SpriteRenderer>();
        market5 = GameObject.Find("market").GetComponent<SpriteRenderer>();
        buy = Resources.Load<Sprite>("restoingiltere1");
        level2= Resources.Load<Sprite>("restoing2");
        level3 = Resources.Load<Sprite>("restoing3");



    }
    /// <summary>
    /// Shows the main smoke and, 1.8 seconds later, puts the bought sprite on market.
    /// </summary>
    void StartEvent()
    {
       
        duman.SetActive(true);
        StartCoroutine(dumanAnim());
       
        StartCoroutine(marketGeciktirmex());
    }
    public void ButtonBuy()
    {
        
        
        // Each branch tests Money against the same price it then subtracts, so a purchase runs
        // only when it is affordable.
        if (Input.GetKeyDown(KeyCode.A) && GameManager.Money >= BuyShop.shop1.getConstructionPrice())
        {
            Debug.Log("money shop1 önce : " + GameManager.Money);
            GameManager.Money -= BuyShop.shop1.getConstructionPrice();
            GameManager.haveShop++;
            Debug.Log("money shop1 sonra : " + GameManager.Money);
            
        }
        if (Input.GetKeyDown(KeyCode.G) && GameManager.Money >= BuyShop.shop2.getConstructionPrice())
        {
            Debug.Log("money shop2 önce : " + GameManager.Money);
            GameManager.Money -= BuyShop.shop2.getConstructionPrice();
            GameManager.haveShop++;
            Debug.Log("money shop2 sonra : " + GameManager.Money);
        }
        // These branches test this object's tag rather than input, so each call on a shop4- or
        // shop5-tagged object charges once.
        if (gameObject.tag == "shop4" &&GameManager.Money >= BuyShop.shop4.getConstructionPrice())
        {

            Debug.Log("money shop4 önce : " + GameManager.Money);
            GameManager.Money -= BuyShop.shop4.getConstructionPrice();
            GameManager.haveShop++;
            Debug.Log("money shop4 sonra : " + GameManager.Money);
        }
        if (gameObject.tag == "shop5" && GameManager.Money >= BuyShop.shop5.getConstructionPrice())
        {

            Debug.Log("money shop5 önce : " + GameManager.Money);
            GameManager.Money -= BuyShop.shop5.getConstructionPrice();
            GameManager.haveShop++;
            Debug.Log("money shop5 sonra : " + GameManager.Money);
        }
        //yükseltme
        if (gameObject.tag == "shop3" && GameManager.Money >= BuyShop.shop3.getConstructionPrice())
        {
            // ikinci level'e çıkma
            if (GameManager.Money >= BuyShop.shop3.getConstructionPrice() && BuyShop.shop3.getShopLevel() == 1)
            {
                // The first upgrade step pays the current shop3 price, sets level 2 and swaps to
                // the level-two sprite after 1.8 seconds.
                GameManager.Money -= BuyShop.shop3.getConstructionPrice();
                BuyShop.shop3.setShopLevel(2);
                Debug.LogWarning("UPGRADE ETTİM BABAM");
                duman.SetActive(true);
                StartCoroutine(dumanAnim());
                StartCoroutine(marketGeciktirme());
            }

            // This test runs after the level-1 step within the same call, so one call can move the
            // shop from level 1 to 3 when Money still covers the price.
            if (GameManager.Money >= BuyShop.shop3.getConstructionPrice() && BuyShop.shop3.getShopLevel() == 2)
            {
                GameManager.Money -= BuyShop.shop3.getConstructionPrice();
                BuyShop.shop3.setShopLevel(3);
                duman.SetActive(true);
                StartCoroutine(dumanAnim());
                StartCoroutine(marketGeciktirme2());
            }



        }
        // The click is only logged; this tag changes no money.
        if (gameObject.CompareTag("forgray"))
        {
            Debug.Log("Satın ALMAK ICIN TIKLADIN");
        }
        
    }

    /// <summary>
    /// The 1.8-second delay puts the sprite change just before dumanAnim hides the smoke at 2
    /// seconds.
    /// </summary>
    public IEnumerator marketGeciktirmex()
    {
                yield return new WaitForSeconds(1.8f);
                market.sprite = buy;
    }
    public IEnumerator marketGeciktirme2()
    {
                yield return new WaitForSeconds(1.8f);
                market.sprite = level3;
    }
    public IEnumerator marketGeciktirme()
    {
                yield return new WaitForSeconds(1.8f);
                market.sprite = level2;
    }
    /// <summary>
    /// Hides all five smoke objects after two seconds, not just the one that was shown.
    /// </summary>
    public IEnumerator dumanAnim() //2 sn sonra duman kapanacak
    {
        print("Duman Test");
        yield return new WaitForSeconds(2);
        duman.SetActive(false);
        duman1.SetActive(false);
        duman2.SetActive(false);
        duman4.SetActive(false);
        duman5.SetActive(false);

    }
    void Update()
    {
        // Keys A and S charge shop1 and shop2, each showing its own smoke and market sprite.
        if (Input.GetKeyDown(KeyCode.A) && GameManager.Money >= BuyShop.shop1.getConstructionPrice()) 
        {
            Debug.Log("money shop1 önce : " + GameManager.Money);
            GameManager.Money -= BuyShop.shop1.getConstructionPrice();
            GameManager.haveShop++;
            Debug.Log("money shop1 sonra : " + GameManager.Money);
            //Duman Efekti
            duman.SetActive(true);
            StartCoroutine (dumanAnim());
            market.sprite = buy;
            isAllow = true;
        }
        if (Input.GetKeyDown(KeyCode.S) && GameManager.Money >= BuyShop.shop2.getConstructionPrice())
        {
            Debug.Log("money shop1 önce : " + GameManager.Money);
            GameManager.Money -= BuyShop.shop2.getConstructionPrice();
            GameManager.haveShop++;
            Debug.Log("money shop1 sonra : " + GameManager.Money);
            //Duman Efekti
            duman1.SetActive(true);
            StartCoroutine(dumanAnim());
            market1.sprite = level2;
        }
       
        // X swaps market1 to the level-three sprite with no money check or charge.
        if (Input.GetKeyDown(KeyCode.X))
        {
            duman1.SetActive(true);
            StartCoroutine(dumanAnim());
            market1.sprite = level3;
        }
        
        // D, F and G each mark a different market sprite as bought, but all three deduct shop3's
        // current price.
        if (Input.GetKeyDown(KeyCode.D) && GameManager.Money >= BuyShop.shop3.getConstructionPrice())
        {
            Debug.Log("money shop1 önce : " + GameManager.Money);
            GameManager.Money -= BuyShop.shop3.getConstructionPrice();
            GameManager.haveShop++;
            Debug.Log("money shop1 sonra : " + GameManager.Money);
            //Duman Efekti
            duman2.SetActive(true);
            StartCoroutine(dumanAnim());
            market2.sprite = buy;
        }


        if (Input.GetKeyDown(KeyCode.F) && GameManager.Money >= BuyShop.shop3.getConstructionPrice())
        {
            Debug.Log("money shop1 önce : " + GameManager.Money);
            GameManager.Money -= BuyShop.shop3.getConstructionPrice();
            GameManager.haveShop++;
            Debug.Log("money shop1 sonra : " + GameManager.Money);
            //Duman Efekti
            duman4.SetActive(true);
            StartCoroutine(dumanAnim());
            market4.sprite = buy;
        }
        
        if (Input.GetKeyDown(KeyCode.G) && GameManager.Money >= BuyShop.shop3.getConstructionPrice())
        {
            Debug.Log("money shop1 önce : " + GameManager.Money);
            GameManager.Money -= BuyShop.shop3.getConstructionPrice();
            GameManager.haveShop++;
            Debug.Log("money shop1 sonra : " + GameManager.Money);
            //Duman Efekti
            duman5.SetActive(true);
            StartCoroutine(dumanAnim());
            market5.sprite = buy;
        }
        if(Input.GetKeyDown(KeyCode.Space))
        {
           
            // Loads the scene at build index 3.
            SceneManager.LoadScene(3);
        }

        // Logs the raw price field, not the level-scaled Price.
        Debug.Log("PAHALANDI BABAM " + price);
        // Runs every frame: the level sets the price and worker cap, so level 2 gives 1500 and 10
        // workers; incoming workers are set to the worker count times 5 only at level 1.
        if (shop3.getShopLevel() == 1)
        {

            shop3.setConstructionPrice(1000);
            shop3.setNumberOfWorker(GameManager.workerCount);
            shop3.setInComingWorker(GameManager.workerCount * 5);
            shop3.setMaxWorker(5);

        }
        if (shop3.getShopLevel() == 2)
        {
            shop3.setConstructionPrice(1500);
            shop3.setNumberOfWorker(GameManager.workerCount);
            shop3.setMaxWorker(10);
        }
        if (shop3.getShopLevel() == 3)
        {
            shop3.setConstructionPrice(2000);
            shop3.setNumberOfWorker(GameManager.workerCount);
            shop3.setMaxWorker(15);
        }

        //shop4

        if (shop4.getShopLevel() == 1)
        {

            // Applies the same table to shop4, using the first enemy's worker total.
            shop4.setConstructionPrice(1000);
            shop4.setNumberOfWorker(enemyScript.totalWorker);
            shop4.setInComingWorker(enemyScript.totalWorker * 5);
            shop4.setMaxWorker(5);

        }
        if (shop4.getShopLevel() == 2)
        {
            shop4.setConstructionPrice(1500);
            shop4.setNumberOfWorker(enemyScript.totalWorker);
            shop4.setMaxWorker(10);
        }
        if (shop4.getShopLevel() == 3)
        {
            shop4.setConstructionPrice(2000);
            shop4.setNumberOfWorker(enemyScript.totalWorker);
            shop4.setMaxWorker(15);
        }
        //shop5

        if (shop5.getShopLevel() == 1)
        {

            // Applies the same table to shop5, using the second enemy's worker total.
            shop5.setConstructionPrice(1000);
            shop5.setNumberOfWorker(enemyScript2.totalWorker2);
            shop5.setInComingWorker(enemyScript2.totalWorker2 * 5);
            shop5.setMaxWorker(5);

        }
        if (shop5.getShopLevel() == 2)
        {
            shop5.setConstructionPrice(1500);
            shop5.setNumberOfWorker(enemyScript2.totalWorker2);
            shop5.setMaxWorker(10);
        }
        if (shop5.getShopLevel() == 3)
        {
            shop5.setConstructionPrice(2000);
            shop5.setNumberOfWorker(enemyScript2.totalWorker2);
            shop5.setMaxWorker(15);
        }
    }
    public void Upgrade()
    {
        // Raises the multiplier that Price uses; level starts at 0.
        level++;
    }
}
