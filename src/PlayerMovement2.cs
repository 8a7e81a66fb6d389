using UnityEngine;

/// <summary>
/// Has no behaviour; only empty Start and Update.
/// </summary>
public class PlayerMovement2 : MonoBehaviour
{
   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

       
        
    }
}
