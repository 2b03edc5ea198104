/*
 * Counts clicks on the onion up to nine, swaps its sprite at clicks 3 and 6, and calls
 * MammtControl.ReportOnionChopped once the count reaches nine.
 */
using UnityEngine;

public class ChoppableOnion : MonoBehaviour
{
    int maxChops = 9;
    int currentChops;

    public Sprite Chop1;
    public Sprite Chop2;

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
        if(currentChops == 3)
        {
            sr.sprite = Chop1;
        }
        if (currentChops == 6)
        {
            sr.sprite = Chop2;
        }
        // This check sits outside the counting guard. Once the count is held at nine, every
        // further click calls the report again.
        if (currentChops == maxChops)
        {
            FindObjectOfType<MammtControl>().ReportOnionChopped();
        }
    }
}
