using UnityEngine;
using UnityEngine.SceneManagement;
 
/// <summary>
/// Plays this object's AudioSource once the boss has taken its first hit.
/// </summary>
public class BossBGM : MonoBehaviour{
    GameObject boss;
    public BossMush_Controller BossScript;
    float changeDelta;
    bool sound_Key;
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
        if(BossScript.first_damageKey==true && !sound_Key){
            GameObject BossBGMController=this.gameObject;
            AudioSource BossBGM =BossBGMController.GetComponent<AudioSource>();
            BossBGM.Play();
            sound_Key = true;
        }
    }
}
