using UnityEngine;

/// <summary>
/// Three clicks open the can; extra clicks do nothing.
/// </summary>
public class OpenableTuna : MonoBehaviour
{
    int maxChops = 3;
    int currentChops;

    public Sprite open; 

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

            // Reports once, on the third click.
            if (currentChops == maxChops)
            {
                sr.sprite = open;
                FindObjectOfType<MammtControl>().ReportTunaOpened();
            }
        }
    }
}
