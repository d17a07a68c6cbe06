/*
 * Acts as a pickup. When the Player touches its trigger, it sets f_DeleteKey and f_PointKey to 1
 * and destroys itself after 0.001 s. The keys are exposed through getters so other components can
 * read them. Update only advances and resets delete_Delta.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class Fariy_Controller : MonoBehaviour{
    private Rigidbody2D rigid2D;
    float delete_Delta;
    public int f_DeleteKey;
    public int f_PointKey;
    public int P_Score;
    
    public int GetDeleteKey()
         {
                    return f_DeleteKey;
         }
    public int Getf_PointKey()
         {
                    return f_PointKey;
         }
    void OnTriggerEnter2D(Collider2D collision)
     {
         if(collision.gameObject.tag == "Player"){
             f_DeleteKey = 1;
             GetDeleteKey();
             if(f_DeleteKey==1){
             f_PointKey=1;
             Getf_PointKey();
             // The tiny delay keeps the object, and its keys set to 1, alive until the destroy
             // actually runs.
             Destroy(gameObject, 0.001f);
             }
         }
     }
    // Start is called before the first frame update
    void Start()
    {
        rigid2D = GetComponent<Rigidbody2D>();
    }
 
    // Update is called once per frame
    void Update()
    {
        delete_Delta+= Time.deltaTime;
        GetDeleteKey();
        Getf_PointKey();
        if(delete_Delta>0 && f_DeleteKey==1){
            GetDeleteKey();
            delete_Delta=0;
        }
    }
}
