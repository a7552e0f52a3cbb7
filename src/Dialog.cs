/*
 * Component whose Start and Update have empty bodies, so attaching it adds no behaviour.
 */
using UnityEngine;

public class Dialog : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
