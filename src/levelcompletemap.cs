/*
 * Deactivates the five assigned map objects when the component wakes, so the scene starts with all
 * of them hidden.
 */
using UnityEngine;

public class levelcompletemap : MonoBehaviour
{
    public GameObject map1;
    public GameObject map2;
    public GameObject map3;
    public GameObject map4;
    public GameObject map5;
   
    void Awake()
    {
         map1.SetActive(false);
         map2.SetActive(false);
         map3.SetActive(false);
         map4.SetActive(false);
         map5.SetActive(false);      
    }
}
