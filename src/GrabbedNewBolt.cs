/*
 * Shows sprite1 while the hand holds this object and sprite2 otherwise. On touching the object
 * named Background, it calls that object's BackgroundManager.PutGoodBolt.
 */
using UnityEngine;

public class GrabbedNewBolt : MonoBehaviour
{
    public Sprite sprite1;
    public Sprite sprite2;


    // Update is called once per frame
    void Update()
    {
         if(gameObject.GetComponent<GrabbableObject>().isGrabbed){
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite1;
            
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite2;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision){
        // Matches by object name, not tag, so the call depends on that object being named exactly
        // Background.
        if(collision.name == "Background"){
            collision.GetComponent<BackgroundManager>().PutGoodBolt();
        }
    }
}
