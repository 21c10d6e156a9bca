using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class creditScrpit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Backspace)) 
        {
            // Build index 0 is whatever scene comes first in the build settings.
            SceneManager.LoadScene(0);
        }
    }
}
