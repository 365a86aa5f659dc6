using System.Collections.Generic;

/// <summary>
/// Holds the game's states by name.
/// </summary>
public class GameApp : Singleton<GameApp>
{
    private Dictionary<string, Module> m_states = new Dictionary<string, Module>();

    /// <summary>
    /// Stores the state under its name and subscribes it to the event system.
    /// </summary>
    public void RegisterState(Module state)
    {
        m_states[state.GetName()] = state;
        state.SubscribeEvents(EventSystem.GetSingleton());
    }

    /// <summary>
    /// The state registered under name, or null.
    /// </summary>
    public T GetState<T>(string name) where T : class
    {
        Module state;
        m_states.TryGetValue(name, out state);
        return state as T;
    }
}
