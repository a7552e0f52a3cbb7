using UnityEngine;

public class weapon : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter (Collider other)
    
    {
        // Tag must match the component, otherwise GetComponent returns null and kill throws.
        if (other.gameObject.tag == "NewEnemie")
        {
            other.GetComponent<AITanooki>().kill();
        }
        else if (other.gameObject.tag == "NewEnemieA")
        {
            other.GetComponent<BigTanooki>().kill();
        }

        Debug.Log("Weapon" + other.gameObject.tag);

        
    }

}
