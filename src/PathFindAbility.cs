// Nothing here finds paths; abilities only switch it off.
public class PathFindAbility : Ability
{
}
