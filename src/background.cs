/*
 * Draws the main-menu and player-select screens as GUI buttons, chosen by the loaded level's name,
 * and keeps this object's GUI texture stretched over the screen. Menu buttons store a game mode in
 * the shared Environment state and open SelectPlayer. A country button there stores the user's
 * country, then either picks one random opponent and loads Stadium, or shuffles every country into
 * an opponent order and loads Tournament.
 */
using UnityEngine;

public class background : MonoBehaviour {

	public GUISkin guiskin;
	public Texture2D back;
	public Texture2D moreApps;
	public Texture2D ExhibitionTime;
	public Texture2D ExhibitionPoint;
	public Texture2D Tournament;
	
	public Texture2D Argentina;
	public Texture2D Brasil;
	public Texture2D Canada;
	public Texture2D Cuba;
	public Texture2D France;
	public Texture2D Germany;
	public Texture2D Italy;
	public Texture2D Poland;
	public Texture2D Serbia;
	public Texture2D USA;

	/// <summary>
	/// Screen size at the last resize; Update compares the width with the live screen.
	/// </summary>
	private int screenW = Screen.width;
	private int screenH = Screen.height;
	
	void Start () {
		ResizeBackground();
	}
	
	
	void Update () {
		// Only a width change triggers a resize, so a change in height alone is not detected.
		if (screenW != Screen.width) {
			ResizeBackground();
		}
	}
	
	
	void OnGUI () {
		GUI.skin = guiskin;
		
		if (Application.loadedLevelName == @"MainMenu") {
			showMainMenu();
		}
		
		if (Application.loadedLevelName == @"SelectPlayer") {
			showSelectPlayer();
		}
	}
	
	void showMainMenu () {
		
		int buttonW = 200;
		int buttonH = 60;
		int verticalOffset = 10;
		
		// Buttons stack down from this Y at 200, 270 and 340, or at 100, 170 and 240 on screens
		// under 400 pixels tall.
		int ExhibitionTimeY = 200;
		if (Screen.height < 400) {
			ExhibitionTimeY = 100;
		}
		
		int ExhibitionPointY = ExhibitionTimeY + buttonH + verticalOffset;
		int TournamentY = ExhibitionPointY + buttonH + verticalOffset;
		
		if (GUI.Button(new Rect(Screen.width - 110, 0, 110, 50), moreApps)) {
			Application.OpenURL("http://www.moreapps.example");
		}
		
		if (GUI.Button(new Rect(50, ExhibitionTimeY, buttonW, buttonH), ExhibitionTime)) {
			Environment.gameMode = Environment.GameMode.ExhibitionTime;
			Application.LoadLevel("SelectPlayer");
		}
		
		if (GUI.Button(new Rect(50, ExhibitionPointY, buttonW, buttonH), ExhibitionPoint)) {
			Environment.gameMode = Environment.GameMode.ExhibitionScore;
			Application.LoadLevel("SelectPlayer");
		}
		
		if (GUI.Button(new Rect(50, TournamentY, buttonW, buttonH), Tournament)) {
			Environment.gameMode = Environment.GameMode.Tournament;
			// Tournament also resets the round to 1 and starts a fresh result.
			Environment.gameRound = 1;
			Environment.gameResult = new Environment.GameResult();
			Application.LoadLevel("SelectPlayer");
		}
	}
	
	void showSelectPlayer () {
		
		int buttonW = 100;
		int buttonH = 70;
		int hOffset = 20;
		int vOffset = 10;
		
		// The buttons form a 3x3 grid, with columns at X 50, 170 and 290 and rows at Y 200, 280
		// and 360 (100, 180 and 260 on short screens).
		int Y1 = 200;
		if (Screen.height < 400) {
			Y1 = 100;
		}
		
		int Y2 = Y1 + buttonH + vOffset;
		int Y3 = Y2 + buttonH + vOffset;
		
		int X1 = 50;
		int X2 = X1 + buttonW + hOffset;
		int X3 = X2 + buttonW + hOffset;
		
		if (GUI.Button(new Rect(Screen.width - 100, 0, 100, 40), back)) {
			Application.LoadLevel("MainMenu");
		}
		
		if (GUI.Button(new Rect(X1, Y1, buttonW, buttonH), Argentina)) {
			LoadGamePlay("Argentina");
		}
		if (GUI.Button(new Rect(X1, Y2, buttonW, buttonH), Brasil)) {
			LoadGamePlay("Brasil");
		}
		if (GUI.Button(new Rect(X1, Y3, buttonW, buttonH), Cuba)) {
			LoadGamePlay("Cuba");
		}
		
		if (GUI.Button(new Rect(X2, Y1, buttonW, buttonH), France)) {
			LoadGamePlay("France");
		}
		if (GUI.Button(new Rect(X2, Y2, buttonW, buttonH), Germany)) {
			LoadGamePlay("Germany");
		}
		if (GUI.Button(new Rect(X2, Y3, buttonW, buttonH), Italy)) {
			LoadGamePlay("Italy");
		}
		
		if (GUI.Button(new Rect(X3, Y1, buttonW, buttonH), Poland)) {
			LoadGamePlay("Poland");
		}
		if (GUI.Button(new Rect(X3, Y2, buttonW, buttonH), Serbia)) {
			LoadGamePlay("Serbia");
		}
		if (GUI.Button(new Rect(X3, Y3, buttonW, buttonH), USA)) {
			LoadGamePlay("USA");
		}
	}
	
	void LoadGamePlay (string countryName) {
		// The name must match a Country member exactly, because Enum.Parse throws otherwise.
		Environment.userPlayer = (Environment.Country) System.Enum.Parse(typeof(Environment.Country), countryName);
		
		// exhibition mode
		if (Environment.gameMode != Environment.GameMode.Tournament) {			
			// Integer Random.Range excludes its max, so this gives 0 to 8; the user's country is skipped.
			Environment.oppPlayer = (Environment.Country) Random.Range(0, 9);			
			// Shifting draws at or above the user's value skips the user: with a user value of 3,
			// draws 0–2 stay and draws 3–8 become 4–9.
			if (Environment.oppPlayer >= Environment.userPlayer) Environment.oppPlayer++;
			Application.LoadLevel("Stadium");
		}
		else {
			Environment.opponents = System.Enum.GetValues(typeof(Environment.Country)) as Environment.Country[];
			RandomizeArray(Environment.opponents, Environment.userPlayer);
			Application.LoadLevel("Tournament");
		}
	}
	
	void ResizeBackground () {
		screenW = Screen.width;
		screenH = Screen.height;
		
		// Centres the texture: an 800x480 screen gives an inset of (-400, -240, 800, 480).
		Rect r = new Rect(screenW / 2 * -1, screenH / 2 * -1, screenW, screenH);
		gameObject.guiTexture.pixelInset = r;
	}
	
	void RandomizeArray (Environment.Country[] arr, Environment.Country user) {
		// generate opponents
        for (int i = arr.Length - 1; i > 0; i--) {
            // Integer Random.Range excludes i, so each step swaps position i with an earlier slot.
            int n = Random.Range(0, i);
            Environment.Country temp = arr[i];
            arr[i] = arr[n];
            arr[n] = temp;
        }
		
		for (int i = 0; i < arr.Length; i++) {
			// Moves the user's country to the last slot, which keeps it out of the shuffled
			// entries ahead of it.
			if (arr[i] == user) {
				Environment.Country temp = arr[i];
           		arr[i] = arr[arr.Length - 1];
           		arr[arr.Length - 1] = temp;
				break;
			}
		}
	}
}
