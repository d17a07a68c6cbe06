/*
 * Runs the title-menu cursor, which has two positions: pointer_Key 0 for starting the game and -1
 * for the instructions. Arrow keys move it one unit and clamp the index. Enter or Z at 0 raises
 * change_Key, which StartScreenDirector turns into a scene load; at -1 it sets fade_Key, raises
 * info_Key and hides the cursor. StartScreenDirector puts fade_Key back to 0 on Backspace, which
 * brings the cursor back here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pointer_controller : MonoBehaviour{  //カーソルを制御するスクリプト

    
    public AudioSource TitleSound;
    public AudioClip choice_SE;
    public AudioClip enter_SE;

    public SpriteRenderer Point_spriteRenderer;
    float Point_red = 1.0f, Point_green = 1.0f , Point_blue = 1.0f , Point_alfa = 1.0f;
    public int change_Key ;  //ゲーム画面への移行判定用
    public int info_Key; //操作説明画面
    public int rank_Key; //ランキング画面
    int pointer_Key ;  //カーソルが動いた回数判定用
    public int fade_Key; //0:フェードオンしていない 1:フェードオン
    
    public int Get_change_Key(){
        return change_Key;
    }
    public int Get_info_Key(){
        return info_Key;
    }
    public int Get_rank_Key(){
        return rank_Key;
    }
    public int Get_fade_key(){
        return fade_Key;
    }

    void fade_pointer(){
        if(fade_Key >= 1){
            Point_alfa = 0f;
            Point_spriteRenderer.color = new Color(Point_red, Point_green, Point_blue, Point_alfa);
        }
    }

    void Start(){
        TitleSound = GetComponent<AudioSource>();
        Point_spriteRenderer = GetComponent<SpriteRenderer>();
        Point_spriteRenderer.color = new Color(Point_red, Point_green, Point_blue, Point_alfa);
    }

    void Update(){
        Debug.Log(pointer_Key);

        //フェード後、リセットされる
        if(fade_Key == 0){
            Point_alfa = 1;
            Point_spriteRenderer.color = new Color(Point_red, Point_green, Point_blue, Point_alfa);
        }
        
        //カーソルを上下移動するとき
        if(Input.GetKeyDown(KeyCode.UpArrow)){
            // Up from 0 gives 1, which is set back to 0 with no move or sound; up from -1 gives 0
            // and moves the sprite one unit up.
            pointer_Key = pointer_Key + 1;
            if(pointer_Key > 0){  //カーソルの範囲を制御
                pointer_Key = 0;  //0より上には上がらせない
            }else{
                 transform.Translate(0,1,0);
                TitleSound.PlayOneShot(choice_SE);
            }
        }if(Input.GetKeyDown(KeyCode.DownArrow)){
            // Mirrors the up case, so the cursor can only rest at 0 or -1.
            pointer_Key = pointer_Key + (-1);
            if(pointer_Key < -1){  //カーソルの範囲を制御
                pointer_Key = -1;  //-1より下には下がらせない
            }else{
                transform.Translate(0,-1,0);
                TitleSound.PlayOneShot(choice_SE);
            }
        }


        //Enterキーが押されたときの処理
        if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Z)){
            if(pointer_Key == 0){
                change_Key = change_Key + 1;  //ゲーム画面へ移行させる判定
                TitleSound.PlayOneShot(enter_SE);
                Get_change_Key();
            }
            if(pointer_Key == -1){
                fade_Key = 1;
                // Each press adds 1: the first shows rule page 1 and the second shows page 2.
                info_Key = info_Key + 1;  //操作説明の判定
                fade_pointer();
                TitleSound.PlayOneShot(enter_SE);
                Get_info_Key();
            }
        }
    }
}
