namespace Core.Gameplay
{
    using UnityEngine;

    /// <summary>
    /// An object of the scene that the player acts on; the gameplay checks it.
    /// </summary>
    public class InteractableObjectController : MonoBehaviour
    {
    }
}
