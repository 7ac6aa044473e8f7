/*
 * Plain record of four char values: attack and defend X and Y.
 */
namespace Goals
{
	internal class cTactic
	{
		public char attackX;

		public char attackY;

		public char defendX;

		public char defendY;
	}
}
