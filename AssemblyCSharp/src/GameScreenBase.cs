using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;


namespace AssemblyCSharp
{
	/// <summary>
	/// Game screen base.
	/// </summary>
	public abstract class GameScreenBase : GameState, IGUIContainer,IPopupContainer
	{
		/// <summary>
		/// Gets the layout.
		/// </summary>
		/// <value>
		/// The layout.
		/// </value>
		public GUILayoutPanel Layout {
			get {return mScreenLayout;}
		}
		GUILayoutPanel mScreenLayout;


		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyCSharp.GameScreenBase"/> class.
		/// </summary>
		/// <param name='game'>
		/// Game.
		/// </param>
		/// <param name='name'>
		/// Name.
		/// </param>
		public GameScreenBase(PrivotiaApplicationBase game, string name) : base(game, name)
		{}
		
		/// <summary>
		/// Enter the specified args.
		/// </summary>
		/// <param name='args'>
		/// Arguments.
		/// </param>
		public override void StateEnter (params object[] args)
		{
			// Popups from the previous screen are closed on both entry and exit, so none carry
			// over between screens.
			mMainController.CloseAll ();

		}
		
		/// <summary>
		/// Exit this instance.
		/// </summary>
		public override void StateExit ()
		{
			mMainController.CloseAll ();
		}
		
		public IGUIContainer GetParent ()
		{
			return null;
		}


		/// <summary>
		/// Occurs when done loading.
		/// </summary>
		public event System.Action DoneLoading;


		/// <summary>
		/// Refreshs the data.
		/// </summary>
		public void RefreshData ()
		{
			mScreenLayout.RefreshData ();
		}

		
		/// <summary>
		/// Update this instance.
		/// </summary>
		public override void Update ()
		{
			base.Update ();
			// Escape, which is also the Android back key, quits the app when BackScreen is null.
			// Otherwise it returns to the previous state, or to BackScreen if there is none.
			if (UnityEngine.Input.GetKeyDown (KeyCode.Escape)) {
				if (BackScreen == null) {
					Application.Quit ();
				} else {
					
					if (Game.StateMachine.PrevState == null) {
						Game.StateMachine.SwitchState (BackScreen);
					} else {
						Game.StateMachine.SwitchState (Game.StateMachine.PrevState);
					}
					// The previous state is cleared after switching back, so a second back press
					// does not return to the screen just left.
					Game.StateMachine.ClearPrevState();
				
				}
				
			}
			// The layout updates every frame, even on the frame a state switch is requested.
			mScreenLayout.DoUpdate();
		}

		public GUIPopupController Controller {
			get { return mMainController; }
		}

		/// <summary>
		/// Raises the GUI event.
		/// </summary>
		public override void  OnGUI()
		{
			// The frame starts before any layout drawing, and the layout draws inside a text node.
			GUIWindow.StartFrame ();
			GLRenderer.BeginTextNode ();
			mScreenLayout.DoGUI ();
			GLRenderer.EndTextNode ();
			
			// A second, empty text node comes after the layout.
			GLRenderer.BeginTextNode ();
			GLRenderer.EndTextNode ();
		}
		
		/// <summary>
		/// Adds the child.
		/// </summary>
		/// <returns>
		/// Always true.
		/// </returns>
		/// <param name='comp'>
		/// The component.
		/// </param>
		public bool AddChild(GUIComponent comp)
		{
			// mChildren is separate from Layout's children, which is what the Children property
			// returns.
			mChildren.Add (comp);
			return true;
		}
		
		
		/// <summary>
		/// Removes the child.
		/// </summary>
		/// <returns>
		/// True if the child was removed.
		/// </returns>
		/// <param name='comp'>
		/// The component.
		/// </param>
		public bool RemoveChild(GUIComponent comp)
		{
			return mChildren.Remove (comp);
		}


		/// <summary>
		/// Containses the child.
		/// </summary>
		/// <returns>
		/// True if the child is contained.
		/// </returns>
		/// <param name='comp'>
		/// The component.
		/// </param>
		public bool ContainsChild(GUIComponent comp)
		{
			return mChildren.Contains (comp);
		}

		public override void OnScreenSizeChanged ()
		{
			mScreenLayout.Position = GameCommon.GetScreenRect();
			mMainController.RequestLayout();
		}

		List<GUIComponent>mChildren = new List<GUIComponent>();
		GUIPopupController mMainController;



		/// <summary>
		/// The popup controller is added after AddChildren, so it comes last among the layout's
		/// children.
		/// </summary>
		public override void LoadResources()
		{

			mScreenLayout = new GUILayoutPanel(Game, LayoutName);
			mScreenLayout.Position = GameCommon.GetScreenRect();
			mMainController = new GUIPopupController(Game);
			AddChildren();
			
			mScreenLayout.AddChild(mMainController);
			mScreenLayout.Parent = this;
			// DoneLoading fires only after the layout is fully built and parented.
			if (DoneLoading != null) {
				DoneLoading ();
			}

		}

		protected abstract void AddChildren ();

		public abstract string LayoutName { get;
		}

		/// <summary>
		/// Defaults to "Main"; override it to return null so Escape quits the app.
		/// </summary>
		public virtual string BackScreen {
			get { return "Main"; }
		}

		public void NotifyChildrenAncestorChanged ()
		{
		}

		public IEnumerable<GUIComponent> Children {
			get { return mScreenLayout.Children; }
		}

		public bool IsTabEndPoint { get; set; }
	}
}
