/// <summary>
/// Reward kinds; Cash, the only member, has the explicit value 2.
/// </summary>
public enum RewardType
{
    Cash = 2
}
