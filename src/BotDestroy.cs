/*
 * Destroys any bot that walks into this trigger and credits one worker to the workplace named by
 * this object's tag: the second enemy, the first enemy or the player's own place.
 */
using UnityEngine;

public class BotDestroy : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        // The bot is destroyed whatever this object's tag is, so a zone with none of the three
        // tags removes it without crediting anyone.
        if(other.gameObject.tag == "BotPerson")
        {
            Destroy(other.gameObject);
            if (gameObject.tag == "Enemy2Place")
            {
                enemyScript2.totalWorker2++;
                Debug.Log("I upgraded enemy2 worker : " + enemyScript2.totalWorker2);
            }
            if (gameObject.tag == "Enemy1Place")
            {
                enemyScript.totalWorker++;
                Debug.Log("I upgraded enemy1 worker : " + enemyScript.totalWorker);
              
            }
            if (gameObject.tag == "myPlace")
            {
                GameManager.workerCount++;
                Debug.Log("I upgraded myPlace's worker : " + GameManager.workerCount);
            }
        }
    }
}
