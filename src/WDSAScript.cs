/*
 * On disable, restarts every ButtonScript in its list, resetting its sprite and timer.
 */
using System.Collections.Generic;
using UnityEngine;

public class WDSAScript : MonoBehaviour
{

    public List<ButtonScript> wdsa;

    private void OnDisable()
    {
        foreach (ButtonScript bs in wdsa)
        {
            bs.Restart();
        }
    }
}
