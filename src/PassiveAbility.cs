/// <summary>
/// An Ability with no behaviour of its own; every hook keeps the base defaults.
/// </summary>
public class PassiveAbility : Ability
{
}
