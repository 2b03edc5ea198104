using UnityEngine;

/// <summary>
/// Follows the mouse and holds a "Grabbable"-tagged body through its hinge joint while the left
/// button is down.
/// </summary>
public class HandControl : MonoBehaviour
{
    public Sprite OpenHand;
    public Sprite CloseHand;

    SpriteRenderer sr;
    Transform t;
    HingeJoint2D hj;
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        t = GetComponent<Transform>();
        hj = GetComponent<HingeJoint2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            sr.sprite = CloseHand;
        }
        else
        {
            sr.sprite = OpenHand;
        }
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Sets z to 0 so the hand stays on the sprite plane instead of at the camera depth.
        pos.z = 0.0f;
        t.position = pos;

        if (Input.GetMouseButtonDown(0))
        {
            // Searches within one world unit of the hand, which has just been moved to the cursor.
            Collider2D[] c = Physics2D.OverlapCircleAll(t.position, 1.0f);
            if (c.Length > 0)
            {
                // Takes the first tagged collider, so the hit order decides between overlapping
                // objects.
                Collider2D g = c.FirstOfType("Grabbable");
                if (g != null)
                {
                    Rigidbody2D objectRb = g.GetComponent<Rigidbody2D>();
                    // The grabbed object needs a GrabbableObject; otherwise the flag set throws.
                    g.GetComponent<GrabbableObject>().isGrabbed = true;
                    hj.connectedBody = objectRb;
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            // The flag is cleared before unlinking, so the object starts easing back to its start
            // position.
            if (hj.connectedBody != null)
            {
                hj.connectedBody.gameObject.GetComponent<GrabbableObject>().isGrabbed = false;
                hj.connectedBody = null;
            }
        }
    }
}
public static class HandControlExtensions
{
    /// <summary>
    /// Searches an array of colliders for an object of specific tag.
    /// </summary>
    /// <param name="c">The collider array to be searched</param>
    /// <param name="tag">The tag to be searched for</param>
    /// <returns>The first collider whose GameObject has the tag, or null</returns>
    public static Collider2D FirstOfType(this Collider2D[] c, string tag)
    {
        foreach (var item in c)
        {
            // Compares the tag string; this runs once per click, so it is not on a per-frame path.
            if(item.gameObject.tag == tag)
            {
                return item;
            }
        }
        return null;
    }
}
