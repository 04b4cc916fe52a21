/*
 * Redeems a promo code by posting it with the device identifier to a web endpoint and parsing the
 * JSON reply into CallData. A gems or coins reward spawns matching particles scaled by quantity.
 * The input field then shows the server's reply text, or a fixed face string when there is none. A
 * request error shows a different face string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Field names must match the JSON keys because JsonUtility maps by name; keys absent from the
/// reply leave the default values.
/// </summary>
[Serializable]
public class CallData
{
    public string slug;
    public string gane;
    public string token;
    public string status;
    public string reward_type;
    public int quantity;
    public string created;
    public string reply;

}
public class HyperNetPromo : MonoBehaviour
{
    [SerializeField] CallData root;
    public string url = "http://rensavia.example/api/claim/";
    [SerializeField] string rawJson;
    [SerializeField] TMP_InputField field;

    bool initialized;

    void Start()
    {
    }

    public void CallPromoTest()
    {
        StartCoroutine(CallWebPromoCode("testgems123"));
    }
    public void CallPromoCode()
    {
        // Empty input sends nothing.
        if (field.text != string.Empty)
        {
            StartCoroutine(CallWebPromoCode(field.text));
        }
    }

    IEnumerator CallWebPromoCode(string Key)
    {
        WWWForm form = new WWWForm();
        form.AddField("uuid", SystemInfo.deviceUniqueIdentifier);
        form.AddField("reward", Key);
        WWW www = new WWW(url, form);
        // Yielding on the WWW object resumes the coroutine once the request finishes.
        yield return www;

        if (www.error == null)
        {
            rawJson = www.text;
            initialized = true;
            root = JsonUtility.FromJson<CallData>(www.text);
            // The ?. guard treats a missing reward_type as no reward, and ToUpper makes the match
            // case-insensitive.
            if (root.reward_type?.ToUpper() == "GEMS")
            {
                ParticleController.SpawnGemAtPosition(field.transform.position, root.quantity);
                Debug.Log("Added Gems Key_ " + root.quantity);
                field.text = "(=n.n=)";
            }
            else if (root.reward_type?.ToUpper() == "COINS")
            {
                ParticleController.SpawnCoinAtPosition(field.transform.position, root.quantity);
                Debug.Log("Added Coins Key_ " + root.quantity);
            }
            // A non-empty server reply replaces whatever text the reward branch set.
            if (root.reply != null && root.reply != string.Empty)
            {
                field.text = root.reply;
            }
            else
                field.text = "(=n.n=)";
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
            field.text = "(=u.u=)";
        }
    }
}
