using UnityEngine;

/// <summary>
/// A room ingredient (with a BoxCollider2D): pressing it starts a drag toward the pot, releasing
/// it over itself is a tap that flies it into the pot. Only while the pot is empty.
/// </summary>
public class ScreenIngredient : MonoBehaviour
{
    public SpriteRenderer renderer;
    public int ID;

    bool CanUse
    {
        get { return PotManager.state == ePotState.empty && !PotManager.onTap; }
    }

    void OnMouseDown()
    {
        if (CanUse)
        {
            PlayerInputManager.instance.CallDrag(this);
        }
    }

    /// <summary>
    /// Sent before Update, so PotManager sees onTap set, only ends the drag and leaves the sprite
    /// to the tap animation, which adds the ingredient.
    /// </summary>
    void OnMouseUpAsButton()
    {
        if (CanUse)
        {
            PotManager.onTap = true;
            PlayerInputManager.instance.EnableTapAnimation(this);
        }
    }
}
