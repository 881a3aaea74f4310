/*
 * Whether play has begun; Program sets InProgress to start it.
 */
namespace Core.Gameplay
{
    public enum GameplayState
    {
        NotStarted = 0,
        InProgress
    }
}
