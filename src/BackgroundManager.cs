/*
 * Drives a fixed take-apart and put-back sequence on one sprite. Trigger scripts on the grabbed
 * pieces call ChangeBackground and then a Remove method, and each Remove hides the piece just
 * taken off and reveals the next one. The Put methods rebuild the piece in order, each acting only
 * if the step before it set its flag: PutGoodScrew after RemoveBadScrew, PutGoodBolt after
 * PutGoodScrew, and PutTappoAgain after PutGoodBolt. PutTappoAgain then loads scene 19. The Remove
 * methods have no guard and run whenever they are called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackgroundManager : MonoBehaviour
{
    public List<Sprite> backgrounds;

    public GameObject tappo;
    public GameObject badBolt;
    public GameObject badScrew;
    public GameObject goodScrew;
    public GameObject goodBolt;
    public GameObject hand;
    public GameObject goodTappo;
    public GameObject reflexBolt;
    public GameObject reflexScrew;
    public GameObject upGoodScrew;
    public Sprite secondSprite;
    public Sprite thirdSprite;

    private bool isBadTappoRemoved = false;
    private bool isBadBoltRemoved = false;
    private bool isBadScrewRemoved = false;

    bool isGoodScrewOn = false;
    bool isGoodBoltOn = false;
    bool isGoodTappoOn = false;



    Vector3 tappoOriginalPosition;

    SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = this.GetComponent<SpriteRenderer>();
        tappoOriginalPosition = tappo.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeBackground(int index)
    {
        // The backgrounds list must not be empty. With four backgrounds, an index of 7 clamps to 3
        // and -1 clamps to 0.
        index = Mathf.Clamp(index, 0, backgrounds.Count - 1);
        spriteRenderer.sprite = backgrounds[index];

    }

    public void RemoveBadTappo()
    {
        isBadTappoRemoved = true ;
        tappo.SetActive(false);
        badBolt.SetActive(true);
        goodTappo.SetActive(false);
    }

    public void RemoveBadBolt()
    {    
            isBadBoltRemoved = true;
            badBolt.SetActive(false);
            reflexBolt.SetActive(true);
            badScrew.SetActive(true);
        
    }

    public void RemoveBadScrew()
    {
        isBadScrewRemoved = true;
        badScrew.SetActive(false);
        reflexScrew.SetActive(true);
        goodScrew.SetActive(true);
    }

    public void PutGoodScrew()
    {   if (isBadScrewRemoved) {
            isGoodScrewOn = true;
            goodScrew.SetActive(false);
            upGoodScrew.SetActive(true);
            goodBolt.SetActive(true);
        }
    }

    public void PutGoodBolt()
    {
        if (isGoodScrewOn)
        {
            isGoodBoltOn = true ;
            goodBolt.SetActive(false);
            // Only the sprite changes here. upGoodScrew stays active, and PutTappoAgain later
            // gives it the tappo sprite.
            upGoodScrew.GetComponent<SpriteRenderer>().sprite = secondSprite;
            goodTappo.SetActive(true);
      
        }
    }

    public void PutTappoAgain()
    {
        if (isGoodBoltOn)
        {
            isGoodTappoOn = true;
            // The sprite is copied from tappo before tappo is hidden, so the combined piece keeps
            // showing it after both tappo objects are deactivated.
            upGoodScrew.GetComponent<SpriteRenderer>().sprite = tappo.GetComponent<SpriteRenderer>().sprite;
            tappo.SetActive(false);
            goodTappo.SetActive(false);
            hand.SetActive(false);
            SceneManager.LoadScene(19);
        }
    }
}
