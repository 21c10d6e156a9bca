/*
 * After this object is clicked, any frame with Capsule within 3 units destroys the object that
 * Awake found by the name "trash".
 */
using UnityEngine;

public class trashCar : MonoBehaviour
{
    bool istrashDrop = false;
    float distanceTrashCar;
    public GameObject Capsule;
    GameObject trash;

    private void Awake()
    {
        trash = GameObject.Find("trash");
    }
    private void Update()
    {
        DropObject();
    }

    private void DropObject()
    {
        // Vector2.Distance drops z from both positions before measuring.
        distanceTrashCar = Vector2.Distance(Capsule.transform.position, gameObject.transform.position);
        if (distanceTrashCar <= 3f && istrashDrop == true)
        {
            Destroy(trash);
        }
    }

    private void OnMouseDown()
    {
        istrashDrop = true;
    }
}
