/*
 * Shows the end-of-game message. The text starts white and transparent; each frame a dead boss
 * makes it opaque with "Game Clear!", and HP of exactly 0 makes it opaque with "Game Over...".
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultCtrl : MonoBehaviour{    //リザルトを表示するスクリプト

    private float Res_red = 1, Res_green = 1, Res_blue = 1, Res_alfa;
    private GameObject ResultText;
    private GameObject boss;
    private GameObject gamedirector;
    public BossMush_Controller BossScript;
    public HPBarCtrl p_HpScript;

    //リザルト表示のメソッド
    void OpenResult(){
        Res_alfa = 1;
        GetComponent<Text>().color = new Color(Res_red,Res_green,Res_blue,Res_alfa);
    }

    void Start(){
        boss = GameObject.Find("boss_mushroom_move1");
        gamedirector = GameObject.Find("GameDirector");

        ResultText = GameObject.Find("Result");

        //ボスと主人公のスクリプトを参照
        BossScript = boss.GetComponent<BossMush_Controller>();
        p_HpScript = gamedirector.GetComponent<HPBarCtrl>();

        GetComponent<Text>().color = new Color(Res_red,Res_green,Res_blue,Res_alfa);
    }

    void Update(){
        //ボスが死亡した時、リザルト表示（ゲームクリア）
        if ( BossScript.boss_deathKey == 1 ){
            OpenResult();
            ResultText.GetComponent<Text>().text = "Game Clear!";
        }
        //主人公のHPが0になった時、ゲームオーバー
        if (p_HpScript.Player_Hp == 0){
            // Checked after the clear case, so if both hold in one frame the game-over text is the
            // one left. HPBarCtrl's damage methods clamp HP at 0, so this equality test matches
            // after lethal damage.
            OpenResult();
            ResultText.GetComponent<Text>().text = "Game Over...";
        }
    }
}
