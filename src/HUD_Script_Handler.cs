using UnityEngine;

/// <summary>
/// The level's HUD: the brake stays pressed from applyBrakes_Down until applyBrakes_Up.
/// </summary>
public class HUD_Script_Handler : MonoBehaviour
{
    public bool brakes;

    public void applyBrakes_Down()
    {
        brakes = true;
    }

    public void applyBrakes_Up()
    {
        brakes = false;
    }
}
