/*
 * Starts this object's AudioSource once at scene start, and looks up the boss controller by its
 * b_Mush tag.
 */
using UnityEngine;

public class StageBGM : MonoBehaviour{  //ステージBGMをまとめたスクリプト

    GameObject boss;
    public BossMush_Controller BossScript;
    void Start(){
        boss = GameObject.FindGameObjectWithTag("b_Mush");
        BossScript = boss.GetComponent<BossMush_Controller>();

        this.gameObject.GetComponent<AudioSource>().Play(); //ステージBGM再生
    }

    void Update(){
        
    }
}
