/// <summary>
/// Pairs an opponent's button with a test user string and a frame counter.
/// </summary>
class Opponent
{
    public int existedFrame { get; set; }
    public string testUser;
    public OpponentButton button;
}
