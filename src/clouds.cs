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
        
        // Positions use integer division; with the defaults (width 20, height 8, 2 clouds) small
        // clouds start at x -5 and 5, y -2 and -6.
        for (int i = 0;i<numCloudsSmall;i++) {
            cloudInstance = Instantiate(
                tileCloudPrefab, 
                new Vector3(i*(x_max-x_min)/numCloudsSmall - ((x_max-x_min)/numCloudsSmall)/2, (numCloudsSmall-i-1)*(y_max-y_min)/numCloudsSmall - ((y_max-y_min)/numCloudsSmall)/2, 0), 
                Quaternion.identity
            ) as Transform;
            
            (cloudInstance.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = cloudSprites[Random.Range(0, cloudSprites.Length)];
            cloudInstance.gameObject.layer = LayerMask.NameToLayer("Clouds2"); 
            // Small clouds are half scale and drawn behind big ones (order -10 against -9).
            cloudInstance.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            cloudInstance.renderer.sortingOrder = -10; 
            smallClouds.Add(cloudInstance.gameObject);
        }
        
        for (int j = 0;j<numCloudsBig;j++) {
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
        foreach (GameObject cloudObject in bigClouds) {
            cloudObject.transform.position = new Vector3(cloudObject.transform.position.x - Time.deltaTime*moveSpeed, cloudObject.transform.position.y, cloudObject.transform.position.z);
            
            if (cloudObject.transform.position.x < x_min) {
                // Respawn x uses the int overload of Random.Range, so the offset is 0 or 1 only.
                cloudObject.transform.position = new Vector3(x_max + Random.Range(0,2), cloudObject.transform.position.y, cloudObject.transform.position.z);
                // Likewise y is a whole number from y_min up to y_max - 1, never y_max itself.
                cloudObject.transform.position = new Vector3(cloudObject.transform.position.x, Random.Range(y_min, y_max), cloudObject.transform.position.z);
            }
        }
        
        foreach (GameObject cloudObject2 in smallClouds) {
            // Small clouds move at half speed to read as farther away.
            cloudObject2.transform.position = new Vector3(cloudObject2.transform.position.x - Time.deltaTime*moveSpeed/2, cloudObject2.transform.position.y, cloudObject2.transform.position.z);
            
            if (cloudObject2.transform.position.x < x_min) {
                cloudObject2.transform.position = new Vector3(x_max + Random.Range(0,2), cloudObject2.transform.position.y, cloudObject2.transform.position.z);
                cloudObject2.transform.position = new Vector3(cloudObject2.transform.position.x, Random.Range(y_min, y_max), cloudObject2.transform.position.z);
            }
        }
    }
}
