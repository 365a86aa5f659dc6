/// <summary>
/// The playing state: hands the round's events to its GameController.
/// </summary>
public class GameState : Module
{
    private GameController m_gameController = new GameController();

    /// <summary>
    /// The controller of the rounds.
    /// </summary>
    public GameController GetGameController
    {
        get
        {
            return m_gameController;
        }
    }

    /// <summary>
    /// StateNames.GAME.
    /// </summary>
    public string GetName()
    {
        return StateNames.GAME;
    }

    /// <summary>
    /// Listens for the round's start, its result and the camera change.
    /// </summary>
    public void SubscribeEvents(EventSystem eventSystem)
    {
        eventSystem.SubscribeEvent(EventID.GAME_BEGIN, this);
        eventSystem.SubscribeEvent(EventID.GAME_RESULT, this);
        eventSystem.SubscribeEvent(EventNames.CHANGE_CAMERA, this);
    }

    /// <summary>
    /// GAME_BEGIN carries the cannon to start in, GAME_RESULT a GameType, CHANGE_CAMERA a
    /// CameraSizeType.
    /// </summary>
    public void HandleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case EventID.GAME_BEGIN:
                m_gameController.StartRound((CannonBase)eventObject.m_eventObject);
                break;
            case EventID.GAME_RESULT:
                if ((GameType)eventObject.m_eventObject == GameType.OVER)
                {
                    m_gameController.GameOver();
                }
                break;
            case EventNames.CHANGE_CAMERA:
                m_gameController.ChangeCamera((CameraSizeType)eventObject.m_eventObject);
                break;
        }
    }
}
