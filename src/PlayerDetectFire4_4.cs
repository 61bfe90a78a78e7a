/*
 * Spawns an explosion and a rocket at the tip's position and rotation on trigger entry, then
 * repeats every five seconds until ok1 becomes true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerDetectFire4_4 : MonoBehaviour
{
    public GameObject explosion1;
    public GameObject tip1;
    public GameObject Fire1;
    public bool ok1;
    public GameObject rocket1;
    void Awake()
    {
        Fire1.SetActive(false);
    }
    
    void OnTriggerEnter(Collider other)
    {
       StartCoroutine(FireDelay());       
    }
    void OnTriggerExit(Collider other)
    {
        // Running spawn chains end at their next check of ok1.
        ok1 = true;
    }
    public void Destroy()
    {
    }
    IEnumerator FireDelay()
    {
        if (!ok1)
        {
            Debug.Log("check");
            Instantiate(explosion1, tip1.transform.position, tip1.transform.rotation);
            Instantiate(rocket1, tip1.transform.position, tip1.transform.rotation);
            yield return new WaitForSeconds(5);
            // The new coroutine rechecks ok1 after the wait, so an exit during those five seconds
            // stops the next spawn.
            StartCoroutine(FireDelay());
        }
        if (ok1)
        {
            yield return null;
        }
    }
}
