/*
 * Drives a gun and shoot-button sequence around "Trigger Dialogue" zones. Awake reads the chosen
 * level and finds the tagged objects, and Start hides the button. Entering a zone hides Box,
 * applies the HUD brakes and plays the gun animation, then shows the button six seconds later.
 * Leaving the zone releases the button, cancels that pending reveal, hides the button and plays a
 * four-second hide animation before Box comes back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shootbutton : MonoBehaviour
{
    public GameObject ShootButton;
    public GameObject GunAnimation;
    public GameObject GunHide;
    public int selectedLevel_Prefs;
    public GameObject Box;
    public GameObject Tracer;
    public GameObject GunHideAnimation;

    void Awake()
    {
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
        GunHide = GameObject.FindGameObjectWithTag("Gun");
        ShootButton = GameObject.FindGameObjectWithTag("shoot button");
        GunAnimation = GameObject.FindGameObjectWithTag("GunAnimation");
        Tracer = GameObject.FindGameObjectWithTag("tracer");
        Box = GameObject.FindGameObjectWithTag("Box");
        GunHideAnimation = GameObject.FindGameObjectWithTag("GunHideAnimation");
        // These deactivations come after the lookups because FindGameObjectWithTag finds only
        // active objects.
        GunHideAnimation.SetActive(false);
        GunAnimation.SetActive(false);

    }

    // Start is called before the first frame update
    void Start()
    {
        ShootButton.SetActive(false);
        // Only levels 3, 6, 7, 10, 11, 13 and 15 hide the gun; on level 4, for example, it stays
        // visible.
        if(selectedLevel_Prefs == 3 || selectedLevel_Prefs == 6 || selectedLevel_Prefs == 7 || selectedLevel_Prefs == 10 || selectedLevel_Prefs == 11 || selectedLevel_Prefs == 13 || selectedLevel_Prefs == 15)
        {
           GunHide.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {


        if (other.CompareTag("Trigger Dialogue"))
        {
            Box.SetActive(false);
            StartCoroutine(AnimatedGunOn());
        }
    }
    void OnTriggerExit(Collider other)
    {


        if (other.CompareTag("Trigger Dialogue"))
        {
            // Invokes the button's pointer-up entries with null event data, so any handler reading
            // that data must accept null.
            ShootButton.GetComponent<UnityEngine.EventSystems.EventTrigger>().OnPointerUp(null);

            // Stops a gun animation still waiting to show the shoot button.
            StopAllCoroutines();
            StartCoroutine(hideAnimatedGunOn());
            ShootButton.SetActive(false);
           
            
            Gameplay_Script_Handler.gsh._hud.applyBrakes_Up();
        }
    }
    IEnumerator AnimatedGunOn()
    {
        
        Gameplay_Script_Handler.gsh._hud.applyBrakes_Down();
        GunAnimation.SetActive(true);
        // The brakes stay down for these six seconds, after which they are released and the button
        // appears.
        yield return new WaitForSeconds(6);
        Gameplay_Script_Handler.gsh._hud.applyBrakes_Up();
        ShootButton.SetActive(true);
    }
    IEnumerator hideAnimatedGunOn()
    {
        GunAnimation.SetActive(false);
        GunHideAnimation.SetActive(true);
        yield return new WaitForSeconds(4);
        GunHideAnimation.SetActive(false);
        Box.SetActive(true);
    }
  
}
