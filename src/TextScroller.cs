/*
 * Types TextToShow into the TextMeshProUGUI one character at a time: every 0.06 s normally, every
 * 0.01 s while any key is held. When the last character appears, it shows the continue indicator
 * and stops the audio source. From the next frame on, a fresh key press loads scene
 * NextLevelToShow.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TextScroller : MonoBehaviour
{
    private TextMeshProUGUI displayText;


    public GameObject ContinueIndicator;
    [TextArea]
    public string TextToShow;
    public int NextLevelToShow;

    private char[] lettersToShow;
    private float timeBetweenLetters = 0.06f;
    private int position = 0;
    private float timeElapsed;
    private bool canContinue=false;

    AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        displayText = this.GetComponent<TextMeshProUGUI>();
        lettersToShow = TextToShow.ToCharArray();
        ContinueIndicator.SetActive(false);
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.anyKey){
            timeBetweenLetters = 0.01f;
        } else {
            timeBetweenLetters = 0.06f;
        }
        if (position < lettersToShow.Length)
        {
            timeElapsed += Time.deltaTime;
            // At most one character is added per frame, so at low frame rates the frame rate sets
            // the typing speed rather than the interval.
            if (timeElapsed >= timeBetweenLetters && position < lettersToShow.Length) {
                displayText.text = $"{displayText.text}{lettersToShow[position]}";
                position++;
                timeElapsed = 0.0f;
            }
            if(position == lettersToShow.Length)
            {
                canContinue = true;
                ContinueIndicator.SetActive(true);
                source.Stop();
            }
        } else {


            // anyKeyDown is true only on the frame a key is pressed, so holding a key to speed up
            // the typing does not skip the finished text.
            if(canContinue && Input.anyKeyDown)
            {
                SceneManager.LoadScene(NextLevelToShow);
            }
        }
    }
  
}
