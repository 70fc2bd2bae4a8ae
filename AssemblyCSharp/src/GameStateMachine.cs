/*
 * Keeps named game states and runs one at a time. SwitchState only records a request; the switch
 * happens at the start of the next Update, which exits the old state and enters the new one with
 * the stored arguments, so a state is not exited during its own Update or OnGUI. Start must be
 * called once to attach and load all states and enter the initial one. Dispose exits the current
 * state and unloads all states.
 */
using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public sealed class GameStateMachine : IDisposable
    {
        bool mStarted;
        GameState mCurrentState;
        string mNextState;
        object[] mNextArgs;
        string mPrevState;

        Dictionary<string, GameState> mStates = new Dictionary<string, GameState>();

        class GameStateMachineException : Exception
        {

        }

        class NotStartedException : GameStateMachineException
        {

        }

        class AlreadyStartedException : GameStateMachineException
        {

        }

        class InvalidStateNameException : GameStateMachineException
        {

        }
        class DupliateStateNameException : GameStateMachineException
        {

        }
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated name, which becomes
        /// DupliateStateNameException; the initial name must also be among the states.
        /// </summary>
        public GameStateMachine(string initialStateName, params GameState[] states)
        {
            try
            {

                foreach (GameState s in states)
                {
                    mStates.Add(s.Name, s);
                }
            }
            catch (ArgumentException)
            {
                throw new DupliateStateNameException();
            }

            GameState initialState = null;
            if (!mStates.TryGetValue(initialStateName, out initialState))
                throw new InvalidStateNameException();

            mCurrentState = initialState;
        }
        /// <summary>
        /// Null arguments become an empty array, so StateEnter always receives an array.
        /// </summary>
        void DoNextState()
        {
            if(mNextState != null)
            {
                if(mNextArgs == null)
                {
                    mNextArgs = new object[0];
                }
                mCurrentState.StateExit();
                mCurrentState = mStates[mNextState];
                mCurrentState.StateEnter(mNextArgs);

                mNextState = null;
                mNextArgs = null;
            }
        }
        public string PrevState
        {
            get { return mPrevState; }
        }
        public void Update()
        {
            
            DoNextState();
            if(mCurrentState == null)
            {
                throw new InvalidStateNameException();
            }
            
            mCurrentState.Update();
            
        }
        
        public void OnGUI()
        {
            if (mCurrentState == null)
            {
                throw new InvalidStateNameException();
            }
            
            mCurrentState.OnGUI();
        }
        
        /// <summary>
        /// The first request wins: while one is pending, later calls are ignored, even before their
        /// names are checked. PrevState records the state that was active when the request was
        /// made.
        /// </summary>
        public void SwitchState(string stateName, params object[] args)
        {
            if(mNextState != null)
            {
                return;
            }


            if(!mStates.ContainsKey(stateName))
                throw new InvalidStateNameException();

            mPrevState = mCurrentState.Name;
            mNextArgs = args;
            mNextState = stateName;
        }
        public void ClearPrevState()
        {
            mPrevState = null;
        }

        /// <summary>
        /// Every state loads its resources up front, not when it is entered.
        /// </summary>
        public void Start(params object[] args)
        {
            if (mStarted)
            {
                throw new AlreadyStartedException();
            }
            mStarted = true;
            foreach(GameState state in mStates.Values) {
                state.Machine = this;
                state.LoadResources();
            }

            mCurrentState.StateEnter(args);
        }


        /// <summary>
        /// Clearing mNextState drops any pending switch; afterwards Update and OnGUI throw, because
        /// mCurrentState is null.
        /// </summary>
        public void Dispose()
        {
            mNextState = null;
            mCurrentState.StateExit();
            mCurrentState = null;
            foreach (GameState state in mStates.Values)
            {
                state.UnloadResources();
            }
        }
        
        /// <summary>
        /// Every registered state is notified, not only the active one.
        /// </summary>
        public void ScreenSizeChange()
        {
            if (!mStarted)
            {
                throw new NotStartedException();
            }
            foreach (GameState state in mStates.Values)
            {
                state.OnScreenSizeChanged();
            }
        }
    }
}
