/*
 * Leaving the Background object's trigger shows background 1 and runs RemoveBadTappo, which
 * reveals the bolt.
 */
using UnityEngine;

public class GrabbedTappo : MonoBehaviour
{
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == "Background") {
            collision.GetComponent<BackgroundManager>().ChangeBackground(1);
            collision.GetComponent<BackgroundManager>().RemoveBadTappo();
        }
    }
}
