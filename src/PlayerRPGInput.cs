/*
 * Lets the player pick one of four battle actions laid out as a 2×2 grid, with ATK and DEF on the
 * top row above FRB and HEL. Input is ignored until OpenToChoice is called. WASD then moves the
 * highlight, and Space locks in the choice and closes input. MadeChoice reports the result, and
 * Incorrect reopens input with the highlight left where it was.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerRPGInput : MonoBehaviour
{
    private bool canMakeChoice;
    private InputOption currentChoice;
    private bool madeChoice;

    public Image AtkCursor;
    public Image DefCursor;
    public Image FrbCursor;
    public Image HelCursor;
    public TextMeshProUGUI IMG_ATK;
    public TextMeshProUGUI IMG_DEF;
    public TextMeshProUGUI IMG_FRB;
    public TextMeshProUGUI IMG_HEL;
    // Start is called before the first frame update
    void Start()
    {
        // Before any OpenToChoice, currentChoice holds the enum's default value, so the first
        // highlight follows it.
        MoveCursor();
    }

    /// <summary>
    /// option is always filled, even when no choice is made yet. The bool says whether it is final,
    /// and it stays true on repeated polls until input is reopened.
    /// </summary>
    public bool MadeChoice(out InputOption option)
    {
        option = currentChoice;
        return madeChoice;
    }

    // Update is called once per frame
    void Update()
    {
        if (canMakeChoice)
        {
            // Only one key is handled per frame, checked in the order W, S, A, D, Space.
            if (Input.GetKeyDown(KeyCode.W))
            {
                // Choices with no case here are already on the top row, so the key changes
                // nothing, but the cursor is still redrawn.
                switch (currentChoice)
                {
                    case InputOption.FRB:
                        currentChoice = InputOption.ATK;
                        break;
                    case InputOption.HEL:
                        currentChoice = InputOption.DEF;
                        break;
                }
                MoveCursor();
            }
            else if (Input.GetKeyDown(KeyCode.S))
            {
                switch (currentChoice)
                {
                    case InputOption.ATK:
                        currentChoice = InputOption.FRB;
                        break;
                    case InputOption.DEF:
                        currentChoice = InputOption.HEL;
                        break;
                }
                MoveCursor();
            }
            else if (Input.GetKeyDown(KeyCode.A))
            {
                switch (currentChoice)
                {
                    case InputOption.DEF:
                        currentChoice = InputOption.ATK;
                        break;
                    case InputOption.HEL:
                        currentChoice = InputOption.FRB;
                        break;
                }
                MoveCursor();
            }
            else if (Input.GetKeyDown(KeyCode.D))
            {
                switch (currentChoice)
                {
                    case InputOption.ATK:
                        currentChoice = InputOption.DEF;
                        break;
                    case InputOption.FRB:
                        currentChoice = InputOption.HEL;
                        break;
                }
                MoveCursor();
            }
            else if (Input.GetKeyDown(KeyCode.Space))
            {
                // Closing input here stops later key presses from changing the locked-in choice.
                madeChoice = true;
                canMakeChoice = false;
            }
        }
    }

    public void OpenToChoice()
    {
        canMakeChoice = true;
        madeChoice = false;
        currentChoice = InputOption.ATK;
        MoveCursor();
    }
    public void Incorrect()
    {
        canMakeChoice = true;
        madeChoice = false;
    }

    private void MoveCursor()
    {
        // Disables all four cursors before enabling one, so exactly one shows for any of the four
        // choices.
        AtkCursor.enabled = false;
        DefCursor.enabled = false;
        FrbCursor.enabled = false;
        HelCursor.enabled = false;
        switch (currentChoice)
        {
            case InputOption.ATK:
                AtkCursor.enabled = true;
                break;
            case InputOption.DEF:
                DefCursor.enabled = true;
                break;
            case InputOption.FRB:
                FrbCursor.enabled = true;
                break;
            case InputOption.HEL:
                HelCursor.enabled = true;
                break;
        }
    }
}
