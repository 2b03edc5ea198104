/*
 * While held, the tuna is drawn apart from its can, and the can shows its empty sprite. Once
 * released after the can is open, the tuna is hidden and the can looks full again. Touching a
 * Pan-tagged collider cooks the tuna, reports to MammtControl, leaves the can empty and disables
 * the tuna.
 */
using UnityEngine;

public class RawTuna : MonoBehaviour
{
    public SpriteRenderer tunaCan;
    public Sprite tunaCanVoid;
    public Sprite tunaCanPlain;
    public MammtControl mctl;

    GrabbableObject grabbable;
    SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        grabbable = GetComponent<GrabbableObject>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // If the tuna is not held and tunaOpened is not yet set, neither branch runs, so both
        // sprites keep whatever they last had.
        if (grabbable.isGrabbed)
        {
            spriteRenderer.enabled = true;
            tunaCan.sprite = tunaCanVoid;
        }
        else if(mctl.tunaOpened)
        {
            spriteRenderer.enabled = false;
            tunaCan.sprite = tunaCanPlain;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Pan")
        {
            collision.GetComponent<PanController>().CookTuna();
            FindObjectOfType<MammtControl>().ReportTunaCooking();
            tunaCan.sprite = tunaCanVoid;
            gameObject.SetActive(false);
        }
    }
}
