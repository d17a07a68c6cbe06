/*
 * Reads the final HP, score and time from static fields set during play, shows them each frame,
 * and turns them into rank points. The three Get_RankScore methods each add 0 to 4 into the same
 * RankScore and return the running total, so calling one twice counts it twice; ResultRank calls
 * each one once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultScore : MonoBehaviour{  //リザルトの文や値を制御するスクリプト
    float Res_HP;
    int Res_Score;
    float Res_Time;
    int RankScore;
    GameObject HP_txt;
    GameObject Score_txt;
    GameObject ClearTime_txt;
    GameObject Rank;
    int resultcheck;  // 0:New 1:Rank

    /// <summary>
    /// HP bands: above 25 gives 4, above 20 gives 3, above 10 gives 2, above 0 gives 1, and 0 gives
    /// nothing.
    /// </summary>
    public int Get_RankScore_HP(){
        if(Res_HP > 25)
        {
            RankScore += 4;
        }
        else if(Res_HP > 20)
        {
            RankScore += 3;
        }
        else if(Res_HP > 10)
        {
            RankScore += 2;
        }
        else if(Res_HP > 0)
        {
            RankScore++;
        }
        else
        {
            RankScore = RankScore;
        }
        return RankScore;
    }

    public int Get_RankScore_Score()
    {
        // Example: a score of 600 lies above 515 but not above 825, so it adds 2.
        if(Res_Score >= 1030){//Superb
            RankScore += 4;
        }else if(Res_Score > 825)//Genius
        {
            RankScore += 3;
        }else if(Res_Score > 515)//Excellent
        {
            RankScore += 2;
        }else if(Res_Score > 415)//Nice
        {
            RankScore++;
        }else//Good
        {
            RankScore = RankScore;
        }
        return RankScore;
    }

    /// <summary>
    /// Lower times score higher, from 4 points under 150 seconds down to 1 under 230. For example,
    /// HP 22, score 600 and time 175 give 3 + 2 + 3 = 8.
    /// </summary>
    public int Get_RankScore_Time()
    {
        if(Res_Time < 150f)//Superb
        {
            RankScore += 4;
        }else if(Res_Time < 180f)//Genius
        {
            RankScore += 3;
        }else if(Res_Time < 200f)//Excellent
        {
            RankScore += 2;
        }else if(Res_Time < 230f)//Nice
        {
            RankScore++;
        }else//Good
        {
            RankScore = RankScore;        
        }
        return RankScore;

    }


    void Start(){
        Rank = GameObject.Find("ResultRank");
        HP_txt = GameObject.Find("Result_HP");
        Score_txt = GameObject.Find("Result_Score");
        ClearTime_txt = GameObject.Find("Result_Time");
        
        Res_HP = HPBarCtrl.GetHP();
        Res_Score = PlayerController.GetScore();
        Res_Time = TimeCtrl.GetTime();
    }

    void Update(){  //左上にデバッグ表示
        HP_txt.GetComponent<Text>().text = "HP: " + Res_HP.ToString() + "/30";  
        Score_txt.GetComponent<Text>().text = "Score: " + Res_Score.ToString();  
        ClearTime_txt.GetComponent<Text>().text = "Time: " + Res_Time.ToString("f2");  

    }
}
