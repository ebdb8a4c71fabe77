/*
 * Names each operation after the method that called Start, found by walking the call stack. A
 * stack of start times pairs each End with the latest unmatched Start, so nested operations report
 * their own durations. The wait cursor set by Start is cleared only when the outermost operation
 * ends, which is why every Start needs a matching End; an End with nothing left on the stack
 * throws from Pop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Tracks nested operations on a control, showing a wait cursor while any operation is running
    /// and writing the start and duration of each operation.
    /// </summary>
    public class OpTracker
    {
        private Control m_ctrl;
        private Action<string> m_writeAction;
        private Stack<TrackedOp> m_opStack = new Stack<TrackedOp>();

        public OpTracker(Control trackedControl, Action<string> writeAction)
        {
            m_ctrl = trackedControl;
            m_writeAction = writeAction;
        }

        public void Start()
        {
            string opName = GetCallingMethod().Name;
            m_writeAction(string.Format("Starting {0}", opName));
            m_opStack.Push(new TrackedOp(opName, DateTime.Now));
            m_ctrl.Cursor = Cursors.WaitCursor;
        }

        private static MethodBase GetCallingMethod()
        {
            var stackTrace = new StackTrace();
            // Frame 0 is this method and frame 1 is Start, so frame 2 is the method that called
            // Start.
            StackFrame frame = stackTrace.GetFrame(2);
            return frame.GetMethod();
        }

        public void End()
        {
            TrackedOp op = m_opStack.Pop();
            if (m_opStack.Count == 0)
            {
                m_ctrl.Cursor = Cursors.Default;
            }
            if (op != null)
            {
                // An operation named LoadData that started at 10:00:00.000 and ended at
                // 10:00:01.250 writes "Ending LoadData (1250 ms)".
                m_writeAction(string.Format("Ending {0} ({1:d} ms)",
                                            op.Name,
                                            (long) DateTime.Now.Subtract(op.StartTime).TotalMilliseconds));
            }
        }

        private class TrackedOp
        {
            private readonly string m_name;
            private readonly DateTime m_startTime;

            public TrackedOp(string name, DateTime startTime)
            {
                m_name = name;
                m_startTime = startTime;
            }

            public string Name
            {
                get { return m_name; }
            }

            public DateTime StartTime
            {
                get { return m_startTime; }
            }
        }
    }
}
