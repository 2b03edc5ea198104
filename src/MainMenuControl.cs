using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuControl : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Any key or mouse button press loads the scene at build index 2.
        if(Input.anyKeyDown)
        {
            SceneManager.LoadScene(2);
        }
    }
}
