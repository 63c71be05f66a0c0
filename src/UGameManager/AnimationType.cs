/*
 * Lists seven animation states as enum values.
 */
namespace UGameManager
{
    /// <summary>
    /// Default underlying values follow declaration order: walk is 0, idle is 6.
    /// </summary>
    public enum AnimationType
    { walk, run, crwal, hit, attack, dead, idle }

}
