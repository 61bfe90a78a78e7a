/*
 * Shows the Fire object only while a collider stays inside this object's trigger volume, hidden at
 * start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDetectFire1 : MonoBehaviour
{
    public GameObject Fire;
    void Awake()
    {
        Fire.SetActive(false);
    }
    
    void OnTriggerEnter(Collider other)
    {
       Fire.SetActive(true);       
    }
    void OnTriggerExit(Collider other)
    {
        Fire.SetActive(false);
    }
}
