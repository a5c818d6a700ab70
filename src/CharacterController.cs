/*
 * Nests the Faction enum, whose names label faction kill counts such as Police.
 */
namespace Game.Character;

public class CharacterController
{
    public enum Faction
    {
        Civilian, Police, Army, Gangster, Biker
    }
}
