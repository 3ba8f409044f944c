/*
 * Places one instance of prefab, parented to this object, at each world position in HorizontalPos
 * once the scene starts.
 */
using UnityEngine;

public class ObstacleManager : MonoBehaviour {

    public GameObject prefab;
    public GameObject[] obstaclePrefabs;
    public float LowestY;
    public Vector2[] HorizontalPos;
	// Use this for initialization
	void Start () {
        ObstacleBuild(); 
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ObstacleBuild()
    {
        foreach(var pos in HorizontalPos)
        {
            var obstacle = Instantiate(prefab, transform);
            // Position is set in world space, with z at 0.
            obstacle.transform.position = pos;
        }
    }
}
