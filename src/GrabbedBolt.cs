/*
 * When this piece leaves the trigger of the object named Background, switches to background 2 and
 * runs RemoveBadBolt.
 */
using UnityEngine;

public class GrabbedBolt : MonoBehaviour
{
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == "Background") {
           
            collision.GetComponent<BackgroundManager>().ChangeBackground(2);
            collision.GetComponent<BackgroundManager>().RemoveBadBolt();
        }
    }
}
