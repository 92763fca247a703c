namespace GameLogic
{
    /// <summary>
    /// Every state the StateMachine can switch to; Exit asks the machine to stop.
    /// </summary>
    public enum StateTypes
    {
        MenuState,
        GameState,
        HowToPlayState,
        GoodiesState,
        PowerUpsState,
        Exit
    }
}
