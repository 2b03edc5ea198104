/*
 * Holds an inspector-set list of plate objects, which WashPlate reads and shrinks.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlateStack : MonoBehaviour
{
    public List<GameObject> plates;
}
