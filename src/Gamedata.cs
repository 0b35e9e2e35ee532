/*
 * Reads and writes PlayerPrefs values for the selected player, per-player unlock flags, diamonds
 * and notes, through static methods that need no instance.
 */
using UnityEngine;

public class Gamedata : MonoBehaviour {

	public static void SetCurrentPlayer(int player){

		PlayerPrefs.SetInt ("Player",player);

	}

	public static int GetCurrentPlayer(){

		return PlayerPrefs.GetInt ("Player");
	}

	public static void SetPlayerLock(int player){
		PlayerPrefs.SetInt ("PlayerLock" + player, 1);
	}

	/// <summary>
	/// Player 0 reads as unlocked (1) when no flag is saved. Any other player reads 0 until
	/// SetPlayerLock stores 1 for it.
	/// </summary>
	public static int GetPlayerLock(int player){
		if (player == 0)
			return PlayerPrefs.GetInt ("PlayerLock" + player, 1);
		return PlayerPrefs.GetInt ("PlayerLock" + player);

	}


	public static void SetDimonds(int dimondsScore){

		PlayerPrefs.SetInt ("Dimond", dimondsScore);
	}

	public static int GetDimonds(){
		return PlayerPrefs.GetInt ("Dimond");
	}
    public static void SetNotes(int Notes){

		PlayerPrefs.SetInt ("Notes", Notes);
	}

	public static int GetNotes(){
		return PlayerPrefs.GetInt ("Notes");
	}
}
