/*
 * Clicking this object's collider moves the main camera to (18, 0, -10).
 */
using UnityEngine;

public class ArrowControl : MonoBehaviour
{
    bool moved;

    void OnMouseDown()
    {
        if(!moved)
        Camera.main.transform.position = new Vector3(18.0f, 0f, -10f);
    }
}
