using UnityEngine;
using UnityEngine.UI;
 
/// <summary>
/// Mushroom spore that is destroyed after 4 s, by a timed Destroy and also by its own timer.
/// </summary>
public class MushSpore_Controller : MonoBehaviour{
    GameObject nomal_Mush;
    Rigidbody2D rigid2D;
    float sporeDelete_Delta;
    public Mush_Controller mushScript;
    // Start is called before the first frame update
    void Start()
    {
                Destroy(gameObject, 4f);
    }
    // Update is called once per frame
    void Update()
    {
        sporeDelete_Delta+= Time.deltaTime;
        if(sporeDelete_Delta>=4){
        Destroy(gameObject);
        }
    }
}
