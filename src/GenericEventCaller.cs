/*
 * Lets UI or animation hooks fire a UnityEvent list configured in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class GenericEventCaller : MonoBehaviour {

    public UnityEvent callEvents;

    public void CallLinkedEvents()
    {
        callEvents.Invoke();
    }
}
