/*
 * Each frame, turns this object toward the first child of the object tagged bulletplayer, which
 * Start finds once, and moves it forward. Touching a Player-tagged collider spawns an explosion
 * that lasts five seconds and removes this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomingMissile_Launcher2 : MonoBehaviour {

    public int velocity;
    public GameObject player;
    public GameObject explosion;
    public GameObject nozzle;
    public bool firestart;
    public Transform check;

    void Start() {
        player = GameObject.FindGameObjectWithTag("bulletplayer");
        Debug.Log(player.gameObject.name);
    }

    void Update()
    {
        check = player.gameObject.transform.GetChild(0);
        transform.LookAt(check.position);
        // Moves velocity + 2 units along forward each frame, without scaling by frame time, so a
        // velocity of 3 gives 5 units per frame.
        transform.position += (velocity + 2f) * transform.forward;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("Player"))
        {
            CreateExplosion();
        }
    }

    void CreateExplosion() {            
        GameObject spawnedExplosion = Instantiate(explosion, transform.position, transform.rotation);
        Destroy(spawnedExplosion, 5f);
        Destroy(gameObject);
    }
}
