/*
 * Lays a row of Railway prefab copies along z at x -2 and y -0.3, one z scale apart, up to 20
 * units.
 */
using UnityEngine;

public class Railway_Repeat : MonoBehaviour
{
    Vector3 placePosition;
    void Start()
    {
        float RailLength = 20.0f; // 後ろに敷き詰める部分の総距離
        GameObject Rail01 = (GameObject)Resources.Load("Railway"); //アセットをロード
        float RailZScale = Rail01.transform.localScale.z; 
        
        int RailNumber = 0;
        // With a z scale of 4, copies land at 4, 8, 12, 16 and 20.
        for (float z = 0; z < RailLength; ){
            z += RailZScale;
            placePosition = new Vector3(-2.0f, -0.3f, z);
            Object.Instantiate(Rail01, placePosition, Quaternion.identity);
            RailNumber++;
        }
    }

    void Update()
    {   
        
    }
}
