/*
 * When the loose spaghetti enters a collider tagged Pentola, that pot starts cooking pasta,
 * MammtControl is told, and this object is hidden.
 */
using UnityEngine;

public class OpenedPasta : MonoBehaviour
{
   
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Pentola")
        {
            collision.GetComponent<PentolaController>().CookPasta();
            FindObjectOfType<MammtControl>().ReportPastaCooking();
            gameObject.SetActive(false);
        }
    }
}
