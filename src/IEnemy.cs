/// <summary>
/// Marks what the radar may lock and a missile may chase.
/// </summary>
public interface IEnemy
{
}
