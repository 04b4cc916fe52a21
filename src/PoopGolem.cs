/*
 * Tracks a 0 to 100 fill value stored in PlayerPrefs, shows it as a percentage label, and slides
 * the object between hidden and shown local positions. CheckGolem shows it when full and hides it
 * otherwise, and AddToGolem adds to the value. ClaimReward, when full, pays out ten coin bursts
 * while draining the value, may add a gem, then resets to zero and rechecks. Only one movement
 * coroutine runs at a time, as each show or hide stops the previous one.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class PoopGolem : MonoBehaviour
{
    private const string poopKey = "POOP_GOLEM";

    enum ePoopState
    {
        hidden,
        shown,
        full
    }
    private ePoopState currentState;

    public Vector3 hiddenPosition;
    public Vector3 shownPosition;
    public TextMeshProUGUI label;

    private int poopValue
    {
        // Negative stored values are reset to 0 on read, and a missing key reads as 0.
        get
        {
            if (PlayerPrefs.GetInt(poopKey) < 0)
            {
                PlayerPrefs.SetInt(poopKey, 0);
            }
            return PlayerPrefs.GetInt(poopKey);
        }
        set
        {
            // Assigning adds to the stored value rather than replacing it, then caps at 100; for
            // example, at 95, poopValue = 10 stores 105 and then 100.
            PlayerPrefs.SetInt(poopKey, (poopValue + value));
            if (poopValue > 100)
            {
                PlayerPrefs.SetInt(poopKey, 100);
            }
        }
    }

    public bool isFull
    {
        get
        {
            return poopValue >= 100;
        }
    }

    public ScaleTweenV2 tween;
    private IEnumerator MovementRoutine;

    public static PoopGolem instance;

    private WaitForFixedUpdate waitDelay = new WaitForFixedUpdate();

    private void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        CheckGolem();
    }

    private void UpdatePoopLabel()
    {
        label.text = poopValue + "%";
    }

    public void CheckGolem()
    {
        if (isFull)
        {
            currentState = ePoopState.full;
            ShowGolem();
        }
        else
        {
            HideGolem();
        }
        UpdatePoopLabel();
    }

    public void CheckDelay()
    {
        StartCoroutine(CheckAfterTime());
    }

    private IEnumerator CheckAfterTime()
    {
        yield return new WaitForSeconds(0.7f);
        CheckGolem();
    }

    public void AddToGolem(int Ammount)
    {
        poopValue = Ammount;
        UpdatePoopLabel();
    }

    public void HideGolem()
    {
        if (MovementRoutine != null)
        {
            StopCoroutine(MovementRoutine);
        }
        MovementRoutine = LerpToPosition(hiddenPosition, ePoopState.hidden);
        StartCoroutine(MovementRoutine);
        Debug.Log("HIDING");
    }

    public void ShowGolem()
    {
        if (MovementRoutine != null)
        {
            StopCoroutine(MovementRoutine);
        }
        MovementRoutine = LerpToPosition(shownPosition, ePoopState.shown);
        StartCoroutine(MovementRoutine);
        Debug.Log("Showing");
    }

    public void ClaimReward()
    {
        if (poopValue >= 100)
        {
            StartCoroutine(RewardNumerator());
        }
    }

    private IEnumerator RewardNumerator()
    {
        Vector3 spawnCoinPosition = new Vector3(transform.position.x, transform.position.y - 1, transform.position.z);

        for (int i = 0; i < 10; i++)
        {
            ParticleController.SpawnCoinAtPosition(spawnCoinPosition, Random.Range(3, 13), tween);
            // Each pass subtracts 10, so ten passes take a full 100 down to 0 over about 3
            // seconds. Each coin carries 3 to 12, since int Random.Range excludes the max.
            PlayerPrefs.SetInt(poopKey, poopValue - 10);
            UpdatePoopLabel();
            yield return new WaitForSeconds(0.3f);
        }

        // Random.Range(0, 100) < 3 gives a 3 in 100 chance of a gem.
        if (Random.Range(0, 100) < 3)
        {
            ParticleController.SpawnGemAtPosition(spawnCoinPosition, 1, tween);
        }

        PlayerPrefs.SetInt(poopKey, 0);
        CheckGolem();
    }

    private IEnumerator LerpToPosition(Vector3 target, ePoopState newState)
    {
        float t = 0;
        while (t < 1)
        {
            // Lerping from the current position with a rising t makes an eased slide. After about
            // 100 steps the final assignment snaps exactly onto the target.
            transform.localPosition = Vector3.Lerp(transform.localPosition, target, t);
            t += 0.01f;
            yield return waitDelay;
        }
        transform.localPosition = target;
        MovementRoutine = null;
        currentState = newState;
    }
}
