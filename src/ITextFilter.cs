/*
 * Reversible string transform: Revert must undo what Apply produced.
 */
namespace MimeDex.SaveStorage
{
  public interface ITextFilter
  {
    string Apply(string text);

    string Revert(string text);
  }
}
