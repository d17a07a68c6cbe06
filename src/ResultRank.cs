using UnityEngine;

/// <summary>
/// Picks and spawns one rank image on the results screen from ResultScore's three rank methods;
/// RankNum ends between 1 and 5, so the block runs once.
/// </summary>
public class ResultRank : MonoBehaviour{  //リザルトでランク※1～5を表示するスクリプト
    public int RankNum ;
    GameObject Res_Director;
    public GameObject[] Rank ;  /*
                                 1:superb
                                 2:genius
                                 3:excellent
                                 4:nice
                                 5:good 　の順番で*/
    public ResultScore ScoreScript;

    void Start()
    {
        Res_Director = GameObject.Find("ResultDirector");
        ScoreScript = Res_Director.GetComponent<ResultScore>();
    }

    void Update()
    {
        if(RankNum == 0){
            ScoreScript.Get_RankScore_HP();
            ScoreScript.Get_RankScore_Score();
            // The methods add into one running total of 0 to 12, which the time call returns. A
            // total of 7 gives 5 - 2 = 3 and spawns Rank[2], and 12 gives 1 and spawns Rank[0].
            RankNum = 5 - ScoreScript.Get_RankScore_Time() / 3;
            var rank = Instantiate(Rank[RankNum - 1]);
            rank.transform.position = transform.position;
        }
    }
}
