/*
 * Bounce pad that launches the player through springUp at the given speed; a vortex pad also
 * passes true to springUp and tells the camera to shift down by the same speed.
 */
using UnityEngine;

public class Pillow : MonoBehaviour {
    public GameObject playerOne, camera;
    public bool triggered, vortex;
    public int speed;
    void Start () { }
    
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (vortex) { playerOne.GetComponent<PlayerController>().springUp(speed,true);  camera.GetComponent<CameraController>().giveDownShift(speed);}
            else { playerOne.GetComponent<PlayerController>().springUp(speed,false); }
        }
    }
}
