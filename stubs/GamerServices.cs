// Stand-in for Microsoft.Xna.Framework.GamerServices, the XNA 4.0 console's sign-in, Guide and
// Marketplace services, which MonoGame does not have and which are not rebuilt here. A local,
// non-guest profile is signed in on each PlayerIndex. Guide.IsTrialMode is the game's purchase
// check: it answers true (unpaid), ShowMarketplace never buys, and only a test sets it false.
// The on-screen keyboard collects the characters typed into the game window.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
            game.Window.TextInput += TextInput;
        }

        static void TextInput(object sender, TextInputEventArgs e)
        {
            Guide.Type(e.Character);
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent => true;
    }

    public abstract class Gamer
    {
        public static IList<SignedInGamer> SignedInGamers { get; } = new List<SignedInGamer>
        {
            new SignedInGamer(PlayerIndex.One), new SignedInGamer(PlayerIndex.Two),
            new SignedInGamer(PlayerIndex.Three), new SignedInGamer(PlayerIndex.Four),
        };
    }

    public class SignedInGamer : Gamer
    {
        internal SignedInGamer(PlayerIndex index)
        {
            PlayerIndex = index;
        }

        public PlayerIndex PlayerIndex { get; }
        public bool IsGuest => false;
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public static class Guide
    {
        static CompletedResult keyboard;
        static AsyncCallback keyboardCallback;
        static string typed;

        public static bool IsTrialMode { get; set; } = true;
        public static bool IsVisible => keyboard != null;

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            keyboard = new CompletedResult(state);
            keyboardCallback = callback;
            typed = "";
            return keyboard;
        }

        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return (string)((CompletedResult)result).Value;
        }

        internal static void Type(char c)
        {
            if (keyboard == null)
                return;
            if (c == '\b')
            {
                if (typed.Length > 0)
                    typed = typed.Substring(0, typed.Length - 1);
            }
            else if (c == '\r' || c == '\n' || c == '\u001b')
            {
                CompletedResult result = keyboard;
                keyboard = null;
                if (c == '\u001b')
                    result.Complete(null);
                else
                    result.Complete(typed);
                keyboardCallback?.Invoke(result);
            }
            else if (!char.IsControl(c))
            {
                typed += c;
            }
        }
    }
}
