/*
 * On each enable, shows the linked objects if the PlayerPrefs key exists and hides them if it does
 * not.
 */
using UnityEngine;

public class DisableOnKey : MonoBehaviour
{
    public string Key;
    public GameObject[] linkedObjects;

    void OnEnable()
    {
        bool result = PlayerPrefs.HasKey(Key);
        for (int i = 0; i < linkedObjects.Length; i++)
        {
            linkedObjects[i].SetActive(result);
        }
    }
}
