/*
 * Each frame, on levels 2, 5, 9, 12 and 14, the five maps and Controller are hidden while
 * Objective is active in the hierarchy and shown while it is not; on any other level nothing is
 * changed.
 */
using UnityEngine;

public class turnoffthings : MonoBehaviour
{
    public int selectedLevel_Prefs;
    public GameObject Map2;
    public GameObject Map5;
    public GameObject Map9;
    public GameObject Map12;
    public GameObject Map14;
    public GameObject Controller;
    public GameObject Objective;

    void Awake()
    {
        // Read once, defaulting to level 1, so a later change to the saved level is not seen until
        // the component wakes again.
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (selectedLevel_Prefs == 2 || selectedLevel_Prefs == 5 || selectedLevel_Prefs == 12 || selectedLevel_Prefs == 14 || selectedLevel_Prefs == 9)
        {
            // An active Objective wins: on level 5 with Objective showing, all six objects are
            // turned off every frame, undoing any reactivation from elsewhere.
            if(Objective.activeInHierarchy)
            {
                Map2.SetActive(false);
                Map5.SetActive(false);
                Map9.SetActive(false);
                Map12.SetActive(false);
                Map14.SetActive(false);
                Controller.SetActive(false);
                // Returning skips the second block, which could not match in the same frame
                // anyway.
                return;
            }

        }
        if (selectedLevel_Prefs == 2 || selectedLevel_Prefs == 5 || selectedLevel_Prefs == 12 || selectedLevel_Prefs == 14 || selectedLevel_Prefs == 9)
        {
            if(!Objective.activeInHierarchy)
            {
                Map2.SetActive(true);
                Map5.SetActive(true);
                Map9.SetActive(true);
                Map12.SetActive(true);
                Map14.SetActive(true);
                Controller.SetActive(true);
            }
           
        }
    }
}
