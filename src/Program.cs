/*
 * Creates Game1, stores it in MatchGlobals.game for cSprite.Draw, then runs and disposes it.
 */
namespace Goals
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			using (Game1 game = new Game1())
			{
				MatchGlobals.game = game;
				game.Run();
			}
		}
	}
}
