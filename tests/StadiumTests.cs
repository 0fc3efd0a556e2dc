/*
 * Plays the Stadium scene with Italy as the user and USA as the AI. It checks serves, shots, where
 * the ball comes down, net rebounds, the match clock, score and tournament endings, and the
 * on-screen display. Enter sets the global mode and players before loading the scene. Tests then
 * move the ball or set the score by hand, advance time with wait commands, and read results from
 * Environment.gameResult or the scene's GUIText objects.
 */
using UnityEngine;
using Xunit;
using Country = Environment.Country;
using Mode = Environment.GameMode;

public class StadiumTests : Play {
	void Enter(Mode mode) {
		Environment.gameMode = mode;
		Environment.userPlayer = Country.Italy;
		Environment.oppPlayer = Country.USA;
		Load("Stadium");
	}

	static Ball GameBall {
		get { return Find<Ball>("GameBall"); }
	}

	[Fact]
	public void TheUserServesBySwipingAndTheAIServesAtOnce() {
		Enter(Mode.ExhibitionScore);
		Assert.Equal(Player.PlayerState.Preserve, Find<UserPlayer>("User").State);
		// Swiping up starts the user's serve within two frames; within a second the printed output
		// holds the serve's 0,70 values and the ball is marked served.
		Run("swipe 400 400 400 200", "wait 0.04");
		Assert.Equal(Player.PlayerState.Serve, Find<UserPlayer>("User").State);
		Assert.Contains("0,70,", Run("wait 1"));
		Assert.True(GameBall.Served);
		Assert.Equal(0, Environment.gameResult.OppGoals);
		// The serve lands short, in the user's own half: a point for the AI, which serves next,
		// under the net: a point for the user, who held the shot.
		Run("wait 2.5");
		Assert.Equal("Italy 0 : 1 USA", Text("Game Score"));
		Run("wait 3");
		Assert.Equal("Italy 1 : 1 USA", Text("Game Score"));
		Assert.Equal(Player.PlayerState.Preserve, Find<UserPlayer>("User").State);
	}

	[Fact]
	public void AShotAtABallOutOfReachLeavesThePlayerFree() {
		Enter(Mode.ExhibitionScore);
		AIPlayer ai = Find<AIPlayer>("AI");
		Assert.True(ai.TimeToShoot);
		// A shot at side angle 0 fails while the ball is out of reach, and the player's state must
		// not switch to Shoot.
		Assert.False(ai.Shoot(0));
		Assert.NotEqual(Player.PlayerState.Shoot, ai.State);
	}

	[Theory]
	[InlineData(-0.6f, 0.5f, 0, 1, 0)]
	[InlineData(0.6f, 0.5f, 0, 0, 1)]
	[InlineData(1.5f, 0.5f, 0, 0, 1)]
	[InlineData(0.05f, 0.1f, -5, 0, 1)]
	public void WhereTheBallComesDownDecidesThePoint(float z, float height, float speed, int user, int opponent) {
		Enter(Mode.ExhibitionScore);
		// While the user holds the serve, the AI holds the shot: out and under the net are its points.
		Ball ball = GameBall;
		// Marking the ball served and dynamic lets it fall from the given height at z. A landing
		// at -0.6 gives the user the point, 0.6 or 1.5 gives the AI the point, and a low ball
		// moving at -5 near the net also gives the AI the point.
		ball.Served = true;
		ball.rigidbody.isKinematic = false;
		ball.transform.position = new Vector3(0, height, z);
		ball.rigidbody.velocity = new Vector3(0, 0, speed);
		Run("wait 1");
		Assert.Equal(0, Environment.gameResult.UserGoals + Environment.gameResult.OppGoals);
		// No point is counted at 1 second, yet the model of the player who will score is already
		// walking.
		Assert.Equal("Walk", Find<Animation>(user == 1 ? "User" : "AI").playing);
		Run("wait 1.5");
		Assert.Equal(user, Environment.gameResult.UserGoals);
		Assert.Equal(opponent, Environment.gameResult.OppGoals);
	}

