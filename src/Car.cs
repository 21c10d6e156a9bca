using UnityEngine;

public class Car : MonoBehaviour
{
    /// <summary>
    /// The count is shared across all cars. Character takes one per trigger entry and stops at
    /// zero.
    /// </summary>
    public static int stuffCount = 5;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
