using System;
using System.Collections.Generic;

namespace GameMessages
{
    /// <summary>
    /// The handle of one asynchronous call (a request, or a sequence of them). It completes once,
    /// with success or failure, and then runs the callbacks that were registered on it.
    /// </summary>
    public class GameAsyncCallback
    {
        List<Delegates.VoidCallback> m_OnSuccess = new List<Delegates.VoidCallback>();
        List<Delegates.VoidCallback> m_OnFailure = new List<Delegates.VoidCallback>();

        /// <summary>
        /// Registers callbacks for the completion.
        /// </summary>
        public void Then(Delegates.VoidCallback onSuccess, Delegates.VoidCallback onFailure)
        {
            if (onSuccess != null)
                m_OnSuccess.Add(onSuccess);
            if (onFailure != null)
                m_OnFailure.Add(onFailure);
        }

        public void Complete(bool success)
        {
            foreach (var callback in success ? m_OnSuccess : m_OnFailure)
                callback();
        }
    }

    /// <summary>
    /// Steps run one after another, each once the previous one has succeeded; the first failure stops the sequence.
    /// A step returns the handle of the call it started, or null when it has nothing to wait for.
    /// </summary>
    public class GameAsyncSequence
    {
        List<Func<GameAsyncCallback>> m_Steps = new List<Func<GameAsyncCallback>>();

        public void Add(Func<GameAsyncCallback> step)
        {
            m_Steps.Add(step);
        }

        public GameAsyncCallback Run(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
        {
            GameAsyncCallback result = new GameAsyncCallback();
            result.Then(onSuccess, onFailure);
            RunStep(0, result);
            return result;
        }

        void RunStep(int index, GameAsyncCallback result)
        {
            // Steps that return null go on at once; the loop avoids recursion for them.
            while (index < m_Steps.Count)
            {
                GameAsyncCallback step = m_Steps[index++]();
                if (step != null)
                {
                    int next = index;
                    step.Then(() => RunStep(next, result), () => result.Complete(false));
                    return;
                }
            }
            result.Complete(true);
        }
    }
}
