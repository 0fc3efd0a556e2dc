/*
 * Checks Environment's pure rules (field bounds, ground-hit height, headings and turns, and win or
 * loss by game mode) and a few components built on the spot: Ball.Shoot, ScreenTouch, Message,
 * AudioPlayer and UIViewport. The component tests create bare GameObjects and add the needed
 * components. They advance the engine with wait commands so the components update, then read the
 * results back from fields, printed output or GUIText.
 */
using UnityEngine;
using Xunit;
using Mode = Environment.GameMode;

public class RulesTests : Play {
	[Fact]
	public void FieldsHoldTheirMinEdgesButNotTheirMax() {
		// The court splits at z = 0, which counts as the right field. Each side includes its lower
		// edge (z -1.2, x -0.6) but not its upper one (z 1.2, x 0.6), and height spans -1 to 10
		// inclusive.
		Assert.True(Environment.inRightField(new Vector3(0, 0, 0)));
		Assert.False(Environment.inLeftField(new Vector3(0, 0, 0)));
		Assert.True(Environment.inLeftField(new Vector3(-0.6f, 0, -1.2f)));
		Assert.False(Environment.inRightField(new Vector3(0, 0, 1.2f)));
		Assert.False(Environment.inField(new Vector3(0.6f, 0, 0)));
		Assert.True(Environment.inField(new Vector3(0, -1, 0)));
		Assert.True(Environment.inField(new Vector3(0, 10, 0)));
		Assert.False(Environment.inField(new Vector3(0, -1.1f, 0)));
		Assert.False(Environment.inField(new Vector3(0, 10.1f, 0)));
	}

	[Fact]
	public void GroundHitsCountUpTo006High() {
		// A ground hit counts up to 0.06 high, and hitOutField is true only for ground-level
		// points off the court, such as z 1.5.
		Assert.True(Environment.hitLeftField(new Vector3(0, 0.06f, -0.5f)));
		Assert.False(Environment.hitLeftField(new Vector3(0, 0.07f, -0.5f)));
		Assert.True(Environment.hitRightField(new Vector3(0, 0, 0.5f)));
		Assert.False(Environment.hitOutField(new Vector3(0, 0, 0.5f)));
		Assert.True(Environment.hitOutField(new Vector3(0, 0, 1.5f)));
		Assert.False(Environment.hitOutField(new Vector3(0, 0.1f, 1.5f)));
	}

	[Fact]
	public void AnglesAreHeadingsAndSignedShortestTurns() {
		// Headings run clockwise from +z in degrees, so -x is 270. AngleDist gives the signed
		// shortest turn from the first angle to the second, so 350 to 10 is +20 across zero.
		Assert.Equal(0, Environment.angle(Vector3.zero, Vector3.forward), 3);
		Assert.Equal(90, Environment.angle(Vector3.zero, Vector3.right), 3);
		Assert.Equal(270, Environment.angle(Vector3.zero, new Vector3(-1, 0, 0)), 3);
		Assert.Equal(20, Environment.AngleDist(350, 10), 3);
		Assert.Equal(-20, Environment.AngleDist(10, 350), 3);
	}

	[Theory]
	[InlineData(Mode.ExhibitionTime, 3, 2, true, false)]
	[InlineData(Mode.ExhibitionTime, 2, 3, false, true)]
	[InlineData(Mode.ExhibitionTime, 2, 2, false, false)]
	[InlineData(Mode.ExhibitionScore, 9, 3, false, false)]
	[InlineData(Mode.ExhibitionScore, 10, 3, true, false)]
	[InlineData(Mode.Tournament, 3, 9, false, false)]
	public void ResultsAreWonAndLostByTheGameMode(Mode mode, int user, int opponent, bool won, bool lost) {
		// Timed exhibitions are decided by who has more goals, and a draw is neither. Score
		// exhibitions are won at 10 but not at 9, and a tournament 3 : 9 is neither.
		Environment.gameMode = mode;
		Environment.GameResult result = new Environment.GameResult { UserGoals = user, OppGoals = opponent };
		Assert.Equal(won, result.Won());
		Assert.Equal(lost, result.Lost());
	}

	[Fact]
	public void ShootGivesTheVelocityOfAServeOrAShotAndPredictsTheLanding() {
		GameObject gameObject = new GameObject("Ball");
		gameObject.AddComponent(typeof(Rigidbody));
		Ball ball = (Ball)gameObject.AddComponent(typeof(Ball));
		gameObject.transform.position = new Vector3(0, 0, 1);

		// A serve stretches y by 3 and z by 7; more than 1 up lands 0.6 of the way.
		ball.Shoot(Quaternion.identity, 0, 70, false);
		// 70 here gives a climb of 20 degrees: sin 20 = 0.342 times 3 is 1.026, and cos 20 = 0.940
		// times 7 is 6.578.
		AssertNear(new Vector3(0, 1.026f, 6.578f), ball.rigidbody.velocity);
		AssertNear(new Vector3(0, 0, 4.947f), ball.PredictedHit);

		// Turned to face -z, a flat serve lands 0.35 of the way.
		ball.Shoot(Quaternion.AngleAxis(180, Vector3.up), 0, 80, false);
		// 80 gives 10 degrees: 0.174 × 3 = 0.521 and 0.985 × 7 = 6.894, with z negated by the half
		// turn.
		AssertNear(new Vector3(0, 0.521f, -6.894f), ball.rigidbody.velocity);
		AssertNear(new Vector3(0, 0, -1.413f), ball.PredictedHit);

		// A shot stretches y by 3.5 and z by 5; the side angle turns it to -x.
		ball.Shoot(Quaternion.identity, 30, 30, true);
		AssertNear(new Vector3(-0.5f, 2.625f, 2.165f), ball.rigidbody.velocity);
		AssertNear(new Vector3(-0.3f, 0, 2.299f), ball.PredictedHit);
	}

