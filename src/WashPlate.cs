/*
 * Runs a plate-washing minigame over six plates from the dirty PlateStack. Q takes a plate and
 * starts a five-second DropPlate timer. The keys W, D, S, A pressed in that order move the right
 * hand through four positions, and each A that closes the cycle counts one wash. After three
 * cycles, E puts the plate on the clean stack. A key out of order, or the timer running out, goes
 * through WrongButton, which drops the plate (still used up), resets the wash state and shows the
 * pick-up prompt again. When no plates remain, scene 5 loads if at least four were washed,
 * otherwise scene 6.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WashPlate : MonoBehaviour
{


    public GameObject leftHand;
    public GameObject dirtyStack;
    public GameObject cleanStack;
    public GameObject[] buttons;
    public GameObject rightHand;

    public Sprite[] sprites;

    public WDSAScript wdsa;

    public ParticleSystem particles;

    // Internal references
    Vector3 originalTransform;
    /// <summary>
    /// Hand positions for the W, D, S and A steps, indexed 0 to 3 in that order. Initialize fills
    /// the list.
    /// </summary>
    List<Vector3> transformsRH = new List<Vector3>();

    // The Lists containing the plates
    List<GameObject> dirtyPlates;
    List<GameObject> cleanPlates;

    // Constants
    const int WASHING_TIME = 3;
    const int NUMBER_OF_PLATES = 6;
    const float NUMBER_OF_SECONDS = 5.0f;

    // State of the variables
    bool hasPlate;
    bool plateWashed;
    int timesWashed;
    /// <summary>
    /// Also the index of the next clean-stack plate to show, so cleanPlates needs at least
    /// NUMBER_OF_PLATES entries.
    /// </summary>
    int numberOfPlatesWashed;
    /// <summary>
    /// Lowered when a plate is picked up, not when it is deposited, so a dropped plate is gone for
    /// good.
    /// </summary>
    int platesLeft;
    /// <summary>
    /// Starts as A so the first valid key of each cycle is W.
    /// </summary>
    WashKey lastPressed;

    IEnumerator dropTimer;

    AudioSource source;

    public AudioClip Crash;
    public AudioClip Clink;
    public AudioClip WashSound;
    public AudioClip ReverseClink;

    // Start is called before the first frame update
    void Start()
    {
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        // Input stays live while the last plate is still in hand. Once platesLeft is 0 and the
        // hand is empty, the result scene loads.
        if (platesLeft > 0 || (platesLeft == 0 && hasPlate))
        {

            // select plate
            if (Input.GetKeyDown(KeyCode.Q))
            {
                // The else-if chain handles one action per frame, in the order Q, then the wash
                // keys, then E.
                PickPlate();
            }
            else
            // wash plate
            if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.A))
            {
                Wash();
            }
            else
            // place plate in clean stack
            if (Input.GetKeyDown(KeyCode.E))
            {
                Deposit();
            }

        }
        else
        {
            Debug.Log("FINITO");
            if (numberOfPlatesWashed >= 4)
            {
                SceneManager.LoadScene(5);
            } else
            {
                SceneManager.LoadScene(6);
            }
        }
    }

    // Initialize the variables and transforms
    void Initialize()
    {
        // Initalize states
        hasPlate = false;
        plateWashed = false;
        timesWashed = 0;
        numberOfPlatesWashed = 0;
        platesLeft = NUMBER_OF_PLATES;
        lastPressed = WashKey.A;

        // Initialize Coroutine
        dropTimer = DropPlate();

        // Initilize stacks
        dirtyPlates = dirtyStack.GetComponent<PlateStack>().plates;
        cleanPlates = cleanStack.GetComponent<PlateStack>().plates;

        // Initialize the WDSA in the children

        for (int i = 0; i < 4; i++)
        {
            // The WDSAScript list is filled by index, not appended to, so it must already hold
            // four entries. The order of the children under the wash prompt sets which button gets
            // which offset later.
            wdsa.wdsa[i] = buttons[1].GetComponentsInChildren<ButtonScript>()[i];
        }

        // initalize rightHand transforms
        originalTransform = rightHand.transform.position;
        // The order must match the WashKey steps: 0 for W, 1 for D, 2 for S and 3 for A. Index 3
        // is also where the hand rests while a plate is held.
        transformsRH.Add(new Vector3(-2.8f, -2.3f, -8));
        transformsRH.Add(new Vector3(-1.6f, -3.0f, -8));
        transformsRH.Add(new Vector3(-2.0f, -4.7f, -8));
        transformsRH.Add(new Vector3(-3.2f, -3.6f, -8));

        source = GetComponent<AudioSource>();


    }

    void PickPlate()
    {
        if (!hasPlate)
        {
            hasPlate = true;
            timesWashed = 0;
            // Each pickup starts a new timer. The stop calls elsewhere go through the dropTimer
            // field, so it must point at this instance.
            StartCoroutine(dropTimer = DropPlate());
            leftHand.GetComponent<SpriteRenderer>().sprite = sprites[1];
            Debug.Log("Taken plate");

            // Setting plates
            platesLeft -= 1;
            // Plates are taken from the end of the list: with 6 left, the first pickup removes
            // index 5 and leaves 5.
            GameObject go = dirtyPlates[platesLeft];
            dirtyPlates.RemoveAt(platesLeft);
            Destroy(go);

            source.PlayOneShot(ReverseClink); 

            for (int i = 0; i < 4; i++)
            {
                // Staggers the four prompt animations by 0, 0.1, 0.2 and 0.3 s. The offsets are
                // set before buttons[1] is activated, so the Restart in OnEnable uses them.
                wdsa.wdsa[i].SetOffset(0.1f * i);
            }

            // Setting UI

            buttons[0].SetActive(false);
            buttons[1].SetActive(true);
            buttons[2].SetActive(false);

            rightHand.transform.position = transformsRH[3];
        } else {
            // Pressing Q while already holding a plate counts as a mistake and drops that plate.
            WrongButton();
            leftHand.GetComponent<SpriteRenderer>().sprite = sprites[0];
            StopCoroutine(dropTimer);
            Debug.Log("Dropped plate in pickplate");
        }
        Debug.Log(platesLeft);
    }
    void Wash()
    {
        if (hasPlate && !plateWashed)
        {
            if (timesWashed <= WASHING_TIME)
            {
                // Each branch accepts a key only if it follows the previous one in the W, D, S, A
                // cycle. After W, for example, only D is accepted, and any other wash key falls to
                // the drop branch below.
                if (Input.GetKeyDown(KeyCode.W) && lastPressed == WashKey.A && (!plateWashed))
                {
                    lastPressed = WashKey.W;
                    rightHand.transform.position = transformsRH[0];
                    particles.gameObject.SetActive(true);
                    particles.Play();
                    source.PlayOneShot(WashSound);

                }
                else
                if (Input.GetKeyDown(KeyCode.D) && lastPressed == WashKey.W && (!plateWashed))
                {
                    lastPressed = WashKey.D;
                    rightHand.transform.position = transformsRH[1];
                    particles.gameObject.SetActive(true);
                    particles.Play();
                    source.PlayOneShot(WashSound);

                }
                else
                if (Input.GetKeyDown(KeyCode.S) && lastPressed == WashKey.D && (!plateWashed))
                {
                    lastPressed = WashKey.S;
                    rightHand.transform.position = transformsRH[2];
                    particles.gameObject.SetActive(true);
                    particles.Play();
                    source.PlayOneShot(WashSound);
                }
                else
                if (Input.GetKeyDown(KeyCode.A) && lastPressed == WashKey.S && (!plateWashed))
                {
                    lastPressed = WashKey.A;
                    rightHand.transform.position = transformsRH[3];
                    // Only the closing A counts, so three full W-D-S-A cycles bring timesWashed to
                    // 3 and finish the plate.
                    timesWashed++;
                    particles.gameObject.SetActive(true);
                    particles.Play();
                    source.PlayOneShot(WashSound);
                    

                    if (timesWashed == WASHING_TIME)
                    {
                        plateWashed = true;
                        Debug.Log("finally plate washed");
                        // Swaps the wash prompt for the deposit prompt, buttons[2].
                        buttons[0].SetActive(false);
                        buttons[1].SetActive(false);
                        buttons[2].SetActive(true);
                    }
                }
                else
                {
                    // Wrong control scheme then drop the plate and stop the coroutine
                    WrongButton();
                    StopCoroutine(dropTimer);
                    leftHand.GetComponent<SpriteRenderer>().sprite = sprites[0];
                    
                    Debug.Log("Wrong button in washed");
                }
            }
        } else {
            // Reached when a wash key is pressed with no plate in hand or with a plate already
            // washed. It drops any plate being held.
            WrongButton();
            leftHand.GetComponent<SpriteRenderer>().sprite = sprites[0];
            StopCoroutine(dropTimer);
            Debug.Log("Too many washing things");
        }
    }

    void Deposit()
    {
        if (hasPlate && plateWashed)
        {
            hasPlate = false;
            plateWashed = false;
            timesWashed = 0;
            // Shows the pre-placed clean plates in list order: after two deposits, the third
            // deposit shows cleanPlates[2].
            cleanPlates[numberOfPlatesWashed].SetActive(true);
            numberOfPlatesWashed++;

            leftHand.GetComponent<SpriteRenderer>().sprite = sprites[0];
            Debug.Log(numberOfPlatesWashed);

            particles.Stop();
            source.PlayOneShot(Clink);

            particles.gameObject.SetActive(false);
            buttons[0].SetActive(true);
            buttons[1].SetActive(false);
            buttons[2].SetActive(false);
            rightHand.transform.position = originalTransform;


        } else {
            WrongButton();
            leftHand.GetComponent<SpriteRenderer>().sprite = sprites[0];
            Debug.Log("Dropped plate while deposit");

        }
        // Runs on both paths, so the drop timer is cancelled after a deposit and after a failed
        // one.
        StopCoroutine(dropTimer);

    }

    // This is simply the same as dropping the plate
    void WrongButton() {
        // With no plate held, only the crash sound is skipped; all state and prompts are reset
        // either way. lastPressed goes back to A so the next cycle starts at W. Callers reset the
        // left-hand sprite themselves.
        if (hasPlate)
        {
            source.PlayOneShot(Crash);
        }
        hasPlate = false;
        plateWashed = false;
        timesWashed = 0;
        lastPressed = WashKey.A;
        buttons[0].SetActive(true);
        buttons[1].SetActive(false);
        buttons[2].SetActive(false);
        rightHand.transform.position = originalTransform;
        particles.Stop();
        particles.gameObject.SetActive(false);
    }

    IEnumerator DropPlate() {
        // Fires 5 s after pickup unless stopped. Successful wash steps do not stop it, so all
        // three cycles and the deposit must finish within that time.
        yield return new WaitForSeconds(NUMBER_OF_SECONDS);
        WrongButton();
        leftHand.GetComponent<SpriteRenderer>().sprite = sprites[0];
        Debug.Log("Dropped plate");
        yield return null;
    }
}

enum WashKey {
    W,
    D,
    S,
    A
}
