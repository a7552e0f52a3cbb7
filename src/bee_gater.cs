using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Removes itself once both linked AITanooki enemies report status 1.
/// </summary>
public class bee_gater : MonoBehaviour {

    public GameObject enemie1;
    public GameObject enemie2;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (enemie1.GetComponent<AITanooki>().status==1&&enemie2.GetComponent<AITanooki>().status == 1)
        {
            Destroy(gameObject);
        }
        
    }
}
