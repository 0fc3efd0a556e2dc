/*
 * Holds the static configuration and state shared across a match: court rectangles, player start
 * poses, movement and shot tuning, score and time limits, selected countries, mode and round, plus
 * volume and difficulty settings. The court lies on the x/z plane around the origin and is split
 * at z 0 into a left half on negative z and a right half on positive z. The helper methods
 * classify positions against these halves and measure headings. GameResult decides a win or a loss
 * from the stored goals according to the current game mode.
 */
using UnityEngine;
using System;

public class Environment : MonoBehaviour
{
    public enum GameMode
    {
        ExhibitionScore = 0,
        ExhibitionTime = 1,
        Tournament = 2
    }
	
	public enum Country
	{
	    Argentina = 0,
		Brasil = 1,
		Canada = 2,
		Cuba = 3,
		France = 4,
		Germany = 5,
		Italy = 6,
		Poland = 7,
		Serbia = 8,
		USA = 9
	}
	
	/// <summary>
	/// Numbers the countries differently from Country, so the two enums do not match by value.
	/// </summary>
	public enum CountryRanked
	{
		Cananda = 0,
		France = 1,
		Germany = 2,
		Poland = 3,
		Argentina = 4,
		Serbia = 5,
		Italy = 6,
		USA = 7,
		Brasil = 8,
		Cuba = 9
	}
	
	public static Country[] opponents;
	
	public static int CurrentLevel = 0;
	
	public enum Hits
	{
		Left = 0,
		Right = 1,
		Out = 2
	}

	public struct GameResult {

	    public int UserGoals; 
	    public int OppGoals;
		
	   public bool WinTime() {
			return this.UserGoals > this.OppGoals;
	   }
	   
	   public bool LostTime() {
			return this.UserGoals < this.OppGoals;
	   }
	   
	   public bool DrawTime() {
			return this.UserGoals == this.OppGoals;
	   }
	   
	   /// <summary>
	   /// A score win needs goals exactly equal to gameWinScore (10), not at least that many.
	   /// </summary>
	   public bool WinScore() {
			return this.UserGoals == Environment.gameWinScore;
	   }

	   public bool LostScore() {
			return this.OppGoals == Environment.gameWinScore;
	   }

	   /// <summary>
	   /// ExhibitionTime compares goals, and every other mode uses the target score. In timed mode
	   /// a draw is neither won nor lost.
	   /// </summary>
	   public bool Won() {
			return Environment.gameMode == GameMode.ExhibitionTime ? WinTime() : WinScore();
	   }

	   public bool Lost() {
			return Environment.gameMode == GameMode.ExhibitionTime ? LostTime() : LostScore();
	   }

	}

	public static readonly Vector3 fieldCenter = new Vector3 (0f, 0f, 0f);
    public static readonly Quaternion noRotation = Quaternion.AngleAxis(0f, new Vector3(0,1,0));
	
	/// <summary>
	/// Each Rect's y is matched to world z. The full court spans x -0.6..0.6 and z -1.2..1.2, the
	/// left half z -1.2..0 and the right half z 0..1.2. Rect.Contains excludes the max edge, so z 0
	/// falls in the right half.
	/// </summary>
	public static readonly Rect field = new Rect(-0.6F, -1.2F, 1.2F, 2.4F);
	public static readonly Rect leftField = new Rect(-0.6F, -1.2F, 1.2F, 1.2F);
	public static readonly Rect rightField = new Rect(-0.6F, 0, 1.2F, 1.2F);

	/// <summary>
	/// Player one stands on the right half facing 180°, and player two on the left half facing 0°.
	/// Serve spots lie 0.3 further from the net.
	/// </summary>
	public static readonly Vector3 player1StartPosition = new Vector3(0, 0, 1);
	public static readonly Vector3 player1StartPositionServe = new Vector3(0, 0, 1.3f);
	public static readonly Quaternion player1StartRotation = Quaternion.AngleAxis(180f, new Vector3(0,1,0));
	
	public static readonly Vector3 player2StartPosition = new Vector3(0, 0, -1);
	public static readonly Vector3 player2StartPositionServe = new Vector3(0, 0, -1.3f);
	public static readonly Quaternion player2StartRotation = Quaternion.AngleAxis(0f, new Vector3(0,1,0));
	
	public static readonly float PlayerAcceleration = 0.05f;
	public static readonly float PlayerSpeed = 1f;
	public static readonly float PlayerMaxSpeed = 1.2f;
	public static readonly Vector3 rotationAxes = new Vector3(0,1,0);
	
	public static readonly float NotShootDistance = 0.01f;
	public static readonly float NormalShootDistance = 0.05f;
	public static readonly float HardShootDistance = 0.1f;
	public static readonly float NormalShotSpeed = 2f;
	public static readonly float HardShotSpeed = 3f;
	public static readonly float NormalShotMissRatio = 0.1f;
	public static readonly float HardShotMissRatio = 0.2f;
	
	public static readonly int gameWinScore = 10;
	public static readonly int gameTime = 180;
	public static readonly float[] LevelDifficulty = new float[] { 0.7f,0.8f,0.9f,1f };
	
	public static Country userPlayer = Country.Argentina;
	public static Country oppPlayer = Country.Argentina;
	public static bool firstUserServes = true;
	public static GameMode gameMode = GameMode.ExhibitionTime;
	public static int gameRound = 0;
	public static int gameLastRound = 5;
	public static GameResult gameResult;
	
	public static bool inField(Vector3 position) {
		// Heights below -1 or above 10 are rejected before the court check.
		if(position.y < -1 || position.y > 10)
			return false;
		return field.Contains(new Vector2(position.x,position.z));
	}
	
	public static bool inLeftField(Vector3 position) {
		return leftField.Contains(new Vector2(position.x,position.z));
	}
	
	public static bool inRightField(Vector3 position) {
		return rightField.Contains(new Vector2(position.x,position.z));
	}

	public static bool hitLeftField(Vector3 position) {
		// A position counts as touching the ground when y is at most 0.06.
		return position.y <= 0.06f && inLeftField(position);
	}
	
	public static bool hitRightField(Vector3 position) {
		return position.y <= 0.06f && inRightField(position);
	}
	
	public static bool hitOutField(Vector3 position) {
		// Out means low enough to touch the ground and outside both halves.
		return position.y <= 0.06f && !inLeftField(position) && !inRightField(position);
	}
	
	/// <summary>
	/// Gives the heading from vectorFrom to vectorTo in [0,360): a target straight along +z gives
	/// 0, and one along +x gives atan2(-1,0) = -90, so (360+90)%360 = 90.
	/// </summary>
	public static float angle(Vector3 vectorFrom, Vector3 vectorTo) {
		float angleBetween = Mathf.Rad2Deg*Mathf.Atan2(vectorFrom.x - vectorTo.x, vectorTo.z - vectorFrom.z);
		return (360 - angleBetween) % 360;
	}
	
	/// <summary>
	/// Shortest signed difference in the range -180..180; for example, 350 to 10 gives 20.
	/// </summary>
	public static float AngleDist(float angleFrom, float angleTo) {
		return Mathf.DeltaAngle(angleFrom,angleTo);
	}
	
    public static float soundVolume = 1f;
    public static float musicVolume = 1f;
    public static float voiceVolume = 1f;
    public static int difficulty = 1;
}
