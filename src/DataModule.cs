/// <summary>
/// A module that holds the game's data; DataModuleManager keeps them.
/// </summary>
public interface DataModule : Module
{
}
