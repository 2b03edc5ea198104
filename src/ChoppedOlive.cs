/*
 * When the chopped olive enters a collider tagged Pan, it starts that pan cooking olives, tells
 * MammtControl, and hides itself.
 */
using UnityEngine;

public class ChoppedOlive : MonoBehaviour
{
    
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Pan")
        {
            collision.GetComponent<PanController>().CookOlives();
            FindObjectOfType<MammtControl>().ReportOliveCooking();
            gameObject.SetActive(false);
        }
    }
}
