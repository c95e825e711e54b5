/*
 * Lets the player sculpt the terrain with the mouse. Holding X raises, and holding Z lowers, the
 * heightmap sample under the cursor by 0.001 each frame. Start caches the whole heightmap in
 * heights. Each edit updates that cache and writes just the one sample back through SetHeights, so
 * the cache has to stay in step with the terrain data.
 */
using UnityEngine;

public class terrain : MonoBehaviour {

    public Terrain myTerrain;
    int xResolution;
    int zResolution;
    float[,] heights;

    // Use this for initialization
    void Start()
    {
        xResolution = myTerrain.terrainData.heightmapWidth;
        zResolution = myTerrain.terrainData.heightmapHeight;
        heights = myTerrain.terrainData.GetHeights(0, 0, xResolution, zResolution);
    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKey(KeyCode.X))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                raiseTerrain(hit.point);
            }
        }

        if (Input.GetKey(KeyCode.Z))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                lowerTerrain(hit.point);
            }
        }
	}

    void raiseTerrain(Vector3 point)
    {
        // Maps the hit's world x to a heightmap column by its fraction of the terrain width. For
        // example, x=250 on a 500-wide terrain with 513 samples gives 256.5, which truncates to
        // 256.
        int xTerrain = (int)(point.x / myTerrain.terrainData.size.x * xResolution);
        int zTerrain = (int)(point.z / myTerrain.terrainData.size.z * zResolution);
        // The cache is indexed [z, x], matching the row-by-row layout that GetHeights returns,
        // while SetHeights takes x first.
        float currHeight = heights[zTerrain, xTerrain];
        currHeight += 0.001f;
        float[,] newHeightHolder = new float[1, 1];
        newHeightHolder[0, 0] = currHeight;
        heights[zTerrain, xTerrain] = currHeight;
        myTerrain.terrainData.SetHeights(xTerrain, zTerrain, newHeightHolder);
    }

    void lowerTerrain(Vector3 point)
    {
        int xTerrain = (int)(point.x / myTerrain.terrainData.size.x * xResolution);
        int zTerrain = (int)(point.z / myTerrain.terrainData.size.z * zResolution);
        float currHeight = heights[zTerrain, xTerrain];
        currHeight -= 0.001f;
        float[,] newHeightHolder = new float[1, 1];
        newHeightHolder[0, 0] = currHeight;
        heights[zTerrain, xTerrain] = currHeight;
        myTerrain.terrainData.SetHeights(xTerrain, zTerrain, newHeightHolder);
    }
}
