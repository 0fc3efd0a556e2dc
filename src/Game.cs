/*
 * Runs one match. Start spawns the ball and both players for the countries chosen in Environment,
 * links the players as opponents, and builds the score banner plus, in timed mode, a countdown.
 * The ball reports scoring hits through BallHit or HitUnderNet. These freeze both players, credit
 * the scorer, wait, then reset everyone and put the scorer in serve position. Update ends the
 * match when the countdown elapses or a score limit is reached. EndGame then either shows a result
 * before returning to the menu or, in tournament mode, advances the round. The movingRound and
 * gameOver flags keep these steps from overlapping or repeating.
 */
using UnityEngine;
using System;
using System.Collections;

public class Game : MonoBehaviour {
	public GameObject[] Players;
	public GameObject GameBall;
	
	public AudioSource SpecialSounds;
	public AudioClip winSound;
	public AudioClip lostSound;
	
	public Font specialFont;
	
	UserPlayer userPlayer = null;
	AIPlayer aiPlayer = null;
	Ball gameBall = null;
	GameTime gameTime = null;
	/// <summary>
	/// True while a point is being resolved; BallHit ignores every further hit until NextRound
	/// clears it.
	/// </summary>
	bool movingRound = false;
	GUIText gameScore;
	/// <summary>
	/// Set by ShowResults; once true, Update does nothing, so EndGame is not triggered again.
	/// </summary>
	bool gameOver;
	
	/// <summary>
	/// Start sets this true. Update spawns a question marker only while it is false, then sets it
	/// true again.
	/// </summary>
	bool specialSkillsUsed;
	public GameObject question;
	
	void Start () {
		Application.targetFrameRate = 300;
		gameOver = false;
		specialSkillsUsed = true;
		
		GameObject gameBallObj = Instantiate(GameBall) as GameObject;
		gameBallObj.name = "GameBall";
		// Ball and player components are added at runtime. Their Start runs later, so the
		// references assigned right after AddComponent are in place before it.
		gameBallObj.AddComponent(typeof(Ball));
		gameBall = gameBallObj.GetComponent<Ball>();
		gameBall.GameManager = this;
		
		// Player prefabs are indexed by the Country enum value, so Players must follow that enum's
		// order.
		GameObject userObj = Instantiate(Players[(int)Environment.userPlayer]) as GameObject;
		userObj.name = "User";
		userObj.AddComponent(typeof(UserPlayer));
		userPlayer = userObj.GetComponent<UserPlayer>();
		userPlayer.GameBall = gameBall;
		userPlayer.PlayerSpeed = Environment.PlayerSpeed;
		
		GameObject aiObj = Instantiate(Players[(int)Environment.oppPlayer]) as GameObject;
		aiObj.name = "AI";
		aiObj.AddComponent(typeof(AIPlayer));
		aiPlayer = aiObj.GetComponent<AIPlayer>();
		aiPlayer.GameBall = gameBall;
		aiPlayer.PlayerSpeed = Environment.PlayerSpeed;
		
		// Each player needs the other as Opponent, because serving and shooting hand the right to
		// shoot across.
		userPlayer.Opponent = aiPlayer;
		aiPlayer.Opponent = userPlayer;
		
		// The countdown exists only in timed exhibition; otherwise gameTime stays null, which
		// Update and EndGame test.
		if(Environment.gameMode == Environment.GameMode.ExhibitionTime){
			GameObject gameTimeObj = new GameObject("Game Time");
			// GUIText positions are in viewport units, so 0.5, 0.95 is top center.
			gameTimeObj.transform.position = new Vector3(0.5f, 0.95f, 0.0f);
			gameTimeObj.AddComponent(typeof(GUIText));
			gameTimeObj.AddComponent(typeof(GameTime));
			gameTime = gameTimeObj.GetComponent<GameTime>();
			gameTime.guiText.font = specialFont;
			// Font size scales with screen width; for example, 960 pixels wide gives 960 / 24 =
			// 40.
			gameTime.guiText.fontSize = Screen.width /24;
			gameTime.guiText.alignment = TextAlignment.Center;
			gameTime.guiText.anchor = TextAnchor.MiddleCenter;
			gameTime.guiText.material.color = Color.black;
		}
		
		GameObject gameScoreObj = new GameObject("Game Score");
		gameScoreObj.transform.position = new Vector3(0.5f, 0.9f, 0.0f);
		gameScoreObj.AddComponent(typeof(GUIText));
		gameScore = gameScoreObj.GetComponent<GUIText>();
		gameScore.text = Environment.userPlayer.ToString() + " " + "0" + " : " + 
			"0" + " " + Environment.oppPlayer.ToString();
		gameScore.guiText.font = specialFont;
		gameScore.guiText.fontSize = Screen.width /24;
		gameScore.guiText.alignment = TextAlignment.Center;
		gameScore.guiText.anchor = TextAnchor.MiddleCenter;
		gameScore.guiText.material.color = Color.black;
		// Each match starts with a fresh result, so both goal counts begin at zero here.
		Environment.gameResult = new Environment.GameResult();
		movingRound = false;
	}
	
