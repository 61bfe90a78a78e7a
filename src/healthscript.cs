/*
 * Tracks hit points for one object: Awake copies startingHealth into currenthealth, TakeDamage
 * subtracts each hit, and once the total reaches zero or below, Death marks the object dead and
 * switches its box collider to a trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class healthscript : MonoBehaviour
{
    public int startingHealth = 100;
    public int currenthealth;
    public float fireSpeed = 2.5f;
    


    BoxCollider boxCollider;
    bool isFired;
    bool isDead;

    void Awake()
    {
        boxCollider = GetComponent<BoxCollider>();
        currenthealth = startingHealth;

    }

    void Update()
    {
        
        if (isFired)
        {
            transform.Translate(Vector3.back * fireSpeed * Time.deltaTime);
        }
    }
    public void TakeDamage(int amount, Vector3 hitPoint)
    {
        // After death every later hit returns here, so Death runs only once.
        if (isDead)
            return;
        currenthealth -= amount;
        

        if (currenthealth <= 0)
        {
            Death();
        }
    }


    void Death()
    {
        isDead = true;
       
        boxCollider.isTrigger = true;

    }


}
