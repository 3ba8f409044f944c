/*
 * Loads the LoseMenu level through the scene's LevelManager whenever any 2D collider enters this
 * trigger.
 */
using UnityEngine;
//监听失败
public class LooseCollider : MonoBehaviour {

    private LevelManager levelManager;
	// Use this for initialization
	void Start () {
        levelManager = GameObject.FindObjectOfType<LevelManager>();
	}



    private void OnTriggerEnter2D(Collider2D collider)
    {
        levelManager.LoadLevel("LoseMenu");
    }
}
