/*
 * Holds the one shared game state, which starts as Intro before first use.
 */
using UnityEngine;

public static class GameStateManager
{
    public static GameState GameState { get; set; }

    static GameStateManager()
    {
        GameState = GameState.Intro;
    }
}
