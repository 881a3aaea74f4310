namespace Core.Gameplay
{
    using System;

    using UnityEngine;

    /// <summary>
    /// Base for one gameplay mode: tracks state, play time and an idle timer that prompts the
    /// tutorial.
    /// </summary>
    public abstract class GameplayBase : MonoBehaviour
    {
        #region Fields

        /// <summary>
        /// Reference to instance of gameplay
        /// </summary>
        protected static GameplayBase _baseInstance;

        /// <summary>
        /// Seconds the idle timer must reach before ProcessTutorial runs.
        /// </summary>
        [SerializeField]
        protected float _tutorialTreshold = 9f;

        protected GameplayState _state;

        protected float _tutorialTimer;

        protected bool _tutorialLocked;

        /// <summary>The _tutorial default treshold.</summary>
        protected float _tutorialDefaultTreshold;

        /// <summary>
        /// Grows only while the state is InProgress.
        /// </summary>
        private float _gamePlayTimer;

        #endregion

        #region Constructors and Destructors

        protected GameplayBase()
        {
        }

        #endregion

        #region Public Events

        public event Action<GameplayState> OnGameplayStateChanged;

        public event Action<string, bool> OnGameplayPhaseFinished;

        public event Action<bool> OnGameplayFinished;

        #endregion

        #region Public Properties



        /// <summary>Gets the instance.</summary>
        public static GameplayBase Instance
        {
            get
            {
                return _baseInstance;
            }
        }

        /// <summary>
        /// Gets the gameplay time.
        /// </summary>
        public float GameplayTime
        {
            get
            {
                return this._gamePlayTimer;
            }
        }

        /// <summary>Gets or sets the state.</summary>
        public GameplayState State
        {
            get
            {
                return this._state;
            }

            // Raises OnGameplayStateChanged on every set, even when the value does not change.
            set
            {
                this._state = value;
                if (this.OnGameplayStateChanged != null)
                {
                    this.OnGameplayStateChanged(this._state);
                }
            }
        }

        #endregion

        #region Properties

        public event Action<string> OnGameplayPhaseStarted;

        #endregion

        #region Methods

        /// <summary>Finishes the object.</summary>
        /// <param name="interactableObjectController">The interactable object controller.</param>
        public abstract bool FinishObject(InteractableObjectController interactableObjectController);

        /// <summary>The check object.</summary>
        /// <param name="interactableObjectController">The interactable object controller.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public abstract bool CheckObject(InteractableObjectController interactableObjectController);

        /// <summary>The check object and process.</summary>
        /// <param name="interactableObjectController">The interactable object controller.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public abstract bool CheckObjectAndProcess(InteractableObjectController interactableObjectController);

        /// <summary>The process tutorial.</summary>
        protected abstract void ProcessTutorial();

        protected void InvokeGameplayFinished(bool succeed)
        {
            if (OnGameplayFinished != null)
            {
                OnGameplayFinished(succeed);
            }
        }

        protected void InvokeGameplayPhaseFinished(string phaseId, bool succeed)
        {
            // Copying the delegate first means an unsubscribe between the check and the call
            // cannot leave it null.
            Action<string, bool> action = OnGameplayPhaseFinished;
            if (action != null)
            {
                action(phaseId, succeed);
            }
        }

		/// <summary>Sets the instance when the gameplay wakes.</summary>
		protected virtual void Awake()
		{
			_baseInstance = this;
		}

		/// <summary>Updates this instance.</summary>
		public void Update()
		{

	

			// Play time counts even while the tutorial is locked, because this runs before the
			// lock check.
			if (this._state == GameplayState.InProgress)
			{
				this._gamePlayTimer += Time.deltaTime;
			}
			
			// The lock is static on TutorialController, so it affects every gameplay instance;
			// while locked the timer is frozen, not reset.
			if (TutorialController.tutorialLocked) return;
			
			
			this._tutorialTimer += Time.deltaTime;
			// Example: a threshold of 9 at 60 frames per second fires about every 540 frames, then
			// restarts from zero.
			if (this._tutorialTimer >= this._tutorialTreshold)
			{
				this.ProcessTutorial();
				this._tutorialTimer = 0f;
			}
		}



		/// <summary>
		/// Locks the tutorial timer.
		/// </summary>
		public void LockTutorialTimer()
		{
			TutorialController.tutorialLocked = true;
			// Resetting here makes the count start fresh once unlocked.
			this._tutorialTimer = 0f;
		}

		/// <summary>
		/// Unlocks the tutorial timer.
		/// </summary>
		public void UnlockTutorialTimer()
		{
		    // Unlocking does not reset the timer; it resumes from its current value.
		    TutorialController.tutorialLocked = false;
		    this.HideTutorial();
		}

		/// <summary>
		/// Hides the tutorial action.
		/// </summary>
		public virtual void HideTutorial()
		{
		}

		/// <summary>Finishes this instance.</summary>
		public virtual void Finish()
		{
		}

		#endregion
	}
}
