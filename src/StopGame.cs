/*
 * Quits the application on every frame that Escape is held.
 */
using UnityEngine;

public class StopGame : MonoBehaviour{  //ESCキーを押された時、ゲーム終了

    void Start(){
        
    }

    void Update(){
        //ESCキーが押されたとき
        if (Input.GetKey(KeyCode.Escape)){
            Application.Quit();
        }
    }
}
