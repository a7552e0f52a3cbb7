/*
 * Counts frames since the hook was reset, so its duration depends on frame rate. Past the limit,
 * it calls moveToMe with a zero vector every frame until resetLife.
 */
using UnityEngine;

public class Hook : MonoBehaviour
{
    public GameObject playerOne;

    public float lifetime, stopDragIn;
    /// <summary>
    /// Default 70 frames; Start lowers it to 40 on platform 1 and 50 on platform 2.
    /// </summary>
    private float stopDI = 70;
    public Animator anima;
    // Use this for initialization
    void Start()
    {
        if (GameManager.bld_platform == 1) { stopDI = 40; }
        else if (GameManager.bld_platform == 2) { stopDI = 50; }
    }

    // Update is called once per frame
    void Update()
    {
        lifetime = lifetime + 1;
        anima.SetFloat("lifetime", lifetime);
        if (lifetime >= stopDI) { playerOne.GetComponent<PlayerController>().moveToMe(Vector3.zero);}
    }

    public void resetLife() { lifetime = 0; }
}
