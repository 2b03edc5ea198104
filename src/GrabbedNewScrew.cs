/*
 * Checks every frame and shows sprite1 while the GrabbableObject on this object is grabbed,
 * sprite2 otherwise. Entering the Background trigger calls PutGoodScrew, which acts only after
 * RemoveBadScrew.
 */
using UnityEngine;

public class GrabbedNewScrew : MonoBehaviour
{
    public Sprite sprite1;
    public Sprite sprite2;
    private void Update()
    {
        if (this.gameObject.GetComponent<GrabbableObject>().isGrabbed) {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = sprite1;
        } else {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = sprite2;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "Background")
        {

            collision.GetComponent<BackgroundManager>().PutGoodScrew();
        }
    }
}
