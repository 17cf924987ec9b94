using UnityEngine;

public class SpawnBulletHoles : MonoBehaviour 
{
   public GameObject BulletHole;
   public Vector3 worldPos;
   public Vector3 mousePos;
 
    void Update() 
    {
        // Places one hole per press, at the pointer position turned into world space.
        if (Input.GetMouseButtonDown(0)) {
            mousePos = Input.mousePosition;
            // ScreenToWorldPoint uses z as the depth in front of the camera.
            mousePos.z = 10;  //Set this to be the distance you want the object to be placed in front of the camera.

            worldPos = GetComponent<Camera>().ScreenToWorldPoint(mousePos);
            Instantiate(BulletHole, worldPos, Quaternion.identity);
        } 
    }
}