	static void AssertNear(Vector3 expected, Vector3 actual) {
		// Vectors match within a distance of 0.002, which covers the three-decimal expected
		// values.
		Assert.True(Vector3.Distance(expected, actual) < 0.002f, "expected " + expected + ", was " + actual);
	}

	[Theory]
	[InlineData("swipe 400 400 500 300", 30)]
	[InlineData("swipe 400 400 300 300", -30)]
	[InlineData("swipe 400 400 300 400", -45)]
	public void ASwipeGivesASignedAngleClampedTo45(string swipe, float angle) {
		Run("click ExhibitionScore", "click Cuba", swipe);
		// A swipe ending to the right gives a positive angle and one ending to the left a negative
		// angle; the flat leftward swipe reaches the -45 limit.
		Assert.Equal(angle, Find<ScreenTouch>("TouchScreen").TouchAngle, 3);
	}

	[Fact]
	public void MessageShowsTheTextForItsSecondsAndHides() {
		GameObject gameObject = new GameObject("Message");
		gameObject.AddComponent(typeof(GUIText));
		Message message = (Message)gameObject.AddComponent(typeof(Message));
		message.Show("Serve!", 1);
		// The text is shown for 1 second: still visible at 0.9 and cleared by 1.1. Hide clears it
		// at once even with time left.
		Run("wait 0.9");
		Assert.Equal("Serve!", Text("Message"));
		Run("wait 0.2");
		Assert.Equal("", Text("Message"));
		message.Show("Again", 5);
		message.Hide();
		Assert.Equal("", Text("Message"));
	}

	[Fact]
	public void AudioPlayerPlaysClipsZeroOneAndTwo() {
		GameObject gameObject = new GameObject("Crowd");
		gameObject.AddComponent(typeof(AudioSource));
		AudioPlayer player = (AudioPlayer)gameObject.AddComponent(typeof(AudioPlayer));
		player.audioClips = new[] { new AudioClip { name = "applause" }, new AudioClip { name = "shot" }, new AudioClip { name = "push" } };
		player.Applause();
		player.Shot();
		player.Push();
		// Clips 0, 1 and 2 go to Applause, Shot and Push in that order, and only the applause line
		// carries a one-sample delay.
		Assert.EndsWith("sound applause on Crowd after 1 samples\nsound shot on Crowd\nsound push on Crowd\n", Printed);
	}

	[Fact]
	public void ViewportFitsItsCameraToTheAnchorsAsTheMainCameraSeesThem() {
		GameObject main = new GameObject("Main Camera");
		main.tag = "MainCamera";
		main.AddComponent(typeof(Camera));
		// The main camera at the origin looks along z; at 1 ahead a unit is 240 / tan 30° pixels.
		float unit = 240 / (float)System.Math.Tan(System.Math.PI / 6);
		GameObject topLeft = new GameObject("Top Left"), bottomRight = new GameObject("Bottom Right");
		// The anchors sit at screen pixels (80, 384) and (560, 96) on an 800 by 480 screen. The
		// rect is therefore x 80/800 = 0.1, y 96/480 = 0.2, width 480/800 = 0.6 and height 288/480
		// = 0.6, and orthographicSize is fullSize 2 × 0.6 = 1.2.
		topLeft.transform.position = new Vector3((80 - 400) / unit, (384 - 240) / unit, 1);
		bottomRight.transform.position = new Vector3((560 - 400) / unit, (96 - 240) / unit, 1);
		GameObject viewport = new GameObject("Viewport");
		Camera camera = (Camera)viewport.AddComponent(typeof(Camera));
		UIViewport fit = (UIViewport)viewport.AddComponent(typeof(UIViewport));
		fit.topLeft = topLeft.transform;
		fit.bottomRight = bottomRight.transform;
		fit.fullSize = 2;
		// One frame lets UIViewport apply the fit.
		Run("wait 0.02");
		Assert.Equal(0.1f, camera.rect.x, 3);
		Assert.Equal(0.2f, camera.rect.y, 3);
		Assert.Equal(0.6f, camera.rect.width, 3);
		Assert.Equal(0.6f, camera.rect.height, 3);
		Assert.Equal(1.2f, camera.orthographicSize, 3);
	}
}
