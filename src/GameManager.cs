using WelbeVel;

public class GameManager : Singleton<GameManager>
{
    public enum GameState { GamePlay, GameRewind }

    public class State
    {
        public GameState currentState;

        /// <summary>
        /// Keeps currentState when it already holds newState, unless forced.
        /// </summary>
        public void SetState(GameState newState, bool force)
        {
            if (currentState == newState && !force) return;
            currentState = newState;
        }
    }

    public State state = new State();

    /// <summary>
    /// Reward code 3: rewinds, as code 1 does.
    /// </summary>
    public void RewardVideo()
    {
        state.SetState(GameState.GameRewind, false);
    }
}
