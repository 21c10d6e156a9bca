/*
 * Stores a shop's construction price, worker counts, level and worker cap as private integers
 * behind get and set pairs that assign and return the fields unchanged, with no range checks.
 */
using UnityEngine;

public class generalShop : MonoBehaviour
{

    private int constructionPrice;
    private int numOfWorker;
    private int inComingWorker;
    private int shopLevel;
    private int maxWorker;

    /// <summary>
    /// Copies the five arguments, in order, into the matching fields.
    /// </summary>
    public generalShop(int constructionPrice, int numOfWorker, int inComingWorker, int shopLevel, int maxWorker)
    {
        this.constructionPrice = constructionPrice;
        this.numOfWorker = numOfWorker;
        this.inComingWorker = inComingWorker;
        this.shopLevel = shopLevel;
        this.maxWorker = maxWorker;
    }

    /// <summary>
    /// Assigns nothing, so every field stays at zero until a setter is called.
    /// </summary>
    public generalShop()
    {
    }

    /// <summary>
    /// Returns zero if neither the five-argument constructor nor setMaxWorker has set the cap.
    /// </summary>
    public int getMaxWorker()
    {
        return this.maxWorker;
    }
    public void setMaxWorker(int maxWorker)
    {
        this.maxWorker = maxWorker;
    }

    public int getShopLevel()
    {
        return this.shopLevel;
    }

    public void setShopLevel(int shopLevel)
    {
        this.shopLevel = shopLevel;
    }

    public int getConstructionPrice()
    {
        return this.constructionPrice;
    }

    public void setConstructionPrice(int constructionPrice)
    {
        this.constructionPrice = constructionPrice;
    }

    public int getNumberOfWorker()
    {
        return this.numOfWorker;
    }

    public void setNumberOfWorker(int numberOfWorker)
    {
        this.numOfWorker = numberOfWorker;
    }

    public int getInComingWorker()
    {
        return this.inComingWorker;
    }

    public void setInComingWorker(int inComingWorker)
    {
        this.inComingWorker = inComingWorker;
    }


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
