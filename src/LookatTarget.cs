/*
 * On levels 1, 4 and 8, read from the Selected_level player preference, turns this object every
 * frame so it faces directly away from an Enemy-tagged object. Start gathers the enemies once and
 * sets up to four indices into that array. Update checks those indices in order and uses the first
 * entry that does not compare null. It logs a message when none of the checked entries is left.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LookatTarget : MonoBehaviour
{

    public int selectedLevel_Prefs;
    public GameObject[] targetsArray;
    public Transform check;
    public int target;
    public int target1;
    public int target2;
    public int target3;


    private void Awake()
    {
        // Level 1 is the default when no preference has been saved. The value is read in Awake so
        // that it is set before Start and Update use it.
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);

    }

    void Start()
    {

        if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 4 || selectedLevel_Prefs == 8)
        {
            if (selectedLevel_Prefs == 1)
            {
                // Level 1 sets only the first two indices, and target2 and target3 are not
                // assigned here.
                targetsArray = GameObject.FindGameObjectsWithTag("Enemy");
                target = 0;
                target1 = 1;
                Debug.Log(target);
                Debug.Log(targetsArray[0].gameObject);
                Debug.Log(target1);
                Debug.Log(targetsArray[1].gameObject);
            }
            else if (selectedLevel_Prefs == 4)
            {
                targetsArray = GameObject.FindGameObjectsWithTag("Enemy");
                target = 0;
                target1 = 1;
                target2 = 2;
                target3 = 3;
                Debug.Log(target);
                Debug.Log(targetsArray[0].gameObject);
                Debug.Log(target1);
                Debug.Log(targetsArray[1].gameObject);
                Debug.Log(target);
                Debug.Log(targetsArray[2].gameObject);
                Debug.Log(target1);
                Debug.Log(targetsArray[3].gameObject);
            }
            else if (selectedLevel_Prefs == 8)
            {
                targetsArray = GameObject.FindGameObjectsWithTag("Enemy");
                target = 0;
                target1 = 1;
                target2 = 2;
                target3 = 3;
                Debug.Log(target);
                Debug.Log(targetsArray[0].gameObject);
                Debug.Log(target1);
                Debug.Log(targetsArray[1].gameObject);
                Debug.Log(target);
                Debug.Log(targetsArray[2].gameObject);
                Debug.Log(target1);
                Debug.Log(targetsArray[3].gameObject);
            }
        }
    }

    void Update()
    {
        // This uses the same level check as Start. On any other level targetsArray is never
        // filled, so Update does nothing.
        if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 4 || selectedLevel_Prefs == 8)
        {
            if (targetsArray[target].gameObject != null)
            {
                check = targetsArray[target].gameObject.transform;
                // 2 * position - target is the target mirrored through this object, so LookAt
                // makes forward point away from the target. For example, with this object at
                // (0,0,0) and the target at (1,0,0), it looks toward (-1,0,0).
                transform.LookAt(2 * transform.position - check.position);
            }
            else if (targetsArray[target1].gameObject != null)
            {
                check = targetsArray[target1].gameObject.transform;
                transform.LookAt(2 * transform.position - check.position);
            }
            else if (targetsArray[target2].gameObject != null)
            {
                check = targetsArray[target2].gameObject.transform;
                transform.LookAt(2 * transform.position - check.position);
            }
            else if (targetsArray[target3].gameObject != null)
            {
                check = targetsArray[target3].gameObject.transform;
                transform.LookAt(2 * transform.position - check.position);
            }
            else {
                // This runs every frame once all four checked entries compare null.
                Debug.Log("No enemy left");
            }
        }
    }

}
