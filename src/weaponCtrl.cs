/*
 * Tracks handgun ammo. Each Z press uses a round, and the press made with 1 round left sets 0 and
 * reloadKey, so a full clip gives 15 presses. Shots stay blocked until PlayerController's reload
 * restores 15 and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class weaponCtrl : MonoBehaviour{  //所持している武器の表示、制限数を管理するスクリプト 

    GameObject WeaponText;
    public int bulletNum = 15 ;
    public bool reloadKey;

    void Start(){
        WeaponText = GameObject.Find("Weapon");
    }

    void Update(){
        // The count text is only refreshed while not reloading, so the reload warning stays on
        // screen.
        if(reloadKey == false){
            //表示
            WeaponText.GetComponent<Text>().text = "ハンドガン: " + bulletNum.ToString() + "/15"; 
        }

        if ( Input.GetKeyDown (KeyCode.Z) ) {  //Zを押して
            if ( bulletNum > 1 ) {   //残弾が1以上なら
                bulletNum = bulletNum - 1; //発射
            } 
            else if ( bulletNum <= 1 ){  //残弾が1以下になったら
                bulletNum = 0;  //残弾数0にする
                WeaponText.GetComponent<Text>().text = "ハンドガン: " + bulletNum.ToString() + "/15  ※リロードしてください";  //リロードを促す警告を表示
                reloadKey = true;
            }
        }
    }
}
