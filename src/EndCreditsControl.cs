using UnityEngine;


public class EndCreditsControl : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Any key or mouse button press ends the application.
        if(Input.anyKeyDown)
        {
            Application.Quit();
        }
    }
}
