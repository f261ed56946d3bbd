using System;
using TalriTiaAppUtilities.Time;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// Реализация машины состояний для выполнения простых команд, реакторов и таймеров.
    /// Общение с состояниями через интерфейс IExecutorState
    /// Утилиты для создания автоматов состояний ExecutorStateUtils.
    /// Классы IActiveValue{T}, ActiveValue{T} - хранит состояние и оповещает об его изменении.
    /// Выходы интерфейса и состояния сделаны через IActiveValue, чтобы можно было связывать между собой экзекьюторы
    /// без собственно состояний, вызывая Process у обоих Executor только когда потребуется,
    /// а не по таймеру с использованием члена класса SystemComponentBase:
    /// protected PeriodicCallback PeriodicProcessing;
    /// 
    /// Добавлена возможность приостановки перехода в новое состояние.Состояние временно хранится в переменной nextState,
    /// после отмены приостановки переход возобновится.
    /// </summary>
    public class Executor2
    {
        private string name;
        private IExecutorState currentState;
        private IExecutorState nextState;
        private ActiveValue<IExecutorState> nextPendingState;
        private bool suspended;
        public event Action<IExecutorState> StateChanged;
        private ITimeProvider timeProvider;

        public ITimeProvider TimeProvider => timeProvider;

        private DateTime stateChangedTime = DateTime.MinValue;

        public event System.Action<bool> PendingTransitionFreeStatusChanged;

        public string Name => name;
        public IExecutorState CurrentState => currentState;

        public Executor2(string name = "Executor", IExecutorState initialState = null, ITimeProvider timeProvider = null)
        {
            this.timeProvider = timeProvider ?? new SystemTimeMachine();

            this.name = name;
            currentState = null;
            nextState = initialState;
            nextPendingState = new ActiveValue<IExecutorState>(null);
            nextPendingState.ValueChanged += 
                value => NotifyPendingTransitionsFreeStatusChanged(value==null);
        }

        private bool firstProcessing = true;

        /// <summary>
        /// Управляет циклом состояний, метод обязательно вызывается в Update в MonoBehavior.
        /// Сначала обрабатывается текущее состояние, а затем состояние перехода.
        /// </summary>
        public void Process()
        {
            // Process and ProcessEvent share this flag, so a state callback that re-enters the
            // executor fails here instead of corrupting currentState and nextState.
            if (inProcessing)
            {
                throw recursiveProcessingError;
            }

            inProcessing = true;

            try
            {
                if (firstProcessing)
                {
                    // The pending-transition listeners get their first "free" notification only on
                    // the first Process call, not in the constructor, so subscribers attached
                    // after construction still receive it.
                    nextPendingState.InitialNotify();
                    firstProcessing = false;
                }

                // Outside a ProcessTransitions loop nextState is drained to null, so both being
                // set means the transition loop was left early, for example by an exception from
                // EnterState or ExitState.
                if (nextState != null && currentState != null)
                {
                    throw new Exception("Executor program error");
                }

                // Обрабатываем текущее состояние, если оно есть
                if (currentState != null)
                {
                    // A null result from UpdateState means "stay"; SetState stores it, and the
                    // transition loop then does nothing.
                    SetState(currentState.UpdateState());
                }

                // This runs even without a current state, which is how the initial state passed to
                // the constructor gets entered on the first Process call.
                ProcessTransitions();
            }
            finally
            {
                inProcessing = false;
            }
        }

        /// <summary>
        /// One exception instance is shared by every recursive call, so its stack trace is that of
        /// the first throw.
        /// </summary>
        private Exception recursiveProcessingError = new Exception("Recursive processing on executor!");

        /// <summary>
        /// Позволяет передать событие текущему состоянию, например KeyDown для клавиш,
        /// fingerDown - для мыши.см. ExecutorEvent
        /// </summary>
        /// <param name="e"></param>
        public void ProcessEvent(ExecutorEvent e)
        {
            if (inProcessing)
            {
                throw recursiveProcessingError;
            }

            inProcessing = true;
            try
            {
                if (currentState != null)
                {
                    SetState(currentState.ProcessEvent(e));
                }

                ProcessTransitions();
            }
            finally
            {
                inProcessing = false;
            }
        }

        /// <summary>
        /// Переход может быть приостановлен до тех пор, пока ожидает обработки сообщение или происходит локальное обновление времени.
        /// </summary>
        /// <param name="transitionsSuspended"></param>
        public void SetTransitionsSuspended(bool transitionsSuspended)
        {
            // Repeating the same value is a no-op, so resuming twice does not replay a pending
            // state.
            if (suspended == transitionsSuspended)
                return;

            suspended = transitionsSuspended;

            // While suspended only the latest requested state is kept; earlier requests are
            // overwritten, so only that last one is entered on resume.
            if (!suspended && nextPendingState.Value != null)
            {
                nextState = nextPendingState.Value;
                nextPendingState.Value = null;
                // Resuming applies the transition at once, outside Process, and does not set
                // inProcessing.
                ProcessTransitions();
            }
        }

        public bool IsSuspended()
        {
            return suspended;
        }

        public bool HasPendingTransition()
        {
            return nextPendingState.Value != null;
        }

        public TimeSpan GetCurrentStateTime()
        {
            // Before the first transition stateChangedTime is DateTime.MinValue, so the result is
            // the whole time since that minimum.
            return TimeProvider.Time - stateChangedTime;
        }

        /// <summary>
        /// После присвоения состоянию нового значения оно помещается во временную переменную nextState,
        /// а если это приостановленное состояние, то помещается в переменную nextPendingState.
        ///
        /// Владелец экзекьютора может ждать обработки события или обновления, зависящего от времени, например оправление сообщения по сети
        /// </summary>
        /// <param name="newState"></param>
        private void SetState(IExecutorState newState)
        {
            if (suspended)
            {
                // A null result means "stay" and keeps a state parked earlier, since nextPendingState
                // keeps one value only.
                if (newState != null)
                    nextPendingState.Value = newState;
                return;
            }

            nextState = newState;
        }

        private void UpdateStateChangedTime()
        {
            stateChangedTime = timeProvider.Time;
        }

        /// <summary>
        /// Обработка текущего состояния и состояния перехода
        /// </summary>
        private void ProcessTransitions()
        {
            // EnterState may return another state, so one call can chain through several states; a
            // cycle of states that each return the next one would never leave this loop.
            while (nextState != null)
            {
                var oldState = currentState;
                if (currentState != null)
                {
                    var exitResultState = currentState.ExitState();
                    if (exitResultState != null)
                    {
                        // A non-null result from ExitState replaces the requested target, letting
                        // the outgoing state redirect the transition.
                        nextState = exitResultState;
                    }
                }

                currentState = nextState;

                // The time is stamped before listeners run, so GetCurrentStateTime read inside a
                // StateChanged handler is already near zero.
                UpdateStateChangedTime();

                NotifyStateChange(oldState, currentState);

                nextState = currentState.EnterState();
            }
        }

        private void NotifyStateChange(IExecutorState oldState, IExecutorState newState)
        {
            bool logEnabled = ExecutorGlobalSettings.LogStateTransitionsEnabled;
            if (logEnabled)
            {
                Console.WriteLine("{0}: {1}: {2} -> {3}", timeProvider.Time, name, oldState!=null?oldState.ToString():"null", newState);
            }

            StateChanged?.Invoke(newState);
        }

        private void NotifyPendingTransitionsFreeStatusChanged(bool free)
        {
            PendingTransitionFreeStatusChanged?.Invoke(free);
        }

        bool inProcessing = false;
    }
}
