/*
 * Drives the game through GameDriver against its running server: each test enters as a new guest,
 * then opens the activity screen from the main menu. The first test reads the activity labels the
 * server's data yields and checks that going back to the main page fetches the items again. The
 * second stops the server and checks that a NetworkError tip shows and no activity screen opens.
 * Both sit in the "OperatorBase" collection, so xUnit runs them one after another with the other
 * tests of that collection, never alongside them.
 */
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The activity screen from the main menu: the server's activities, as the shipped script
    /// shows them.
    /// </summary>
    [Collection("OperatorBase")]
    public class ActivityJobTests
    {
        private const string Menu = GameDriver.Root + "UI_MainMenu/";
        private const string Screen = GameDriver.Root + "UIActivity/";

        [Fact]
        public void TheScreenShowsTheActivitiesTheServerSent()
        {
            var game = EnterAsNewPlayer();

            game.Click(Menu + "ButtonActivity");
            Assert.Equal("CountdownGift countdown001 未达成", game.Label(Screen + "Activity1/Label"));
            Assert.Equal("CountdownGift countdown002 未达成", game.Label(Screen + "Activity2/Label"));
            Assert.Equal("LoginDaldedorGift logingift001 可领取", game.Label(Screen + "Activity3/Label"));
            Assert.Equal("LoginDaldedorGift logingift002 未达成", game.Label(Screen + "Activity4/Label"));

            // Leaving the screen asks for the items again.
            var player = ClientApplication.Instance.CurrentPlayer;
            // The items are added on the server's side, under the lock on its state, so the
            // client's inventory only shows them if it asks the server again.
            lock (game.Server.State)
                game.Server.State.Players[player.Id].Entity.ItemInventory.AddItem("item001", 2, ItemChangeReason.None);
            var before = player.ItemInventory.GetItemCount("item001");
            game.Click(Menu + "ButtonMainPage");
            // The count rises by exactly 2 only if going to the main page fetched the inventory;
            // without that request it would still equal before.
            Assert.Equal(before + 2, player.ItemInventory.GetItemCount("item001"));
        }

        [Fact]
        public void AFailedInfoRequestShowsItsMessageAndNoScreen()
        {
            var game = EnterAsNewPlayer();
            // A tip of the entry (a role name drawn again) is gone first.
            game.Wait(2.1f);
            // Stopped only after the wait above, so the tip read below is the request's and not
            // one left from entering.
            game.Server.Stop();
            try
            {
                game.Click(Menu + "ButtonActivity");
                Assert.Equal("NetworkError", game.Label(GameDriver.Root + "TipBox/Label"));
                // The screen's own path has no trailing '/', while the constant keeps one for
                // joining child names.
                Assert.False(game.Exists(Screen.TrimEnd('/')));
            }
            finally
            {
                // Restarted in finally so later tests of the collection find the server running
                // even when an assertion fails.
                game.Server.Start();
            }
        }

        /// <summary>
        /// A fresh game each time; after the fast login enters a new role, Cancel closes the
        /// message box at the root before the menu is clicked.
        /// </summary>
        private static GameDriver EnterAsNewPlayer()
        {
            var game = GameDriver.Start();
            game.Click(GameDriver.Root + "UI_Login/FastLogin/btnEnterGame");
            game.Click(GameDriver.Root + "MessageBox/BtnCancel");
            return game;
        }
    }
}
