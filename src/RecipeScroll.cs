/*
 * Scrolls a background texture sideways while the pointer drags it. OnDragBG records the start
 * pointer and texture offset, and FixedUpdate sets the offset from how far the pointer has moved
 * since then. A smoothed drag speed is kept in the static dragForce. FixedUpdate does nothing
 * during the tutorial.
 */
using UnityEngine;

public class RecipeScroll : MonoBehaviour {
    public Vector2 MouseStartPosition;
    public static bool onDrag = false;
    public Material backGroundMaterial;

    public static float currentOffset;
    public static float dragForce;

    public float debugOffset;

    float originalOffset;

    float lastTimedPosition;
    float lastTimedTime;

    float lastMousePosition;

    void Awake () {
        // Each load starts with the texture unscrolled.
        backGroundMaterial.SetTextureOffset("_MainTex", Vector2.zero);
    }
    
    void Update () {
       
    }

    public void OnDragBG() 
    {
        if (TutorialManager.onTutorial)
        {
            return;
        }
        onDrag = true;
        MouseStartPosition = Input.mousePosition;
        originalOffset = backGroundMaterial.GetTextureOffset("_MainTex").x;
    }

    void FixedUpdate() 
    {
        if (TutorialManager.onTutorial)
        {
            return;
        }
        debugOffset = currentOffset;
        if (onDrag)
        {
            // Releasing ends the drag, but this step still applies the offset one last time.
            if (Input.GetMouseButton(0) == false)
            {
                onDrag = false;
                lastMousePosition = Input.mousePosition.x;
                lastTimedPosition = lastMousePosition;
            }
           
            // dragForce eases toward the pointer's movement since the last sample, clamped to ±30
            // pixels, and decays toward 0 when the pointer is still.
            if (Mathf.Abs(Input.mousePosition.x - lastTimedPosition) != 0)
            {
                dragForce = Mathf.Lerp(dragForce, Mathf.Clamp(Input.mousePosition.x - lastTimedPosition, -30, 30), Time.deltaTime * 10);
            }
            else 
            {
                dragForce = Mathf.Lerp(dragForce, 0, Time.deltaTime * 24);
            }
            // The sample point refreshes every 0.1 s of level time.
            if (lastTimedTime < Time.timeSinceLevelLoad)
            {
                lastTimedPosition = Input.mousePosition.x;
                lastTimedTime = Time.timeSinceLevelLoad + 0.1f;
            }
            // Moving across the full screen width shifts the offset by 0.6; dragging half the
            // width to the right subtracts 0.3.
            float value = Mathf.InverseLerp(0,Screen.width,Mathf.Abs(Input.mousePosition.x - MouseStartPosition.x)) * 0.6f;
            if (MouseStartPosition.x < Input.mousePosition.x) 
            {
                currentOffset = originalOffset - value;
            }
            else 
            {
                currentOffset = originalOffset + value;
            }
            backGroundMaterial.SetTextureOffset("_MainTex", new Vector2(currentOffset,0));
        }
        else 
        {
            dragForce = Mathf.Lerp(dragForce, 0, Time.deltaTime * 24);
        }
    }
}
