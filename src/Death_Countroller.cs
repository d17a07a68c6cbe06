using UnityEngine;
 
/// <summary>
/// Short-lived object that removes itself two seconds after it starts.
/// </summary>
public class Death_Countroller : MonoBehaviour{
    
    GameObject player;
    GameObject enemy1;
    GameObject nomal_Mush;
    GameObject boss_Mush;
    Rigidbody2D rigid2D;
 
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, 2f);
    }
 
    // Update is called once per frame
    void Update()
    {
    }

}
