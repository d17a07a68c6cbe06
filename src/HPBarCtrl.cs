/*
 * Keeps the player's HP between 0 and 30 and mirrors it on the slider and a text label. The three
 * Decrease methods take 1, 2 or 4 points and clamp at 0, while other scripts also write Player_Hp
 * directly. Each frame the value is copied into the static Result_HP, so GetHP returns it without
 * needing this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPBarCtrl : MonoBehaviour{  //HPバーの挙動をまとめたスクリプト 

    GameObject player;
    GameObject P_hpText;
    public PlayerController playerScript;

    public Slider _slider;
    public float Player_Hp = 30.0f; //HPバーの値

    public int hitKey;
    public static float Result_HP;
    //HPバーの表示 
    public static float GetHP() {
        return Result_HP;
    }

    public void Decrease_Particle(){  //パーティクルを受けたとき（ダメージ:1）
        Player_Hp--;
        if(Player_Hp <= 0){
            Player_Hp = 0;
        }
        _slider.value = Player_Hp; //HPバーの値
    }

    public void Decrease_Enemy() { //敵と接触したとき（ダメージ:2） 
        Player_Hp -= 2;
        if (Player_Hp <= 0){
            Player_Hp = 0;
        }
        _slider.value = Player_Hp; //HPバーの値
    }

    public void Decrease_Boss(){ //ボスと接触したとき（ダメージ:4）
        // Example: at HP 3 a boss hit gives -1, which is clamped to 0.
        Player_Hp -= 4;
        if (Player_Hp <= 0) {
            Player_Hp = 0;
        }
        _slider.value = Player_Hp; //HPバーの値
    }

    public float GetPlayer_Hp(){ //HPバーの値を取得
        return Player_Hp;
    }

    private void Start(){
        _slider = GameObject.Find("Slider").GetComponent<Slider>();
        player = GameObject.Find("Unitychan_Hundgun1_1");
        playerScript = player.GetComponent<PlayerController>();
        P_hpText = GameObject.Find("Player_hp");
        playerScript.P_GethitKey();
    }

    private void Update(){
        playerScript.P_GethitKey();
        Result_HP = Player_Hp;
        GetHP();
        //デバッグ表示
        P_hpText.GetComponent<Text>().text = "HP: " + Player_Hp.ToString() + "/30";
    }
}
