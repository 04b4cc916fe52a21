/*
 * Publishes the most recently awoken BioWindow through the static instance field.
 */
using UnityEngine;

public class BioWindow : MonoBehaviour
{
    public static BioWindow instance;

    void Awake()
    {
        instance = this;
    }
}
