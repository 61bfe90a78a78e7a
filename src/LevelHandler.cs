using UnityEngine;

public class LevelHandler : MonoBehaviour {
    /// <summary>
    /// Weather flag for the level; nothing here reads it.
    /// </summary>
    public bool Thunder;
	// Use this for initialization
	void Start () {
		
	}
}
