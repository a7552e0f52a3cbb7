/*
 * Stores a speed vector set in the Inspector; its Start and Update have empty bodies.
 */
using UnityEngine;

public class fire : MonoBehaviour
{
    public Vector3 speed;

    void Start()
    {

    }

    void Update()
    {

    }
}
