/*
 * Aims the camera at the target's position once at start, then orbits that fixed point around the
 * vertical axis every frame.
 */
using UnityEngine;

public class Camera_Rotate : MonoBehaviour {

    public GameObject target;
    Vector3 point;
    float speedMod = 4.0f;  
    void Start()
    {
        point = target.transform.position;
        transform.LookAt(point);
    }

    void Update()
    {
        transform.RotateAround(point, new Vector3(0.0f, 0.5f, 0.0f), 5.5f * Time.deltaTime  * speedMod);
    }
}
