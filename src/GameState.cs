/*
 * Lists the game phases; the Escape hotkey acts on Playing, Paused and GameOver.
 */
using UnityEngine;

public enum GameState
{
	NullState,
	MainMenu,
	Playing,
	GameOver,
	Paused,
	Continue
}
