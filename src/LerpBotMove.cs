using UnityEngine;

public class LerpBotMove : MonoBehaviour
{
    Transform startPos;
    Transform stopPos;
    float speed;

    // Start is called before the first frame update
    void Start()
    {
        startPos = GameObject.Find("Start").transform;
        stopPos = GameObject.Find("Stop").transform;
        transform.position = startPos.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime gives 3 units per second at any frame rate. MoveTowards never
        // passes Stop.
        speed = 3f * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, stopPos.position, speed);
    }
}
