using UnityEngine;

public class sparkstart : MonoBehaviour
{
    public GameObject sparks;
    // Start is called before the first frame update
    void Start()
    {
        // The sparks start hidden, and any collision shows them; this script never hides them
        // again.
        sparks.SetActive(false);
    }
    void OnCollisionEnter(Collision other)
    {
        sparks.SetActive(true);
    }    

}
