/*
 * Leaving the Background object's trigger switches to background 3 and runs RemoveBadScrew on its
 * BackgroundManager.
 */
using UnityEngine;

public class GrabbedScrew : MonoBehaviour
{
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == "Background")
        {

            collision.GetComponent<BackgroundManager>().ChangeBackground(3);
            collision.GetComponent<BackgroundManager>().RemoveBadScrew();
        }
    }
}
