/*
 * Counts play time from scene start and shows it. Once HP is 0 or the boss is dead, it stops
 * counting and stores the time in the static TimeScore, which ResultScore reads through GetTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCtrl : MonoBehaviour{ //経過時間を表示するスクリプト

    GameObject timeText;
    GameObject boss;
    GameObject gamedirector;

    public BossMush_Controller BossScript;
    public HPBarCtrl P_HpScript;

    private float playTime;
    private bool stop_Key;

    public static float TimeScore;

    public static float GetTime() {  //ラスボスの討伐時間を取得するメソッド
        return TimeScore;
    }

    void Start(){
        boss = GameObject.Find("boss_mushroom_move1");
        gamedirector = GameObject.Find("GameDirector");

        BossScript = boss.GetComponent<BossMush_Controller>();
        P_HpScript = gamedirector.GetComponent<HPBarCtrl>();

        timeText = GameObject.Find("Time");
    }

    void Update(){
        if(!stop_Key){
            playTime += Time.deltaTime;
        }

        //デバッグ表示
        timeText.GetComponent<Text>().text = "Time: " + playTime.ToString("F2");
        //イベントか主人公が死亡した場合
        if (P_HpScript.Player_Hp <= 0 || BossScript.boss_deathKey == 1){
            // The condition stays true afterward, so TimeScore is rewritten each frame with the
            // same frozen value.
            stop_Key = true;
            TimeScore = playTime;
            GetTime();
        }
    }
}
