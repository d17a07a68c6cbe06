/*
 * Handles the boss's particle attack hitting the player. Each particle collision with an object
 * tagged Player, while no clear or death action is running, plays the damage sound, tints the
 * player red, takes 1 HP and sets the shared hit flag on PlayerController.
 */
using UnityEngine;

public class ParticleDamage : MonoBehaviour{  //ボスのパーティクル攻撃と主人公の衝突を処理するスクリプト

    GameObject player;
    GameObject gamedirector;

    public HPBarCtrl P_HpScript;
    public PlayerController P_CtrlScript;
    Rigidbody2D rigid2D;
    public AudioClip damage_SE;

    void Start(){
        gamedirector = GameObject.Find("GameDirector");
        P_HpScript = gamedirector.GetComponent<HPBarCtrl>();
        rigid2D = GetComponent<Rigidbody2D>();
        player = GameObject.Find("Unitychan_Hundgun1_1");
        P_CtrlScript = player.GetComponent<PlayerController>();
    }

    void OnParticleCollision(GameObject obj){ //パーティクル攻撃と主人公の衝突
        if(obj.tag == "Player"){
            if (P_CtrlScript.action_Key == 0){ //主人公がアクション中(リロード、クリア、ゲームオーバー)ではないことを確認する
                P_CtrlScript.PlayerSound.PlayOneShot(damage_SE);
                P_CtrlScript.P_SpriteRender.color = new Color(1, 0, 0, 1);  //衝突した時、プレイヤー画像の色を赤くする
                P_HpScript.Decrease_Particle();  //ダメージ処理できるようにする
                P_CtrlScript.P_hitKey = 1;  //他スクリプトでダメージ状態を判定できるようにする
            }
        }
    }

    void Update(){
        //プレイヤーが衝突し、ダメージを受けた時のhit判定
        if(P_CtrlScript.P_hitKey == 1){
            // P_damage_Delta is counted by PlayerController while P_hitKey is 1; whichever script
            // sees it reach 0.5 first restores white and clears both values.
            if(P_CtrlScript.P_damage_Delta >= 0.5){  //0.5秒経過したら
                P_CtrlScript.P_SpriteRender.color = new Color(1,1,1,1);//プレイヤーの色を戻す
                P_CtrlScript.P_hitKey = 0;
                P_CtrlScript.P_damage_Delta = 0;
            }
        }
    }
}
