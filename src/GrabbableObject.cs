using UnityEngine;

/// <summary>
/// While not grabbed, eases back toward the start position, closing 10% of the gap each frame.
/// </summary>
public class GrabbableObject : MonoBehaviour
{
    float movementSpeed = 0.1f;
    Transform t;
    Vector3 originalPosition;

    public bool isGrabbed;
    // Start is called before the first frame update
    void Start()
    {
        t = GetComponent<Transform>();
        // Records the start position in Start, so later moves of the spawn point are ignored.
        originalPosition = t.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(!isGrabbed && t.position != originalPosition)
        {
            Vector3 toMove = originalPosition - t.position;
            // Exact equality may never hold again, so the step keeps shrinking without stopping.
            t.Translate(toMove * movementSpeed);
        }
    }
}
