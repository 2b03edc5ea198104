/*
 * Shows and spins the pan's contents. Each Cook method is called by the ingredient that touched
 * the pan; it reveals that layer and sets its flag, and Update then rotates every flagged layer.
 * Start hides all three layers first.
 */
using UnityEngine;

public class PanController : MonoBehaviour
{
    public GameObject Onions;
    public GameObject Olives;
    public GameObject Tuna;

    bool cookingOnions;
    bool cookingOlives;
    bool cookingTuna;


    // Start is called before the first frame update
    void Start()
    {
        Onions.SetActive(false);
        Olives.SetActive(false);
        Tuna.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The integer overload of Random.Range excludes its top value, so each frame adds between
        // 1 and 359 degrees and the food jitters rather than turning smoothly.
        if(cookingOnions)
            Onions.transform.Rotate(0f, 0f, Random.Range(1, 360));
        if(cookingOlives)
            Olives.transform.Rotate(0f, 0f, Random.Range(1, 360));
        if (cookingTuna)
            Tuna.transform.Rotate(0f, 0f, Random.Range(1, 360));
    }

    public void CookOnions()
    {
        cookingOnions = true;
        Onions.SetActive(true);
    }

    public void CookOlives()
    {
        cookingOlives = true;
        Olives.SetActive(true);
    }

    public void CookTuna()
    {
        cookingTuna = true;
        Tuna.SetActive(true);
    }
}
