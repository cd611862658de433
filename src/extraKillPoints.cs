/*
 * Every frame writes OldEnemyAI.count times raisePoints into the player's killpoints text; for
 * example, 3 kills at 120 shows "KillPoints: 360".
 */
using UnityEngine;

[System.Serializable]
public class extraKillPoints : MonoBehaviour
{
    private string prefix = "KillPoints: ";
    public int raisePoints = 120;
    public GUIText killpoints;
    public OldEnemyAI Score;
    public FPSPlayer1 Score2;

   public void Update () {
   Score2.killpoints.text = prefix + (OldEnemyAI.count * raisePoints);
   }
     public void Main () {
    }
}
