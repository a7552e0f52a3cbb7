/*
 * Starts the Lightning animation at a random normalized time so multiple instances do not flash in
 * step.
 */
using UnityEngine;

public class Lightning : MonoBehaviour
{
    public Animator animator;

    void Start()
    {
        float rand = Random.Range(0.0f, 1.0f);
        animator = GetComponent<Animator>();
        animator.Play("Lightning", -1, rand);
    }

    void Update()
    {
        
    }
}
