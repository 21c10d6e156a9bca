using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class menuManagerScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void playGame()
    {
        
        // The indices follow the build settings order: 2 for play, 1 for credits.
        SceneManager.LoadScene(2);
    }
    public void QuitGame()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }
    public void Credit()
    {
        SceneManager.LoadScene(1);
    }
}
