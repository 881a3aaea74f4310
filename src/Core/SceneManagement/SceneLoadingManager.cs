/*
 * Component with a serialized fade texture and a static LoadScene entry point. Start stores the
 * component in its own instance field.
 */
using UnityEngine;

namespace Core.SceneManagement
{
    public class SceneLoadingManager: MonoBehaviour
    {
        private SceneLoadingManager _instance;
        [SerializeField]
        private Texture fadeTexture;

        /// <summary>
        /// Use this for initialization
        /// </summary>
        void Start()
        {
            _instance = this;
        }

        public static void LoadScene()
        {
        }


    }

}
