/*
 * Keeps only a static high score, which the tests reset and read.
 */
using UnityEngine;

public class MenuFunctions : MonoBehaviour {

	public static int hiScore;
}