	void Update () {
		if(gameOver) return;
		
		// An elapsed countdown is checked first; otherwise a win or loss score limit ends the game
		// in any mode.
		if(gameTime != null && gameTime.Elapsed()){
			EndGame();
		} else if(Environment.gameResult.WinScore() || Environment.gameResult.LostScore()){
			EndGame();
		}
		// A 1% chance per frame, so at 60 frames per second a marker appears after about 100
		// frames, under two seconds, on average.
		if(!specialSkillsUsed && UnityEngine.Random.value < 0.01f){
			StartCoroutine(SpecialSkills());
			specialSkillsUsed = true;
		}
	}
	
	/// <summary>
	/// Accepts a hit only after the ball has been served and while no point is being resolved, then
	/// freezes both players and hands off to NextRound.
	/// </summary>
	public void BallHit(Environment.Hits hit){
		if(!gameBall.Served) return;
		if(movingRound) return;
				
		movingRound = true;
		userPlayer.DisAllowMove();
		aiPlayer.DisAllowMove();
		StartCoroutine(NextRound(hit));
	}
	
	/// <summary>
	/// A pass under the net counts as Out, which credits whichever player currently has
	/// TimeToShoot.
	/// </summary>
	public void HitUnderNet(){
		BallHit(Environment.Hits.Out);
	}
	
	/// <summary>
	/// Resolves a point in two phases. Reactions play at once; after two seconds everyone is reset,
	/// the goal is counted, and the scorer is placed to serve.
	/// </summary>
	IEnumerator NextRound(Environment.Hits hit){
		//Who scored?
		if(hit == Environment.Hits.Left){
			userPlayer.GoalScored();
			aiPlayer.GoalReceived();
		} else if(hit == Environment.Hits.Right){
			userPlayer.GoalReceived();
			aiPlayer.GoalScored();
		} else if(hit == Environment.Hits.Out){
			// DisAllowMove leaves timeToShoot untouched, so it still shows who was due to hit. If
			// neither player is due, nobody scores.
			if(userPlayer.TimeToShoot){
				userPlayer.GoalScored();
				aiPlayer.GoalReceived();
			} else if(aiPlayer.TimeToShoot){
				userPlayer.GoalReceived();
				aiPlayer.GoalScored();
			}
		}
		
		yield return new WaitForSeconds(2.0f);
		// ResetPosition returns both players to state None, which Preserve and Wait require.
		// Without it the Happy state from GoalScored would block them.
		userPlayer.ResetPosition();
		aiPlayer.ResetPosition();
		gameBall.ResetPosition();
		
		// Goals are added only after the delay, so Update's score-limit check fires once the round
		// has been reset.
		if(hit == Environment.Hits.Left){
			Environment.gameResult.UserGoals += 1;
			userPlayer.Preserve();
			aiPlayer.Wait();
		} else if(hit == Environment.Hits.Right){
			Environment.gameResult.OppGoals += 1;
			userPlayer.Wait();
			aiPlayer.Preserve();
		} else if(hit == Environment.Hits.Out){
			if(userPlayer.TimeToShoot){
				Environment.gameResult.UserGoals += 1;
				userPlayer.Preserve();
				aiPlayer.Wait();
			} else if(aiPlayer.TimeToShoot){
				Environment.gameResult.OppGoals += 1;
				userPlayer.Wait();
				aiPlayer.Preserve();
			}
		}
		UpdateScore();
		
		// Clearing the flag lets the next BallHit start a new point.
		movingRound = false;
	}
	
