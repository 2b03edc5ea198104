using UnityEngine;

/// <summary>
/// Shows the pasta inside the pot once it is cooked.
/// </summary>
public class PentolaController : MonoBehaviour
{
    bool cookingPasta;
    public GameObject pasta;

    // Start is called before the first frame update
    void Start()
    {
        pasta.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void CookPasta()
    {
        // cookingPasta is set here but nothing in this class reads it.
        cookingPasta = true;
        pasta.SetActive(true);
    }
}
