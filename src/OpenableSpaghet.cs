using UnityEngine;

/// <summary>
/// Needs three clicks to open; each click after the third reports the opening again.
/// </summary>
public class OpenableSpaghet : MonoBehaviour
{
    int maxChops = 3;
    int currentChops;

    SpriteRenderer sr;
    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnMouseDown()
    {
        if (currentChops < maxChops)
        {
            currentChops++;
        }


        // The count stays at 3, so this fires on every click from then on.
        if (currentChops == maxChops)
        {
            FindObjectOfType<MammtControl>().ReportPastaOpened();
        }
    }
}
