using UnityEngine;
using System;

public class SelectPlayer : MonoBehaviour {
	/// <summary>
	/// Shuffles the opponents, then swaps the user's country into the last slot so rounds never
	/// face it, while earlier slots hold the opponents.
	/// </summary>
	void RandomizeArray(Environment.Country[] arr, Environment.Country user) {
		for(int i=arr.Length-1; i>0; i--){
			// Integer Range excludes i, so arr[i] always swaps with an earlier slot.
			int rand = UnityEngine.Random.Range(0, i);
			Environment.Country tmp = arr[i];
			arr[i] = arr[rand];
			arr[rand] = tmp;
		}
		for(int i=0; i<arr.Length; i++){
			if(arr[i] == user){
				Environment.Country tmp = arr[i];
				arr[i] = arr[arr.Length-1];
				arr[arr.Length-1] = tmp;
				break;
			}
		}
	}
	
	void OnClick() {
		//Player was selected
		Environment.userPlayer = (Environment.Country)Enum.Parse(typeof(Environment.Country), gameObject.name);
		if(Environment.gameMode != Environment.GameMode.Tournament){
			// Integer Range excludes 9, giving 0 to 8; the user's own country is skipped.
			Environment.oppPlayer = (Environment.Country)UnityEngine.Random.Range(0, 9);
			if(Environment.oppPlayer >= Environment.userPlayer) Environment.oppPlayer++;
			Application.LoadLevel("Stadium");
		} else {
			Environment.opponents = Enum.GetValues(typeof(Environment.Country)) as Environment.Country[];
			RandomizeArray(Environment.opponents, Environment.userPlayer);
			Application.LoadLevel("Tournament");
		}
	}
}
