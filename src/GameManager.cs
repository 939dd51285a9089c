/*
 * Keeps the game state in a shared instance; RewardVideo moves it to GameRewind, and SetState
 * ignores a repeat of the current state unless forced.
 */
using WelbeVel;

public class GameManager : Singleton<GameManager>
{
    public enum GameState { GamePlay, GameRewind }

    public class State
    {
        public GameState currentState;

        public void SetState(GameState newState, bool force)
        {
            if (currentState == newState && !force) return;
            currentState = newState;
        }
    }

    public State state = new State();

    // Reward code 3.
    public void RewardVideo()
    {
        state.SetState(GameState.GameRewind, false);
    }
}
