namespace Core.Gameplay
{
    using UnityEngine;

    /// <summary>
    /// Tutorial hints; while tutorialLocked is set, no gameplay counts towards the next hint.
    /// </summary>
    public class TutorialController : MonoBehaviour
    {
        public static bool tutorialLocked;
    }
}
