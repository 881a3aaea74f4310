/*
 * Empty class in Core.Gameplay that declares no members.
 */
namespace Core.Gameplay
{
    public class GameContext
    {

    }
}
