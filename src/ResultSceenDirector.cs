/*
 * Quits the application on any frame Escape is held, and reads GameScreenDirector's result key
 * once at start.
 */
using UnityEngine;

public class ResultSceenDirector : MonoBehaviour{  //リザルト画面を制御するスクリプト

    int resultcheck;  //スタート画面からの遷移先判定

    void Start(){
        //デバッグ保険
        resultcheck = GameScreenDirector.Get_result_Key();
    }

    void Update(){
        //ESCキーを押された時に終了
        if (Input.GetKey(KeyCode.Escape)){
            Application.Quit();
        }
    }
}
