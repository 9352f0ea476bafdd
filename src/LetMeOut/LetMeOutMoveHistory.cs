/*
 * Keeps two independent last-in-first-out stacks of car moves, one for undo and one for redo; each
 * entry holds a car number and a step count. Callers push with Add, read the top with GetLatest
 * and pop with RemoveLatest. Nothing moves entries between the two stacks, so callers must
 * transfer a step themselves and clear a stack when needed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LetMeOut
{
    public class LetMeOutMoveHistoryStep {
        public int Car;
        public int MoveStep;
        public LetMeOutMoveHistoryStep(int car,int moveStep)
        {
            Car = car;
            MoveStep = moveStep;
        }
    }

    public class LetMeOutMoveHistory {

        private List<LetMeOutMoveHistoryStep> m_RedoSteps = new List<LetMeOutMoveHistoryStep>();
        private List<LetMeOutMoveHistoryStep> m_UndoSteps = new List<LetMeOutMoveHistoryStep>();

        #region Redo
        public void AddRedoStep(int car, int moveStep)
        {
            // Zero-length moves are dropped, so each stack holds only nonzero steps.
            if(moveStep == 0)
            {
                return;
            }
            LetMeOutMoveHistoryStep step = new LetMeOutMoveHistoryStep(car,moveStep);
            m_RedoSteps.Add(step);
        }
        public void RemoveLatestRedoStep()
        {
            if (m_RedoSteps.Count > 0)
            {
                m_RedoSteps.RemoveAt(m_RedoSteps.Count - 1);
            }
        }
        /// <summary>
        /// Returns the top entry without removing it, or null when the stack is empty.
        /// RemoveLatestRedoStep does nothing on an empty stack.
        /// </summary>
        public LetMeOutMoveHistoryStep GetLatestRedoStep()
        {
            LetMeOutMoveHistoryStep step = null;
            if (m_RedoSteps.Count > 0)
            { 
                step = m_RedoSteps[m_RedoSteps.Count - 1];
            }

            return step;
        }
        public void ClearRedoHistory()
        {
            m_RedoSteps.Clear();
        }
        #endregion
        #region Undo
        public void AddUndoStep(int car, int moveStep)
        {
            // Applies the same zero-step rule as the redo stack.
            if (moveStep == 0)
            {
                return;
            }
            LetMeOutMoveHistoryStep step = new LetMeOutMoveHistoryStep(car, moveStep);
            m_UndoSteps.Add(step);
        }
        public void RemoveLatestUndoStep()
        {
            if (m_UndoSteps.Count > 0)
            {
                m_UndoSteps.RemoveAt(m_UndoSteps.Count - 1);
            }
        }
        public LetMeOutMoveHistoryStep GetLatestUndoStep()
        {
            // Returns null on an empty stack, so callers must check before reading Car or
            // MoveStep.
            LetMeOutMoveHistoryStep step = null;
            if (m_UndoSteps.Count > 0)
            {
                step = m_UndoSteps[m_UndoSteps.Count - 1];
            }

            return step;
        }
        public void ClearUndoHistory()
        {
            m_UndoSteps.Clear();
        }
        #endregion
    }
}
