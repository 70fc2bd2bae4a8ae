/*
 * Filter bar for expired positions made of a calendar dropdown and an asset combobox; a change in
 * either raises Requery. The asset list comes from the connection for the game set through
 * SelectGame. It is reloaded on SelectGame, on RefreshData and when the connection reports it has
 * initialized.
 */
using UnityEngine;
using System;
using System.Linq;

namespace AssemblyCSharp
{
    public class GUIExpiredPositionSelection : GUILayoutPanel
    {
        private string mGame;

        public event Action Requery;

        public GUIExpiredPositionSelection(PrivotiaApplicationBase app, string name) :
            base(app, name, AppLayoutNames.Unity_Combo_Container_expired)
        {
            DefaultMatcher = new GameCustomAnchorMatcher(new Vector2(1, 0), true);
            AddChild(From = GUICalendarDropDown.CreateDefaultWhite(app, AppLayoutNames.Unity_Calendar_Dropdown));
            From.InnerItem.Caption.SetResourceText(app.NativeTerms.downloadApp.expiredPositionDate);

            From.ItemSelected += FromItemSelect;
            

            AddChild(Asset = GUICombobox.CreateDefaultFormWhite(app, AppLayoutNames.Unity_Combo2));
            Asset.InnerItem.Caption.SetResourceText(app.NativeTerms.mobileApps.asset);
            Asset.InnerItem.Selected.Alignment = TextAnchor.MiddleLeft;
            // Text shown in the asset combobox while no asset is selected.
            Asset.InnerItem.Selected.EmptyText = app.NativeTerms.mobileApps.allAssets;

          
            Asset.ItemSelected += itemSelected;


            Asset.AutoList = true;
            // Reloads the asset list once the connection has initialized, through RefreshData.
            app.Model.Connection.OnInitialized += initialized;

            From.InnerItem.Caption.Alignment = TextAnchor.MiddleLeft;

            Asset.InnerItem.Caption.SetFontInfo(app.Resources.ExpiredPositionComboCaptionFont);
            Asset.InnerItem.Selected.SetFontInfo(app.Resources.ExpiredPositionComboSelectedFont);

            From.InnerItem.Caption.SetFontInfo(app.Resources.ExpiredPositionComboCaptionFont);
            From.InnerItem.Selected.SetFontInfo(app.Resources.ExpiredPositionComboSelectedFont);
        }

        public GUICalendarDropDown From { get; private set; }

        public GUICombobox Asset { get; private set; }

        public void AlignCenter()
        {
            From.InnerItem.Caption.Alignment = TextAnchor.MiddleCenter;
            Asset.InnerItem.Caption.Alignment = TextAnchor.MiddleCenter;
        }

        /// <summary>
        /// Raised for any asset change; listeners read the current From and Asset values
        /// themselves.
        /// </summary>
        private void itemSelected(object sender, GameItemSelectedEventArgs e)
        {
            GameLogger.DebugLog("combo item select");
            if (Requery != null)
                Requery();
        }

        private void FromItemSelect(DateTime? t)
        {
            GameLogger.DebugLog("From item select");
            if (Requery != null)
                Requery();
        }

        private void ToItemSelected(DateTime t)
        {
   
        }

        private void initialized(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Stores the game, then reloads the assets at once.
        /// </summary>
        public void SelectGame(string game)
        {
            mGame = game;
            refreshAssets();
        }
        private void refreshAssets()
        {
            // mGame stays null until SelectGame, so a refresh before then passes null to
            // GetAllAssets.
            var data = Game.Model.Connection.GetAllAssets(mGame);
            // Cast<INameString> throws InvalidCastException while the list is enumerated if any
            // returned asset does not implement INameString.
            Asset.Items.SetItems(ListItemCreator.FromStringNameables(Game, data.Cast<INameString>()), true);
        }


        public override void RefreshData()
        {
            base.RefreshData();
            refreshAssets();
        }
    }
}
