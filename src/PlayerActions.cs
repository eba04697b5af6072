using InControl;

/// <summary>
/// The input actions of the level-select map; LevelSelectController binds their keys and controls.
/// </summary>
public class PlayerActions : PlayerActionSet
{
    public PlayerAction Up;
    public PlayerAction Down;
    public PlayerAction Left;
    public PlayerAction Right;
    public PlayerAction Fire;
    public PlayerAction Jump;
    public PlayerAction Pause;

    public PlayerActions()
    {
        Up = CreatePlayerAction("Up");
        Down = CreatePlayerAction("Down");
        Left = CreatePlayerAction("Left");
        Right = CreatePlayerAction("Right");
        Fire = CreatePlayerAction("Fire");
        Jump = CreatePlayerAction("Jump");
        Pause = CreatePlayerAction("Pause");
    }
}
