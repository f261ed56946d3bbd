using System;
using System.Collections.Generic;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// Класс для инкапсуляции состояния выполнения последовательности взаимодействия с асинхронными системами:
    /// браузером, OPC сервером и любыми другими системами, которые делают что-то в фоне по запросу, а проверка
    /// состояния выполнения запроса требует регулярных вызовов с интервалом, например таймером в PeriodicComponentBase.
    /// Вам нужно задать список выполняемых действий одним проходом, чтобы не оказалось разорванных ветвей кода,
    /// которые должны выполнятся совместно, а затем вызывать метод Process до тех пор пока он не вернет true.
    /// Метод Process возвращает true, когда последовательность выполнилась целиком без пропусков и ошибок, переход в
    /// асинхронное состояние возможен на любом из шагов.
    /// </summary>
    public class Sequence
    {
        private List<ActionPair> actionList = new List<ActionPair>();

        private bool forwardDirection = true;
        private int currentIndex = 0;
        private bool waitingForComplete = false;

        public void Push(ActionPair actionGroup)
        {
            actionList.Add(actionGroup);
        }

        public void SwitchProcessingDirection(bool direction)
        {
            if (direction != forwardDirection)
            {
                // When going from forward to backward while a Do is still waiting, the index is
                // moved past that step, so its Undo runs first in the backward pass.
                if (waitingForComplete && forwardDirection)
                {
                    currentIndex++;
                }

                // Any unfinished completion check is abandoned; the new direction starts its own
                // step fresh.
                waitingForComplete = false;

                forwardDirection = direction;
            }
        }

        public bool Process()
        {
            if (forwardDirection)
            {
                if (currentIndex >= actionList.Count)
                {
                    // если список пустой, то нам не надо делать ничего
                    return true;
                }

                ActionPair action = actionList[currentIndex];

                if (!waitingForComplete)
                {
                    // Do is called without a null check, so every pair used going forward needs a
                    // Do action.
                    action.Do();

                    // A null CheckDoComplete treats the step as finished right after Do, so
                    // several such steps still take one Process call each.
                    if (action.CheckDoComplete != null)
                    {
                        waitingForComplete = true;
                    }
                }

                // The check runs in the same call as Do, so a step that completes at once advances
                // without an extra call.
                if (waitingForComplete && action.CheckDoComplete())
                {
                    waitingForComplete = false;
                }

                if (!waitingForComplete)
                {
                    currentIndex++;
                    if (currentIndex >= actionList.Count)
                    {
                        return true;
                    }
                }
            }
            else // назад
            {
                // currentIndex points one past the last step done, so going backward it is
                // decremented before Undo. For example, after two completed steps index 2 undoes
                // step 1, then step 0.
                if (!waitingForComplete)
                {
                    // если есть еще один элемент списка,то попробуем его выполнить
                    if (currentIndex <= 0)
                    {
                        return true;
                    }

                    currentIndex--;
                }

                ActionPair action = actionList[currentIndex];

                if (!waitingForComplete)
                {
                    action.Undo();

                    if (action.CheckUndoComplete != null)
                    {
                        waitingForComplete = true;
                    }
                }

                if (waitingForComplete && action.CheckUndoComplete())
                {
                    waitingForComplete = false;
                }

                if (!waitingForComplete)
                {
                    // Reaching index 0 with no wait left means every completed step has been
                    // undone.
                    if (currentIndex <= 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public class ActionPair
        {
            public Action Do; // действие
            public Func<bool> CheckDoComplete; // проверка условия выполнения действия

            public Action Undo; // действие
            public Func<bool> CheckUndoComplete; // проверка условия выполнения действия

            public ActionPair(
                Action doAction, Func<bool> checkDoComplete,
                Action undoAction, Func<bool> checkUndoComplete)
            {
                Do = doAction;
                CheckDoComplete = checkDoComplete;

                Undo = undoAction;
                CheckUndoComplete = checkUndoComplete;
            }
        }
    }
}
