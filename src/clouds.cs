/*
 * Spawns two rows of cloud sprites from a prefab at Start, spread across the x_min..x_max and
 * y_min..y_max box, each with a random sprite. Small clouds go on layer "Clouds2" at half scale
 * and sort behind the big ones on "Clouds1". Update drifts every cloud left, small ones at half
 * speed, and wraps any that pass x_min back to the right edge at a new random height. Both lists
 * hold the spawned GameObjects and are only read after Start fills them.
 */
using UnityEngine;
using System.Collections;

public class clouds : MonoBehaviour {
    public Transform tileCloudPrefab;
    public Sprite[] cloudSprites;
    public int numCloudsSmall = 2;
    public int numCloudsBig = 2;
    public float moveSpeed = .5f;
    
    public int x_min = -10;
    public int x_max = 10;
    public int y_min = -4;
    public int y_max = 4;
    
    private ArrayList bigClouds;
    private ArrayList smallClouds;
    
    void Start () {
        Transform cloudInstance;
        smallClouds = new ArrayList();
        bigClouds = new ArrayList();
        
        for (int i = 0;i<numCloudsSmall;i++) {
            // All operands are ints, so spacing truncates. Defaults: x spacing 20/2 = 10, offset
            // 5, giving x -5 then 5; y spacing 8/2 = 4, offset 2, giving y 2 then -2, so the small
            // clouds step downward.
            cloudInstance = Instantiate(
                tileCloudPrefab, 
                new Vector3(i*(x_max-x_min)/numCloudsSmall - ((x_max-x_min)/numCloudsSmall)/2, (numCloudsSmall-i-1)*(y_max-y_min)/numCloudsSmall - ((y_max-y_min)/numCloudsSmall)/2, 0), 
                Quaternion.identity
            ) as Transform;
            
            (cloudInstance.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = cloudSprites[Random.Range(0, cloudSprites.Length)];
            cloudInstance.gameObject.layer = LayerMask.NameToLayer("Clouds2"); 
            cloudInstance.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            // -10 keeps small clouds drawn behind the big clouds at -9.
            cloudInstance.renderer.sortingOrder = -10; 
            smallClouds.Add(cloudInstance.gameObject);
        }
        
        for (int j = 0;j<numCloudsBig;j++) {
            // Same spacing as the small clouds but with y rising: defaults give (-5, -2) then (5,
            // 2).
            cloudInstance = Instantiate(
                tileCloudPrefab, 
                new Vector3(j*(x_max-x_min)/numCloudsBig - ((x_max-x_min)/numCloudsBig)/2, j*(y_max-y_min)/numCloudsBig - ((y_max-y_min)/numCloudsBig)/2, 0), 
                Quaternion.identity
            ) as Transform;
            
            (cloudInstance.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = cloudSprites[Random.Range(0, cloudSprites.Length)];
            cloudInstance.gameObject.layer = LayerMask.NameToLayer("Clouds1"); 
            cloudInstance.renderer.sortingOrder = -9; 
            bigClouds.Add(cloudInstance.gameObject);
        }
    }
    
    void Update () {    
        foreach (GameObject bigCloud in bigClouds) {
            // Moves left moveSpeed units per second, independent of frame rate.
            bigCloud.transform.position = new Vector3(bigCloud.transform.position.x - Time.deltaTime*moveSpeed, bigCloud.transform.position.y, bigCloud.transform.position.z);
            
            if (bigCloud.transform.position.x < x_min) {
                // The integer Random.Range excludes its maximum, so the new x is x_max or x_max +
                // 1, and the new y is a whole number from y_min to y_max - 1.
                bigCloud.transform.position = new Vector3(x_max + Random.Range(0,2), bigCloud.transform.position.y, bigCloud.transform.position.z);
                bigCloud.transform.position = new Vector3(bigCloud.transform.position.x, Random.Range(y_min, y_max), bigCloud.transform.position.z);
            }
        }
        
        foreach (GameObject smallCloud in smallClouds) {
            // Half the big clouds' speed, so the smaller clouds appear farther away.
            smallCloud.transform.position = new Vector3(smallCloud.transform.position.x - Time.deltaTime*moveSpeed/2, smallCloud.transform.position.y, smallCloud.transform.position.z);
            
            if (smallCloud.transform.position.x < x_min) {
                smallCloud.transform.position = new Vector3(x_max + Random.Range(0,2), smallCloud.transform.position.y, smallCloud.transform.position.z);
                smallCloud.transform.position = new Vector3(smallCloud.transform.position.x, Random.Range(y_min, y_max), smallCloud.transform.position.z);
            }
        }
    }
}
