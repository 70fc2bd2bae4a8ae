/*
 * Base for one named screen or mode of the game. A GameStateMachine sets Machine and loads the
 * resources of every state when it starts, then calls StateEnter, Update, OnGUI and StateExit on
 * whichever state is active.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public abstract class GameState
	{
		
		public abstract void OnScreenSizeChanged();
		
		public abstract void LoadResources();
		
		public abstract void UnloadResources();

        public abstract void StateEnter(params object[] args);
		
		public abstract void StateExit();

        public GameState(PrivotiaApplicationBase game, string name)
		{
			mGame = game;
			mName = name;
		}

        GameStateMachine mMachine;

		public virtual void Update()
		{
			
		}
		
		public virtual void OnGUI()
		{
			
		}
		
		public GameStateMachine Machine
		{
            get { return mMachine; }
            internal set { mMachine = value; }
		}
		
		PrivotiaApplicationBase mGame;
        public PrivotiaApplicationBase Game
		{
            get { return mGame; }
		}
		
		string mName;
		public string Name
		{
            get { return mName; }
		}
	};
}
