using UnityEngine;

/// <summary>
/// Has no behaviour; it only carries empty Start and Update.
/// </summary>
public class HeadKillEnemyScript : MonoBehaviour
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
