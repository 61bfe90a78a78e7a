/*
 * Spawns an explosion and a rocket at the tip's position and rotation on trigger entry, then
 * repeats every five seconds until ok becomes true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerDetectFire4_3 : MonoBehaviour
{
    public GameObject explosion;
    public GameObject tip;
    public GameObject Fire;
    public bool ok;
    public GameObject rocket;
    void Awake()
    {
        Fire.SetActive(false);
    }
    
    void OnTriggerEnter(Collider other)
    {
       StartCoroutine(FireDelay());       
    }
    void OnTriggerExit(Collider other)
    {
        // Running spawn chains end at their next check of ok.
        ok = true;
    }
    public void Destroy()
    {
    }
    IEnumerator FireDelay()
    {
        if (!ok)
        {
            Debug.Log("check");
            Instantiate(explosion, tip.transform.position, tip.transform.rotation);
            Instantiate(rocket, tip.transform.position, tip.transform.rotation);
            yield return new WaitForSeconds(5);
            // The new coroutine rechecks ok after the wait, so an exit during those five seconds
            // stops the next spawn.
            StartCoroutine(FireDelay());
        }
        if (ok)
        {
            yield return null;
        }
    }
}
