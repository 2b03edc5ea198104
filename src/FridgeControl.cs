using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// After the fridge is opened by a click, it waits four seconds and then loads scene 17.
/// </summary>
public class FridgeControl : MonoBehaviour
{
    public Sprite OpenFridge;

    SpriteRenderer sr;
    bool fridgeOpen;
    float overTime;
    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (fridgeOpen)
        {
            // Sums frame times, so the wait is four seconds of scaled game time.
            overTime += Time.deltaTime;

            if(overTime >= 4.0f)
            {
                SceneManager.LoadScene(17);
            }
        }
    }

    private void OnMouseDown()
    {
        // Only the first click starts the timer; later clicks do not restart it.
        if (!fridgeOpen)
        {
            sr.sprite = OpenFridge;
            fridgeOpen = true;
        }
    }
}
