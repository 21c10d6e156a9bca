/*
 * Holds a public upgrade flag and a static resNeeds counter; the per-frame hooks are empty.
 */
using UnityEngine;

public class Restaurant : MonoBehaviour
{
    public bool upgrade;
    public static int resNeeds;
    void Start()
    {
    }

    void Update()
    {

    }

}
