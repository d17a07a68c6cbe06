/*
 * Once the player sets bar_Key, this object slides down 0.3 units per frame while its y is at
 * least 7.65. From 8.0 it goes to 7.7, then 7.4, and stays there.
 */
using UnityEngine;
using UnityEngine.UI;

public class moveBar : MonoBehaviour{  //所持している武器の表示、制御を行うスクリプト 
    private GameObject player;
    public PlayerController playerScript;

    private void Start(){
        player = GameObject.FindGameObjectWithTag("Player");
        playerScript = player.GetComponent<PlayerController>();
    }

    private void Update(){
        Transform Mytransform = this.transform ;  //transformコンポーネントの取得
        Vector2 bar_pos = (Vector2)Mytransform.position;  //現在の画像座標取得

        if (playerScript.bar_Key == true){
            if (bar_pos.y >= 7.65f){
                bar_pos.y -= 0.3f;
            }

            Mytransform.position = (Vector3)bar_pos;
        }
    }
}