	[Fact]
	public void TheNetSendsTheBallBackAtAFifthOfItsSpeed() {
		Enter(Mode.ExhibitionScore);
		Ball ball = GameBall;
		ball.rigidbody.isKinematic = false;
		ball.transform.position = new Vector3(0, 0.25f, 0.05f);
		ball.rigidbody.velocity = new Vector3(0, 0, -5);
		Run("wait 0.02");
		// One frame after meeting the net at -5, the z speed is +1, reversed and a fifth; 0.1
		// seconds later the ball is still on the positive side.
		Assert.Equal(1, ball.rigidbody.velocity.z, 3);
		Run("wait 0.1");
		Assert.True(ball.transform.position.z > 0.01f);
	}

	[Fact]
	public void ATimedMatchEndsOnTheClock() {
		Enter(Mode.ExhibitionTime);
		Assert.Equal("03:00", Text("Game Time"));
		// The clock shows the count before each frame's tick: one frame more than a second, from any start.
		Run("wait 1.02");
		Assert.Equal("02:59", Text("Game Time"));
		// With two goals to none, the clock's end is a win.
		Environment.gameResult.UserGoals = 2;
		Run("wait 178");
		Assert.Equal("00:01", Text("Game Time"));
		// No result is shown while a second remains.
		Assert.Null(GameObject.Find("Game Result"));
		Assert.Contains("sound winSound on Sound Effects", Run("wait 1.1"));
		Assert.Equal("00:00", Text("Game Time"));
		Assert.Equal("You Win", Text("Game Result"));
		Run("wait 5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AScoreMatchEndsAtTen() {
		Enter(Mode.ExhibitionScore);
		Environment.gameResult.OppGoals = 10;
		// Ten opponent goals end a score match within one frame.
		Assert.Contains("sound lostSound on Sound Effects", Run("wait 0.02"));
		Assert.Equal("You Lost", Text("Game Result"));
		Run("wait 5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(10, 0, 3, "Round 3")]
	[InlineData(0, 10, 2, "You lose the tournament")]
	public void ATournamentMatchOpensTheTournamentAgain(int user, int opponent, int round, string banner) {
		Environment.opponents = new[] { Country.Brasil, Country.Canada, Country.Cuba, Country.France, Country.Germany,
			Country.Poland, Country.Argentina, Country.Serbia, Country.USA, Country.Italy };
		Environment.gameRound = 2;
		Enter(Mode.Tournament);
		// Replacing the result after loading makes the next frame end the match. A win advances to
		// round 3 and a loss keeps round 2, and both reopen the Tournament scene.
		Environment.gameResult = new Environment.GameResult { UserGoals = user, OppGoals = opponent };
		Run("wait 0.02");
		Assert.Equal(round, Environment.gameRound);
		Assert.Equal("Tournament", Application.loadedLevelName);
		Assert.StartsWith(banner, Text("Tournament State"));
	}

	[Fact]
	public void TheDisplayFollowsTheGame() {
		Enter(Mode.ExhibitionScore);
		// The user's start position appears at screen center (400, 240).
		Assert.Equal(new Vector3(400, 240, 0), Round(Camera.main.WorldToScreenPoint(Environment.player1StartPosition)));
		Run("swipe 400 400 400 200", "wait 1.1");
		Assert.NotEqual(0, GameBall.PredictedHit.z);
		Assert.Equal(GameBall.PredictedHit, Find<Transform>("Hit Predict").position);
		// The counter reads on the game's whole seconds; a full one has passed by now.
		Run("wait 1");
		// Frames step 0.02 seconds, so a whole second holds 50 frames and the counter reads 5
		// followed by more digits.
		Assert.StartsWith("FPS : 5", Text("FPS"));
	}

	static Vector3 Round(Vector3 point) {
		// Adds 0.5 and floors to get the nearest pixel, and drops z so depth doesn't affect the
		// comparison.
		return new Vector3(Mathf.Floor(point.x + 0.5f), Mathf.Floor(point.y + 0.5f), 0);
	}
}
