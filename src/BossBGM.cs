using UnityEngine;
using UnityEngine.SceneManagement;
 
/// <summary>
/// Plays this object's AudioSource once the boss has taken its first hit.
/// </summary>
public class BossBGM : MonoBehaviour{
    GameObject boss;
    public BossMush_Controller BossScript;
    float changeDelta;
    // Start is called before the first frame update
    void Start()
    {
        boss = GameObject.FindGameObjectWithTag("b_Mush");
        BossScript = boss.GetComponent<BossMush_Controller>();
        GameObject BossBGMController=this.gameObject;
        AudioSource BossBGM =BossBGMController.GetComponent<AudioSource>();
    }
 
    // Update is called once per frame
    void Update()
    {
        changeDelta+= Time.deltaTime;
        // first_damageKey stays true, so Play() is called on every later frame and each call
        // restarts the clip from the beginning.
        if(BossScript.first_damageKey==true){
            GameObject BossBGMController=this.gameObject;
            AudioSource BossBGM =BossBGMController.GetComponent<AudioSource>();
            BossBGM.Play();
        }
    }
}
