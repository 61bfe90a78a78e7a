using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Gives the truck one upward push and then cancels it with an equal downward push.
/// </summary>
public class explodetruck2 : MonoBehaviour
{
    public float thrust;
    public Rigidbody rb;
    public bool ok = false;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (ok == false)
        {
            StartCoroutine(TruckDrop());
        }
    }

    IEnumerator TruckDrop()
    {
        // Set first, so FixedUpdate starts TruckDrop only once.
        ok = true;
        rb.AddForce(transform.up * thrust);
        yield return new WaitForSeconds(1);
        // Sent one second after the upward push, with the same size.
        rb.AddForce(transform.up * -thrust); 
    }
    
}