	/// <summary>
	/// Chooses the ending by mode. Timed exhibition compares goals once time is up, score
	/// exhibition reports the limit reached, and tournament loads the Tournament scene.
	/// </summary>
	void EndGame(){
		if(gameTime != null && gameTime.Elapsed() && Environment.gameMode == Environment.GameMode.ExhibitionTime){
			if(Environment.gameResult.WinTime()) StartCoroutine(ShowResults("Win"));
			else if(Environment.gameResult.LostTime()) StartCoroutine(ShowResults("Lost"));
			else if(Environment.gameResult.DrawTime()) StartCoroutine(ShowResults("Draw"));
		} else if(Environment.gameMode == Environment.GameMode.ExhibitionScore){
			if(Environment.gameResult.WinScore()) StartCoroutine(ShowResults("Win"));
			else if(Environment.gameResult.LostScore()) StartCoroutine(ShowResults("Lost"));
		} else if(Environment.gameMode == Environment.GameMode.Tournament){
			// Only a win advances gameRound; after a loss, TournamentState reads the result and
			// ends the run.
			if(Environment.gameResult.WinScore()) Environment.gameRound++;
			Application.LoadLevel("Tournament");
		}
	}
	
	/// <summary>
	/// Every result except Lost, Draw included, plays the win sound.
	/// </summary>
	IEnumerator ShowResults(string result){
		if(result == "Lost"){
			SpecialSounds.clip = lostSound;
		} else {
			SpecialSounds.clip = winSound;
		}
		SpecialSounds.Play();
		// Set before the first yield, so Update stops calling EndGame in this same frame.
		gameOver = true;
		GameObject resObj = new GameObject("Game Result");
		resObj.transform.position = new Vector3(0.5f, 0.5f, 0.0f);
		resObj.AddComponent(typeof(GUIText));
		GUIText gameRes = resObj.GetComponent<GUIText>();
		gameRes.text = "You " + result;
		gameRes.guiText.fontStyle = FontStyle.Bold;
		gameRes.guiText.fontSize = 40;
		gameRes.guiText.font.material.color = Color.red;
		gameRes.guiText.alignment = TextAlignment.Center;
		gameRes.guiText.anchor = TextAnchor.MiddleCenter;
		
		// The result stays on screen for five seconds before the menu loads.
		yield return new WaitForSeconds(5.0f);
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Rebuilds the banner as user country, user goals, opponent goals, opponent country, the same
	/// layout Start uses.
	/// </summary>
	void UpdateScore(){
		gameScore.text = Environment.userPlayer.ToString() + " " + 
				Environment.gameResult.UserGoals.ToString() + " : " +
				Environment.gameResult.OppGoals.ToString() + " " +
				Environment.oppPlayer.ToString();
	}
	
	IEnumerator SpecialSkills(){
		// The right field's x range maps to world x and its y range to world z, at ground height
		// 0.
		Vector3 randPos = new Vector3(
			UnityEngine.Random.Range(Environment.rightField.xMin, Environment.rightField.xMax),
			0,
			UnityEngine.Random.Range(Environment.rightField.yMin, Environment.rightField.yMax)
		);
		UnityEngine.Object quest = Instantiate(question, 
			randPos, 
			Quaternion.identity);
		
		yield return new WaitForSeconds(5.0f);
		// The spawned marker is removed after five seconds.
		Destroy(quest);		
	}
}
