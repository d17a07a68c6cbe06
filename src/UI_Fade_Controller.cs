/*
 * Shows or hides the title-screen text from pointer_controller's fade_Key each frame: a value of 1
 * or more makes it fully transparent, and 0 makes it opaque again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Fade_Controller : MonoBehaviour{  //スタート画面のテキストを制御するスクリプト

    float UI_red = 1.0f, UI_green = 1.0f , UI_blue = 1.0f , UI_alfa = 1.0f ;
    float UI_delta_alfa = 0.08f ;
    GameObject TextColor;

    GameObject pointer;
    public pointer_controller pointerScript;

    void Start()
    {
        pointer = GameObject.Find("pointer");
        GetComponent<Text>().color = new Color(UI_red,UI_green,UI_blue,UI_alfa);
        pointerScript = pointer.GetComponent<pointer_controller>();
        pointerScript.Get_fade_key();
    }

    void Update()
    {   
        pointerScript.Get_fade_key();
        Debug.Log(pointerScript.fade_Key);

        //テキストのフェードを制御
        if(pointerScript.fade_Key >= 1){
            // Alpha is set straight to 0, so the text disappears as soon as fade_Key is seen at 1.
            UI_alfa = 0;
            GetComponent<Text>().color = new Color(UI_red,UI_green,UI_blue,UI_alfa);
        }

        //カーソルの位置が変わると、テキストのフェードをリセットされる
        if(pointerScript.fade_Key == 0){
            UI_alfa = 1; 
            GetComponent<Text>().color = new Color(UI_red,UI_green,UI_blue,UI_alfa);
        }
    }
}
