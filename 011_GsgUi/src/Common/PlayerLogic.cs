using System;

namespace GsgUi.Common
{
	/// <summary>
	/// Start/stop state of a player-like tool (e.g. the data recorder): the window asks to start or
	/// stop, this logic issues the command, and the window reports the state it reaches.
	/// </summary>
	public class PlayerLogic
	{
		public enum State
		{
			Stopped,
			WaitingForData,
			Running,
		}

		public enum PlayerCommand
		{
			Start,
			Stop,
		}

		public class PlayerCommandArgs : EventArgs
		{
			public readonly PlayerCommand Command;

			public PlayerCommandArgs(PlayerCommand command)
			{
				Command = command;
			}
		}

		public class PlayerControlEventArgs : EventArgs
		{
			public readonly State State;

			public PlayerControlEventArgs(State state)
			{
				State = state;
			}
		}

		State state = State.Stopped;

		/// <summary>
		/// Raised when the state changes, so the window can update its controls.
		/// </summary>
		public event EventHandler<PlayerControlEventArgs> ControlStateChanged;

		/// <summary>
		/// Raised for the window to carry out a start or stop.
		/// </summary>
		public event EventHandler<PlayerCommandArgs> CommandIssued;

		public void SetPlayerState(State newState)
		{
			state = newState;
			ControlStateChanged?.Invoke(this, new PlayerControlEventArgs(state));
		}

		/// <summary>
		/// Issues Start only from the stopped state.
		/// </summary>
		public void OnStart()
		{
			if (state == State.Stopped)
				CommandIssued?.Invoke(this, new PlayerCommandArgs(PlayerCommand.Start));
		}

		/// <summary>
		/// Always issues Stop: a start may be under way before any state is reported.
		/// </summary>
		public void OnStop()
		{
			CommandIssued?.Invoke(this, new PlayerCommandArgs(PlayerCommand.Stop));
		}
	}
}
