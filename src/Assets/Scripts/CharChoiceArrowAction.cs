/// <summary>
/// Six arrow actions, a previous and a next for each of cloak, beak and ACC.
/// </summary>
public enum CharChoiceArrowAction
{
    PREVIOUS_CLOAK,
    NEXT_CLOAK,
    PREVIOUS_BEAK,
    NEXT_BEAK,
    PREVIOUS_ACC,
    NEXT_ACC
}
