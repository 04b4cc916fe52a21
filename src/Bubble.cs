using System.Collections;
using UnityEngine;

/// <summary>
/// A pot bubble from BubblesGame's pool: on each enable it rises from its start position, then
/// goes back to the pool.
/// </summary>
public class Bubble : MonoBehaviour
{
    public BubblesGame game;
    public float riseDistance = 1f;
    public int lifeSteps = 50;   // fixed steps of 0.02 s, 1 s of life
    Vector3 startPosition;

    void Awake()
    {
        startPosition = transform.localPosition;
    }

    void OnEnable()
    {
        StartCoroutine(Rise());
    }

    IEnumerator Rise()
    {
        Vector3 top = startPosition + new Vector3(0, riseDistance, 0);
        for (int i = 0; i <= lifeSteps; i++)
        {
            transform.localPosition = Vector3.Lerp(startPosition, top, (float)i / lifeSteps);
            yield return new WaitForFixedUpdate();
        }
        game.ReturnBubble(this);
    }
}
