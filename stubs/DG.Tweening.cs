// Stand-in for the DG.Tweening tween library: the game's scripts only import its namespace.
namespace DG.Tweening
{
}
