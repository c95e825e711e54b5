/*
 * Each frame, while the enemies parent has fewer than 75 children, clones one random enemy prefab
 * near a random spawn point and parents it under enemies, so that child count caps the spawning.
 */
using UnityEngine;

public class spawner : MonoBehaviour {

    public Transform[] points;
    public Transform[] enemy;
    public Transform enemies;

    // Use this for initialization
    void Start () {
	
	}

    // Update is called once per frame
    void Update () {

        if (enemies.childCount < 75)
        {
            Transform point = points[Random.Range(0, points.Length)];
            // Integer Random.Range excludes its maximum, so the offsets are 1 to 10 on x and z and
            // 1 to 3 on y.
            Transform clone = Instantiate(enemy[Random.Range(0, enemy.Length)],
                            new Vector3(point.position.x + Random.Range(1,11), point.position.y + Random.Range(1, 4), point.position.z + Random.Range(1, 11)),
                             Quaternion.identity) as Transform;
            clone.parent = enemies;
        }
	}
}
