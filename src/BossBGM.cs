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
    }
 
    // Update is called once per frame
    void Update()
    {
        changeDelta+= Time.deltaTime;
        if(BossScript.first_damageKey==true && !sound_Key){
            GetComponent<AudioSource>().Play();
            sound_Key = true;
        }
    }
}
