/*
 * Steps the cooking scene forward. Ingredient scripts call a Report method as each step ends, and
 * that method sets the step's flag and reveals the next item. The reveals chain in this order:
 * onion chopped, onion cooked, olive cooked, tuna opened, tuna cooked, pasta opened, pasta cooked,
 * after which the arrow appears.
 */
using UnityEngine;

public class MammtControl : MonoBehaviour
{
    public GameObject unchoppedOnion;
    public GameObject choppedOnion;
    public GameObject olive;
    public GameObject tunaCan;
    public GameObject rawTuna;
    public GameObject pasta;
    public GameObject freeSpaghet;
    public GameObject pentola;
    public GameObject Arrow;
    public Sprite boilingWater;
    public GameObject Hand;

    

    bool chopOnion; 
    bool onionPlaced;
    bool olivePlaced;
    /// <summary>
    /// Public because RawTuna reads it to choose the can's sprite; the other flags are only written
    /// in this class.
    /// </summary>
    public bool tunaOpened;
    bool tunaPlaced;
    bool pastaOpened;
    bool pastaPlaced;
    bool parmesanGrated;

    // Start is called before the first frame update
    void Start()
    {
        // Hides the hand, the arrow and every item that a later step reveals; rawTuna is not
        // hidden here.
        Hand.SetActive(false);
        choppedOnion.SetActive(false);
        olive.SetActive(false);
        tunaCan.SetActive(false);
        pasta.SetActive(false);
        freeSpaghet.SetActive(false);
        Arrow.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ReportOnionChopped()
    {
        chopOnion = true;
        unchoppedOnion.SetActive(false);
        choppedOnion.SetActive(true);
        Hand.SetActive(true);
        Debug.Log("Onion Has Been Chopped");
    }

    public void ReportOnionCooking()
    {
        onionPlaced = true;
        olive.SetActive(true);
        Hand.SetActive(false);
        // The off-then-on toggle leaves the hand active.
        Hand.SetActive(true);
    }

    public void ReportOliveCooking()
    {
        olivePlaced = true;
        tunaCan.SetActive(true);
        Hand.SetActive(false);
    }

    public void ReportTunaOpened()
    {
        tunaOpened = true;
        rawTuna.SetActive(true);
        rawTuna.transform.position = new Vector3(rawTuna.transform.position.x, rawTuna.transform.position.y, -1f);
        Hand.SetActive(true);
    }

    public void ReportTunaCooking()
    {
        tunaPlaced = true;
        pasta.SetActive(true);
        Hand.SetActive(false);
        // The pot switches to its boiling-water sprite at the same moment the pasta pack appears.
        pentola.GetComponent<SpriteRenderer>().sprite = boilingWater;
    }

    public void ReportPastaOpened()
    {
        pastaOpened = true;
        pasta.SetActive(false);
        freeSpaghet.SetActive(true);
        Hand.SetActive(true);
    }

    public void ReportPastaCooking()
    {
        pastaPlaced = true;
        Hand.SetActive(false);
        // Revealing the arrow ends the sequence; clicking it runs ArrowControl, which moves the
        // camera.
        Arrow.SetActive(true);
    }
}
