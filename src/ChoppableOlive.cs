/*
 * Counts clicks on the olive up to 16 and swaps its sprite at clicks 4, 8, 12 and 16, so four chop
 * stages show in order. It reports nothing to the scene controller when it is done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChoppableOlive : MonoBehaviour
{
    int maxChop = 16;
    int currentChop;

    public Sprite Chop1;
    public Sprite Chop2;
    public Sprite Chop3;
    public Sprite Chop4;

    SpriteRenderer sr;

    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    private void OnMouseDown()
    {
        // Clicks past the sixteenth are ignored, so the last sprite stays.
        if(currentChop < maxChop)
        {
            currentChop++;

            if(currentChop == 4)
            {
                sr.sprite = Chop1;
            }
            if (currentChop == 8)
            {
                sr.sprite = Chop2;
            }
            if (currentChop == 12)
            {
                sr.sprite = Chop3;
            }
            if (currentChop == maxChop)
            {
                sr.sprite = Chop4;
            }
        }
    }
}
