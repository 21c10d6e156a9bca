/*
 * Lets the player pick up this object with a mouse click. While Capsule is within 3 units, the
 * object eases toward grabPoint each frame, or snaps to it once its trigger has touched an object
 * named grabPoint. A right-click then destroys the object, and GameManager.isBusy is set during
 * the grab and cleared on destroy.
 */
using UnityEngine;

public class grabTrash : MonoBehaviour
{
    float distance;
    public GameObject Capsule;
    bool isGrab = false;
    bool isMouseDown = false;
    public GameObject ligth;
    public GameObject grabPoint;

    private void Awake()
    {
    }
    private void Update()
    {
        GrabObject();
    }
    private void GrabObject()
    {
        distance = Vector2.Distance(Capsule.transform.position, gameObject.transform.position);
        // isMouseDown is never cleared, so after one click the object follows again whenever
        // Capsule comes back within range.
        if (distance <= 3f && isMouseDown == true)
        {
            GameManager.isBusy = true;
            if (isGrab == false)
            {
                // Covering 10% of the remaining gap each frame makes the approach slow down near
                // grabPoint.
                gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, grabPoint.transform.position, .1f);
            }
            else
            {
                gameObject.transform.position = grabPoint.transform.position;
            }
            if (Input.GetMouseButtonDown (1))
            {
                Destroy(gameObject);
                GameManager.isBusy = false;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name== "grabPoint")
        {
            isGrab = true;
            GameManager.isBusy = true;
            return;
        }
        // Entering any other trigger clears isGrab, which brings back the easing movement.
        isGrab = false;
    }
    private void OnMouseDown()
    {
        isMouseDown = true;
    }
    private void OnMouseOver()
    {
    }

    private void OnMouseExit()
    {
    }
}
