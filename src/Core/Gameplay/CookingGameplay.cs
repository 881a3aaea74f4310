namespace Core.Gameplay
{
    /// <summary>
    /// Cooking mode; every object check returns false and the tutorial step does nothing.
    /// </summary>
    public class CookingGameplay : GameplayBase
    {
        #region Static Fields

        /// <summary>
        /// Reference to cooking gameplay instance, to avoid double instances
        /// </summary>
        private CookingGameplay _instance;

        #endregion

        #region Public Properties


        /// <summary>Gets the instance.</summary>
        public CookingGameplay Instance
        {
            // This Instance is per object, not static, and hides GameplayBase.Instance when
            // reached through CookingGameplay.
            get
            {
                return this._instance;
            }
        }

		#endregion

		#region Methods

		/// <summary>Sets both instances when the gameplay wakes.</summary>
		protected override void Awake()
		{
			base.Awake();
			this._instance = this;
		}

		/// <summary>The process tutorial.</summary>
		protected override void ProcessTutorial()
		{
		}

		/// <summary>Finishes the object.</summary>
        /// <param name="interactableObjectController">The interactable object controller.</param>
        public override bool FinishObject(InteractableObjectController interactableObjectController)
        {
            return false;
        }

        /// <summary>The check object.</summary>
        /// <param name="interactableObjectController">The interactable object controller.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public override bool CheckObject(InteractableObjectController interactableObjectController)
        {
            return false;
        }

        /// <summary>The check object and process.</summary>
        /// <param name="interactableObjectController">The interactable object controller.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public override bool CheckObjectAndProcess(InteractableObjectController interactableObjectController)
        {
            return false;
        }

        #endregion
    }
}
