/*
 * Moves the player character to clicked floor points and handles picking up and delivering items.
 * A click raycasts onto the floorplane layer, sets a target one unit up from the hit, spawns a
 * marker and picks a left or right walking sprite. Update then steps toward the target until it is
 * reached and swaps in the matching idle sprite. Triggers take items from the shared car stock and
 * hand them to restaurants.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    [SerializeField]
    GameObject leftObject;
    [SerializeField]
    GameObject rightObject;
    [SerializeField]
    GameObject middleleftObject;
    [SerializeField]
    GameObject middlerigthObject;
    bool isRigth;

    Rigidbody rb;

    
    public int stuffTaken;

    [Range(0.0f, 20.0f)] public float speed = 5.0f;

    public GameObject point;

    private Vector3 _target;


    private bool move;

    private void Awake()
    {
        rb = GetComponent<Rigidbody>();
        _target = transform.position;
        move = false;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            SetTargetPosition();
        }

        if (move)
        {
            MovePlayer();
        }
    }

    private void SetTargetPosition()
    {
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, LayerMask.GetMask("floorplane")))
        {
            // The target is offset along the character's up axis so it sits one unit above the
            // floor; if the ray misses, the previous target is kept, but move is still set and the
            // marker still spawns.
            _target = hit.point + transform.up * 1;

        };
        move = true;
        Instantiate(point, _target, Quaternion.identity);


        // Mouse tıkı axis hesab iyapcak

        Vector2 touchPosInXZAxix = new Vector2(_target.x, _target.z);
        Vector2 charPosInXZAxix = new Vector2(transform.position.x, transform.position.z);
        // When the x values are equal, no sprite changes and the last facing is kept.
        if (touchPosInXZAxix.x > charPosInXZAxix.x)
        {
            Debug.Log("Turn Right");
            leftObject.SetActive(false);
            rightObject.SetActive(true); middleleftObject.SetActive(false); middlerigthObject.SetActive(false);
            isRigth = true;
        }
        else if (touchPosInXZAxix.x < charPosInXZAxix.x)
        {
            Debug.Log("Turn Left");
            leftObject.SetActive(true);
            rightObject.SetActive(false); middleleftObject.SetActive(false); middlerigthObject.SetActive(false);
            isRigth = false;
        }

    }
    private void MovePlayer()
    {
        transform.position = Vector3.MoveTowards(transform.position, _target, speed * Time.deltaTime);


        // MoveTowards returns the target exactly once it is within one step, so this equality
        // check ends the walk.
        if (transform.position == _target)
        {
            move = false;
            if (isRigth)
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
    }
    /// <summary>
    /// Rotates the vector counterclockwise by the given degrees: (1, 0) rotated by 90 gives about
    /// (0, 1).
    /// </summary>
    public Vector2 Rotate(Vector2 v, float degrees)
    {
        float sin = Mathf.Sin(degrees * Mathf.Deg2Rad);
        float cos = Mathf.Cos(degrees * Mathf.Deg2Rad);

        float tx = v.x;
        float ty = v.y;
        v.x = (cos * tx) - (sin * ty);
        v.y = (sin * tx) + (cos * ty);
        return v;
    }

    private void OnTriggerEnter(Collider collision)
    {
        // Car.stuffCount is static, so its five items are shared by everything that touches a car.
        if (collision.tag == "Car" && Car.stuffCount > 0)
        {
            
            Car.stuffCount--;
            stuffTaken++;
            Debug.Log("Taken");
            Debug.Log("StuffCount : " + Car.stuffCount);
            Debug.Log("StuffTaken : " + stuffTaken);
        }
        if (collision.tag == "Restaurant")
        {
            // Carrying nothing means no delivery and no change to the restaurant count.
            if (stuffTaken == 0)
            {
                stuffTaken = 0;
                return;
            }
            stuffTaken--;
            Debug.Log("StuffTaken : " + stuffTaken);
            Debug.Log("Delivered");
            Restaurant.resNeeds++;
            Debug.Log("Restaurant Needs : " + Restaurant.resNeeds);
        }
    }
}
