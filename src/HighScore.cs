/*
 * Rebuilds the score text every frame from EnemyAI.count and FPSPlayer1's raisePoints.
 */
using System;

[Serializable]
public class HighScore : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIText highScore;
	public string HighScoreText = "Your Score";
	public LevelScore Score1;
	public LevelScore2 Score2;
	public LevelScore3 Score3;
	public LevelScore4 Score4;
	public LevelScore5 Score5;
	public FPSPlayer1 raisedScore;
	
	public void Update()
	{
		// The additions join the values as text: with count 3 and raisePoints 10, the product 30
		// is followed by 3 five times, giving "Your Score3033333".
		highScore.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(HighScoreText, checked(EnemyAI.count * raisedScore.raisePoints)), EnemyAI.count), EnemyAI.count), EnemyAI.count), EnemyAI.count), EnemyAI.count);
	}
	
	public void Main()
	{
	}
}
