/*
 * Small shared enums; only Height pins explicit values, Low 0 through High 2.
 */
namespace Utils
{
	public enum Directions { U, D, L, R};
	public enum Environments { Mausoleum, Temple, Catacomb, Exterior };
	public enum Height { Low = 0, Mid = 1, High = 2 };
	public enum Corner { TopLeft, TopRight, BottomLeft, BottomRight };
	public enum Sides { Left, Right };

}
