/*
 * Runs a swappable Task delegate on each Update or FixedUpdate, whichever taskMode selects.
 * Subclasses reassign Task to switch states.
 */
using UnityEngine;

namespace Framework {
	public abstract class TaskBase : MonoBehaviour {

		public delegate void TaskFunc();

		public TaskFunc Task
		{
			get { return _task; }
			set { _task = value; }
		}
		private TaskFunc _task;

		protected abstract void OnOpen();
		protected abstract void OnStart();

		public enum TaskMode { Update, FixedUpdate };
		public TaskMode taskMode { get; set; }

		public enum TaskResult { Exit, Continue };
		public TaskResult taskResult { get; set; }

		private void Awake() {
			// Defaults are set before OnOpen, so a subclass may override the task and the mode
			// there.
			Task = new TaskFunc(EmptyUpdate);
			taskMode = TaskMode.Update;
			OnOpen();
		}

		private void Start() {
			OnStart();
		}

		private void Update() {
			OnUpdate();

			if(taskMode == TaskMode.Update) {
				// taskResult resets to Exit before each call. A task that sets Continue runs
				// again, or runs its replacement, within the same frame. A task that sets Continue
				// on every call never lets this loop return.
				do {
					taskResult = TaskResult.Exit;
					Task();
				} while(taskResult == TaskResult.Continue);
			}
		}

		private void FixedUpdate() {
			OnFixedUpdate();

			if(taskMode == TaskMode.FixedUpdate) {
				do {
					taskResult = TaskResult.Exit;
					Task();
				} while(taskResult == TaskResult.Continue);
			}

		}

		protected virtual void OnUpdate() {}
		protected virtual void OnFixedUpdate() {}

		protected virtual void EmptyUpdate () {}
	}
}
