using UnityEngine;

/// <summary>
/// The level's script; other scripts reach the level's HUD through gsh.
/// </summary>
public class Gameplay_Script_Handler : MonoBehaviour
{
    public HUD_Script_Handler _hud;

    public static Gameplay_Script_Handler gsh;

    void Awake()
    {
        gsh = this;
    }
}
