/*
 * Shows the Fire object while another collider is inside this trigger and hides it again on exit.
 */
using UnityEngine;

public class PlayerDetectFire : MonoBehaviour
{

    public GameObject Fire;
    void Awake ()
    {
        Fire.SetActive(false);
    }

    void OnTriggerEnter (Collider other)
    {
        Fire.SetActive(true);
       
    }

    void OnTriggerExit (Collider other)
    {
        Fire.SetActive(false);
    }
}
