// An ability that acts by itself.
public class PassiveAbility : Ability
{
}
