/*
 * Runs a three-phase timing game in which a cursor sweeps along a path and the player presses
 * Space while it overlaps a tick. Each phase first runs Initialize, which sets the tick count and
 * motion, then its Spawn method, which places that many ticks and shows the path. A hit destroys a
 * tick and lowers numberOfTicks; at zero the phase advances, and after phase three scene 13 loads.
 * A press off any tick costs one of five lives, and scene 14 loads at zero lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class PinataCursorMovement : MonoBehaviour
{
    public GameObject tick;

    private int lives;
    private int numberOfTicks;
    private Phase currentPhase;

    private bool isInitialized;
    private bool isReverse;
    private bool isEntered;
    private bool hasWon;

    /// <summary>
    /// One full turn per second in radians; phase two sweeps at a third of this and phase three at
    /// half.
    /// </summary>
    private float SPD = 2.0f*Mathf.PI;

    private float minAngle;
    private float maxAngle;
    private float speed;
    private float angle;

    private float radius;
    private float x;
    private float y;

    private float time;

    public GameObject Path1;
    public GameObject Path2;
    public GameObject Path3;

    public TextMeshProUGUI LifeText;

    public AudioClip Hit;
    public AudioClip Miss;
    private AudioSource source;
    private GameObject hitTick;
    



    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        time = Time.time;
        lives = 5;
        isEntered = false;

        Path1.SetActive(false);
        Path2.SetActive(false);
        Path3.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        #region body
        if (lives > 0 && !hasWon)
        {
            // isEntered is set by the trigger callbacks, which run in the physics step before
            // Update in a frame, so a press that lands on a tick is not also counted as a miss.
            if (Input.GetKeyDown(KeyCode.Space) && !isEntered)
            {
                source.PlayOneShot(Miss);
                lives -= 1;
                LifeText.text = string.Format("X{0}", lives);
                Debug.Log(lives);
            }

            switch (currentPhase)
            {
                case Phase.One:
                    {
                        // Initialize must run before the spawn call, because the phase two and
                        // three spawns place their ticks using the radius it sets.
                        if(!isInitialized)
                        {
                            Initialize(1, 0f, 0f, 10f, 10f, 0f);
                            SpawnTicksOne();
                        }
                        LinearMovement(-5, 5);
                        break;
                    }
                case Phase.Two:
                    {
                        if (!isInitialized)
                        {
                            // Radius 3, angle bounds 0 to π and a speed of 2π/3 rad/s. Starting at
                            // π/2, the cursor reaches π after 0.75 s and swings back, tracing the
                            // lower half circle.
                            Initialize(2, 3f, Mathf.PI, 0f, Mathf.PI, SPD / 3f);
                            SpawnTicksTwo();
                        }
                        RadialMovement(radius, angle, minAngle, maxAngle);
                        transform.position = new Vector2(x, y);
                        break;
                    }
                case Phase.Three:
                    {
                        if (!isInitialized)
                        {
                            Initialize(3, 3f, Mathf.PI, 0f, Mathf.PI, SPD / 2f);
                            SpawnTicksThree();
                        }
                        // Widening the bounds by 1 rad on each side lets the sweep run past the
                        // horizontal ends into the upper half, where two ticks sit; at angle -1, y
                        // = 3·sin 1 ≈ 2.52.
                        RadialMovement(radius, angle, minAngle-1, maxAngle+1);
                         transform.position = new Vector2(x, y);
                        break;
                    }
            }

            if(numberOfTicks == 0)
            {
                switch (currentPhase)
                {
                    case Phase.One:
                        {
                            currentPhase = Phase.Two;
                            break;
                        }
                    case Phase.Two:
                        {
                            currentPhase = Phase.Three;
                            break;
                        }
                    case Phase.Three:
                        {
                            Debug.Log("WON");
                            hasWon = true;
                            SceneManager.LoadScene(13);
                            break;
                        }
                }
                // Clearing this makes the next frame's switch run Initialize and the spawn for the
                // new phase.
                isInitialized = false;
            }
        }

        else if(lives <= 0)
        {
            Debug.Log("DOH!");
            SceneManager.LoadScene(14);
        }
        #endregion
    }


    private void RadialMovement(float rad, float ang, float min, float max)
    {
        if (transform.position.x > max)
        {
            isReverse = true;
            time = Time.time;
        }
        else if (transform.position.x < min)
        {
            isReverse = false;
            time = Time.time;
        }

        if(Mathf.Abs(ang) >= max || ang <= min)
        {
            speed = -speed;
        }
        angle += speed * Time.deltaTime;

        // y is negated so that angles from 0 to π run along y ≤ 0; for example, angle π/2 gives
        // (0, -3).
        x = Mathf.Cos(angle) * rad;
        y = - Mathf.Sin(angle) * rad;
    }

    /// <summary>
    /// Eases x from min to max+1, or from max to min-1, over 1.5 s. The extra unit lets x actually
    /// pass the bound so the direction flips, since SmoothStep alone would stop exactly at it. For
    /// -5 to 5, at 0.75 s x = -5 + 11·0.5 = 0.5.
    /// </summary>
    private void LinearMovement(float min, float max)
    {
        if (transform.position.x > max)
        {
            isReverse = true;
            time = Time.time;
        }
        else if (transform.position.x < min)
        {
            isReverse = false;
            time = Time.time;
        }

        if(!isReverse)
        {
            transform.position = new Vector3(Mathf.SmoothStep(min, max + 1f, (Time.time-time) / 1.5f), 0f, 0f);
        }
        else
        {
            transform.position = new Vector3(Mathf.SmoothStep(max, min - 1f, (Time.time-time) / 1.5f), 0f, 0f);
        }

    }
    #region helpers
    private void Initialize(int numb, float rad, float ang,float min, float max, float spd)
    {

        transform.position = new Vector3(-rad, 0f, 0f);
        // This count must equal the number of ticks the matching Spawn method creates, or the
        // phase ends early or never ends.
        numberOfTicks = numb;
        radius = rad;
        minAngle = min;
        maxAngle = max;
        isReverse = false;
        // Starts midway between the bounds, π/2 for phases two and three, which is the bottom
        // point (0, -3).
        angle = maxAngle/2;
        speed = spd;
        x = 0;
        y = 0;
        isInitialized = true;
    }


    private void SpawnTicksOne()
    {
        ShowPath(1);
        Instantiate(tick, new Vector3(0.0f, 0.0f, 0.00f ), Quaternion.Euler(0f, 0f, 180f));
    }

    private void SpawnTicksTwo()
    {
        ShowPath(2);

        // With radius 3 these land at (2.12, -2.12) and (-2.12, -2.12), the path points at angles
        // π/4 and 3π/4.
        Instantiate(tick, new Vector3(Mathf.Cos(-Mathf.PI / 4)*radius, Mathf.Sin(-Mathf.PI / 4) * radius, 0.00f), Quaternion.Euler(0f, 0f, -135f));
        Instantiate(tick, new Vector3(Mathf.Cos(3 * Mathf.PI / 4) * radius, Mathf.Sin(-Mathf.PI / 4) * radius, 0.00f), Quaternion.Euler(0f, 0f, 135f));
    }

    private void SpawnTicksThree()
    {
        ShowPath(3);

        // At radius 3 the ticks sit at about (0, -3), (-2.12, 2.12) and (2.12, 2.12). The upper
        // two match path angles 5π/4 and -π/4, both inside the widened range -1 to π+1.
        Instantiate(tick, new Vector3(Mathf.Cos(Mathf.PI / 2) * radius, Mathf.Sin(-Mathf.PI / 2) * radius, 0.00f), Quaternion.Euler(0f, 0f, 180f));
        Instantiate(tick, new Vector3(Mathf.Cos(3 * Mathf.PI / 4) * radius, Mathf.Sin(Mathf.PI / 4) * radius, 0.00f), Quaternion.Euler(0f, 0f, 45f));
        Instantiate(tick, new Vector3(Mathf.Cos(-Mathf.PI / 4) * radius, Mathf.Sin(Mathf.PI / 4) * radius, 0.00f), Quaternion.Euler(0f, 0f, -45f));

    }

    /// <summary>
    /// Hides all three paths first, so any value other than 1 to 3 leaves none shown.
    /// </summary>
    private void ShowPath(int path)
    {
        Path1.SetActive(false);
        Path2.SetActive(false);
        Path3.SetActive(false);
        switch(path)
        {
            case 1:
                Path1.SetActive(true);
                break;
            case 2:
                Path2.SetActive(true);
                break;
            case 3:
                Path3.SetActive(true);
                break;
        }
    }
    #endregion




    /// <summary>
    /// One tick is removed per Space press while overlapping it. Destroy waits for the end of the
    /// frame, so a tick already hit is skipped by the frame's later physics steps.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        isEntered = true;
        if (Input.GetKeyDown(KeyCode.Space) && collision.gameObject != hitTick)
        {
            hitTick = collision.gameObject;
            
            source.PlayOneShot(Hit);
            numberOfTicks -= 1;
            Destroy(collision.gameObject);
            StartCoroutine(FrameDelay());
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        isEntered = false;
    }

    /// <summary>
    /// One frame after a hit, clears isEntered so a press made after the tick is gone counts as a
    /// miss again, unless another overlap sets it first.
    /// </summary>
    IEnumerator FrameDelay()
    {
        yield return null;

        isEntered = false;

        yield return null;
    }

}
