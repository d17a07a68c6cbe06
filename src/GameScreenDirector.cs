/*
 * Watches the player's clear and die keys every frame and loads "ResultScene" when either is 1.
 * Before loading, it stores 0 for a clear or 1 for a death in the static result_Key.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 
 
public class GameScreenDirector : MonoBehaviour {
    GameObject player;
    public PlayerController PlayerScript;
    /// <summary>
    /// Static fields outlive scene loads, so the result scene can read this value through
    /// Get_result_Key.
    /// </summary>
    public static int result_Key;

    public static int Get_result_Key()
    {
        return result_Key;
    }

    
     void Start () {
         player = GameObject.Find("Unitychan_Hundgun1_1");
         PlayerScript = player.GetComponent<PlayerController>();
     }
 
    void Update () {
        if(PlayerScript.GetclearKey()==1){
        result_Key=0;
        SceneManager.LoadScene("ResultScene");
        }
        // If both keys are 1 in the same frame, this check runs second and result_Key ends up as
        // 1.
        if(PlayerScript.GetdieKey()==1){
        result_Key=1;
        SceneManager.LoadScene("ResultScene");
        }
        
     }
}
